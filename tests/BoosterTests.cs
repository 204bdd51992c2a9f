/*
 * Drives the booster bar (BoosterStrip) and the pre-level picks panel (SelectedBoosterAnim) of the
 * boosters scene. Each test sets PlayerPrefs, builds the scene with Scenes.Boosters, advances the
 * engine clock, then checks object states, texts and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The booster bar and the pre-level picks, through the example's boosters scene.</summary>
public class BoosterTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public BoosterTests () { Engine.Reset (); }

	[Fact]
	public void TheBarUnlocksByLevelsLightsOneBoosterAndFillsThePurchaseBox ()
	{
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		PlayerPrefs.SetInt (StoreManager.coinsStr, 500);
		BoosterStrip strip = Scenes.Boosters ();
		Engine.Run (1.1f);
		// With 12 levels unlocked only boosters 1 and 5 are expected open: disabled background
		// off, no-text sprite shown, icon at full alpha. The other six stay dimmed at 0.3.
		for (int n = 1; n <= 8; n++) {
			bool open = n == 1 || n == 5;
			Assert.Equal (!open, Program.Child (strip, "icon" + n + "_bg_disabled").activeSelf);
			Assert.Equal (open, Program.Child (strip, "icon" + n + "_no_text").renderer.enabled);
			Assert.Equal (open ? 1 : 0.3f, Program.Child (strip, Program.boosters [n - 1] + "_icon").renderer.material.color.a, 3);
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("IsChacoplusUnlocked"));
		Assert.False (PlayerPrefs.HasKey ("IsGridUnlocked"));
		Assert.False (strip.lolipopanim.activeSelf || strip.buyConformBox.activeSelf);

		// Lighting one icon, restoring, then lighting another checks that HiLightDownToNorm clears
		// the first, so only the magic-stick highlight remains. An unknown name lights nothing
		// under either prefix spelling.
		strip.HiLightIcon ("chocogrid_pwr");
		strip.HiLightDownToNorm ();
		strip.HiLightIcon ("magic_pwr");
		Assert.Equal (new[] { "highlight_magicstick" }, Program.Lit (strip, "highlight"));
		strip.HiLightDownToNorm ();
		strip.HiLightIcon ("nothing");
		Assert.Empty (Program.Lit (strip, "highlight").Concat (Program.Lit (strip, "hightlight")));

		// Booster 5 fills the box as Grid at 130 coins, against the 500 set above.
		strip.ShowPurchaseConform (5);
		Assert.True (strip.buyConformBox.activeSelf);
		Assert.Equal (new[] { "disp_bx_grid" }, Program.Lit (strip, "disp_bx"));
		Assert.Equal ("Grid", strip.boostername.text);
		Assert.Equal ("Cost :130", strip.boostercost.text);
		Assert.Equal ("Available :500", strip.availablecoins.text);
		strip.HidePurchaseConform ();
		Assert.False (strip.buyConformBox.activeSelf);
	}

	[Fact]
	public void APurchaseNumberOutsideOneToFiveKeepsTheLastNameAndCostButNotTheCoins ()
	{
		PlayerPrefs.SetInt (StoreManager.coinsStr, 500);
		BoosterStrip strip = Scenes.Boosters ();
		Engine.Frame ();
		// Number 2 sets Magic Ball at 150. Number 6 then lights no display box and leaves that
		// name and cost, yet the coin line is rewritten with the new 420.
		strip.ShowPurchaseConform (2);
		PlayerPrefs.SetInt (StoreManager.coinsStr, 420);
		strip.ShowPurchaseConform (6);
		Assert.Empty (Program.Lit (strip, "disp_bx"));
		Assert.Equal ("Magic Ball", strip.boostername.text);
		Assert.Equal ("Cost :150", strip.boostercost.text);
		Assert.Equal ("Available :420", strip.availablecoins.text);
	}

	[Fact]
	public void PickingAndDroppingABoosterSetsItsFlagAndHidesThePanelAfter ()
	{
		Scenes.Boosters ();
		Engine.Frame ();
		SelectedBoosterAnim picks = SelectedBoosterAnim.obj;
		Assert.False (picks.gameObject.activeSelf);
		Assert.Equal (0, picks.ColorBomb.transform.localScale.x);

		// Picking sets the first booster flag to 1 and grows the right mark within 1.4 s, and one
		// more second hides the panel. Dropping resets the flag and grows the wrong mark, whose
		// scale is back at 0 once the panel hides.
		picks.ShowColorBooster ();
		Engine.Run (1.4f);
		Assert.Equal (1, StoreManager.isBooster1_selected);
		Assert.True (picks.RightMark.transform.localScale.x > 0);
		Assert.Equal (0, picks.WrongMark.transform.localScale.x);
		Engine.Run (1);
		Assert.False (picks.gameObject.activeSelf);

		picks.DeslectColorBooster ();
		Engine.Run (1.4f);
		Assert.Equal (0, StoreManager.isBooster1_selected);
		Assert.True (picks.WrongMark.transform.localScale.x > 0.5f);
		Engine.Run (1);
		Assert.False (picks.gameObject.activeSelf);
		Assert.Equal (0, picks.WrongMark.transform.localScale.x, 3);
	}
}

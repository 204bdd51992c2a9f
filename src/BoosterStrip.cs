/*
 * Drives the in-game booster bar: eight booster icons, each with a gray background, a count text,
 * a fadeable icon and a highlight object, plus a purchase confirmation box. Awake stores the
 * instance in the static obj, disables every booster, then re-enables some based on the
 * unlocked-level count in PlayerPrefs. The static *Enabled flags mirror each icon's state, so
 * other code can test a booster without a reference to the strip. HiLightIcon and
 * HiLightDownToNorm switch highlights on by key and all off together, and ShowPurchaseConform
 * fills the confirmation box from StoreManager prices before showing it.
 */
using UnityEngine;

public class BoosterStrip : MonoBehaviour {

	public GameObject icon1_bg_disabled;
	public GameObject icon2_bg_disabled;
	public GameObject icon3_bg_disabled;
	public GameObject icon4_bg_disabled;
	public GameObject icon5_bg_disabled;
	public GameObject icon6_bg_disabled;
	public GameObject icon7_bg_disabled;
	public GameObject icon8_bg_disabled;

	public GameObject icon1_no_text;
	public GameObject icon2_no_text;
	public GameObject icon3_no_text;
	public GameObject icon4_no_text;
	public GameObject icon5_no_text;
	public GameObject icon6_no_text;
	public GameObject icon7_no_text;
	public GameObject icon8_no_text;

	public GameObject lolypop_icon;
	public GameObject magicstrip_icon;
	public GameObject rocket_h_icon;
	public GameObject rocket_v_icon;
	public GameObject chacoplus_icon;
	public GameObject freeswitch_icon;
	public GameObject chacogrid_icon;
	public GameObject colorchanger_icon;

	/// <summary>
	/// Static flags are shared by all instances and are written only by the enable and disable
	/// methods below; Awake resets them each time a strip loads.
	/// </summary>
	public static bool LolyPopEnabled;
	public static bool MagicStickEnabled;
	public static bool RocketHEnabled;
	public static bool RocketVEnabled;
	public static bool ChacoPlusEnabled;
	public static bool FreeSwitchEnabled;
	public static bool ChacoGridEnabled;
	public static bool ColorChangerEnabled;

	public GameObject highlight_loly;
	public GameObject highlight_magicstick;
	public GameObject highlight_rocket_h;
	public GameObject highlight_rocket_v;
	public GameObject highlight_chacoplus;
	public GameObject hightlight_freeswitch;
	public GameObject highlight_chocogrid;
	public GameObject highlight_colorch;

	bool highlighted=false;
	
	public GameObject lolipopanim,lolipopanimeffect;
	public GameObject buyConformBox;
	public GameObject disp_bx_loly,disp_bx_magic,disp_bx_chacoplus,disp_bx_freeswitch,disp_bx_grid;
	public TextMesh availablecoins,boostername,boostercost;

	/// <summary>
	/// Set in Awake to the most recently loaded strip.
	/// </summary>
	public static BoosterStrip obj=null;

	/// <summary>
	/// All five preview boxes are hidden first so only the chosen one stays visible. Numbers 1 to 5
	/// pick lollipop, magic ball, ChacoPlus, FreeSwitch and grid; any other number leaves every box
	/// hidden and keeps the old name and cost texts. For example, no=3 shows the ChacoPlus box with
	/// its cost from StoreManager.chocopluspwr_amt.
	/// </summary>
	public void ShowConformBooster(int no)
	{
		disp_bx_loly.SetActive(false);
		disp_bx_magic.SetActive(false);
		disp_bx_chacoplus.SetActive(false);
		disp_bx_freeswitch.SetActive(false);
		disp_bx_grid.SetActive(false);
		if(no==1)
		{
			disp_bx_loly.SetActive(true);
			boostername.text="LolliPop";
			boostercost.text="Cost :"+StoreManager.lolypop_amt.ToString();
		}
		if(no==2)
		{
			disp_bx_magic.SetActive(true);
			boostername.text="Magic Ball";
			boostercost.text="Cost :"+StoreManager.magicball_amt.ToString();
		}
		if(no==3)
		{
			disp_bx_chacoplus.SetActive(true);
			boostername.text="ChacoPlus";
			boostercost.text="Cost :"+StoreManager.chocopluspwr_amt.ToString();			
		}
		if(no==4)
		{
			disp_bx_freeswitch.SetActive(true);
			boostername.text="FreeSwitch";
			boostercost.text="Cost :"+StoreManager.freeswitch_amt.ToString();			
		}
		if(no==5)
		{
			disp_bx_grid.SetActive(true);
			boostername.text="Grid";
			boostercost.text="Cost :"+StoreManager.chocogrid_amt;			
		}

		// The coin total is refreshed on every call, whatever the number.
		availablecoins.text="Available :"+StoreManager.SHOWCOINS().ToString();
	}
	/// <summary>
	/// Hides only the previews; buyConformBox itself stays as it is.
	/// </summary>
	public void HideConformBoosters()
	{
		disp_bx_loly.SetActive(false);
		disp_bx_magic.SetActive(false);
		disp_bx_chacoplus.SetActive(false);
		disp_bx_freeswitch.SetActive(false);
		disp_bx_grid.SetActive(false);
	}

	/// <summary>
	/// Disabling shows the gray background, hides the count text, clears the static flag and fades
	/// the icon to 30% alpha with iTween; the matching enable method reverses each step with full
	/// alpha. Every pair below follows the same pattern for its own slot number.
	/// </summary>
	public void disableLolypop()
	{
		
		icon1_bg_disabled.SetActive(true);
		icon1_no_text.renderer.enabled=false;
		LolyPopEnabled=false;
		iTween.FadeTo(lolypop_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableLolypop()
	{
		icon1_bg_disabled.SetActive(false);
		icon1_no_text.renderer.enabled=true;
		LolyPopEnabled=true;
		iTween.FadeTo(lolypop_icon,iTween.Hash("alpha",1f));
	}

	public void disableMagicStick()
	{

		icon2_bg_disabled.SetActive(true);
		icon2_no_text.renderer.enabled=false;
		MagicStickEnabled=false;
		iTween.FadeTo(magicstrip_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableMagicStick()
	{
		icon2_bg_disabled.SetActive(false);
		icon2_no_text.renderer.enabled=true;
		MagicStickEnabled=true;		
		iTween.FadeTo(magicstrip_icon,iTween.Hash("alpha",1f));
	}

	public void disableRocketH()
	{
		icon3_bg_disabled.SetActive(true);
		icon3_no_text.renderer.enabled=false;		
		RocketHEnabled=false;
		iTween.FadeTo(rocket_h_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableRocketH()
	{
		icon3_bg_disabled.SetActive(false);		
		icon3_no_text.renderer.enabled=true;
		RocketHEnabled=true;
		iTween.FadeTo(rocket_h_icon,iTween.Hash("alpha",1f));
	}

	public void disableRocketV()
	{
		icon4_bg_disabled.SetActive(true);
		icon4_no_text.renderer.enabled=false;
		RocketVEnabled=false;
		iTween.FadeTo(rocket_v_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableRocketV()
	{
		icon4_bg_disabled.SetActive(false);		
		icon4_no_text.renderer.enabled=true;
		RocketVEnabled=true;
		iTween.FadeTo(rocket_v_icon,iTween.Hash("alpha",1f));
	}

	public void disableChacoPlus()
	{
		icon5_bg_disabled.SetActive(true);		
		icon5_no_text.renderer.enabled=false;
		ChacoPlusEnabled=false;
		iTween.FadeTo(chacoplus_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableChacoPlus()
	{
		icon5_bg_disabled.SetActive(false);		
		icon5_no_text.renderer.enabled=true;
		ChacoPlusEnabled=true;
		iTween.FadeTo(chacoplus_icon,iTween.Hash("alpha",1f));
	}

	public void disableFreeSwitch()
	{
		icon6_bg_disabled.SetActive(true);		
		icon6_no_text.renderer.enabled=false;
		FreeSwitchEnabled=false;
		iTween.FadeTo(freeswitch_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableFreeSwitch()
	{
		icon6_bg_disabled.SetActive(false);		
		icon6_no_text.renderer.enabled=true;
		FreeSwitchEnabled=true;
		iTween.FadeTo(freeswitch_icon,iTween.Hash("alpha",1f));
	}

	public void disableChacoGrid()
	{
		icon7_bg_disabled.SetActive(true);
		icon7_no_text.renderer.enabled=false;
		ChacoGridEnabled=false;
		iTween.FadeTo(chacogrid_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableChacoGrid()
	{
		icon7_bg_disabled.SetActive(false);		
		icon7_no_text.renderer.enabled=true;
		ChacoGridEnabled=true;
		iTween.FadeTo(chacogrid_icon,iTween.Hash("alpha",1f));
	}

	public void disableColorChanger()
	{
		icon8_bg_disabled.SetActive(true);
		icon8_no_text.renderer.enabled=false;
		ColorChangerEnabled=false;
		iTween.FadeTo(colorchanger_icon,iTween.Hash("alpha",0.3f));
	}
	public void enableColorChanger()
	{
		icon8_bg_disabled.SetActive(false);		
		icon8_no_text.renderer.enabled=true;
		ColorChangerEnabled=true;
		iTween.FadeTo(colorchanger_icon,iTween.Hash("alpha",1f));
	}

	/// <summary>
	/// HiLightIcon only turns highlights on, so this must run before highlighting a different
	/// booster, or the old highlight stays lit.
	/// </summary>
	public void HiLightDownToNorm()
	{
		highlight_loly.SetActive(false);
		highlight_magicstick.SetActive(false);
		highlight_rocket_h.SetActive(false);
		highlight_rocket_v.SetActive(false);
		highlight_chacoplus.SetActive(false);
		highlight_colorch.SetActive(false);
		hightlight_freeswitch.SetActive(false);
		highlight_chocogrid.SetActive(false);
	}

	/// <summary>
	/// Keys are matched exactly and case-sensitively; an unknown key highlights nothing. At most
	/// one branch can match a given string.
	/// </summary>
	public void HiLightIcon(string pwr)
	{
		print("LOLY HIGHLIGHTING>>>"+pwr);
		if(pwr=="loly_pwr")
		{
			print("srirrrrrrr");
			highlight_loly.SetActive(true);
		}
		if(pwr=="magic_pwr")
		{
			highlight_magicstick.SetActive(true);
		}
		if(pwr=="rocketH_pwr")
		{
			highlight_rocket_h.SetActive(true);
		}
		if(pwr=="rocketV_pwr")
		{
			highlight_rocket_v.SetActive(true);
		}
		if(pwr=="chocoplus_pwr")
		{
			highlight_chacoplus.SetActive(true);
		}
		if(pwr=="freeSwitch_pwr")
		{
			hightlight_freeswitch.SetActive(true);
		}
		if(pwr=="chocogrid_pwr")
		{
			highlight_chocogrid.SetActive(true);
		}
		if(pwr=="colorchanger_pwr")
		{
			highlight_colorch.SetActive(true);
		}			

	}

	// Use this for initialization
	void Awake () {
		obj=this;
		// Starting with all eight disabled means the static flags never carry over the previous
		// scene's state.
		disableLolypop ();
		disableMagicStick ();
		disableChacoPlus ();
		disableFreeSwitch ();
		disableChacoGrid ();
		disableColorChanger ();
		disableRocketH ();
		disableRocketV ();

		// GetInt returns 0 for a missing key, so a fresh profile keeps every booster disabled.
		// Thresholds are lollipop above 9, ChacoPlus above 10, grid above 13, magic above 14 and
		// FreeSwitch above 20; with 12 levels unlocked only lollipop and ChacoPlus are enabled.
		// The matching Is*Unlocked keys are set to 1 when a threshold is met and are never cleared
		// here.
		int levelsUnlocked = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);

		if(levelsUnlocked>9)
		{
			PlayerPrefs.SetInt("IsLolipopUnlocked",1);
			enableLolypop();
		}

		if(levelsUnlocked>14)
		{
			PlayerPrefs.SetInt("IsMagicUnlocked",1);
			enableMagicStick();
		}

		if(levelsUnlocked>10)
		{
			PlayerPrefs.SetInt("IsChacoplusUnlocked",1);
			enableChacoPlus();
		}

		if(levelsUnlocked>13)
		{
			PlayerPrefs.SetInt("IsGridUnlocked",1);
			enableChacoGrid();
		}

		if(levelsUnlocked>20)
		{
			PlayerPrefs.SetInt("IsSwapUnlocked",1);
			enableFreeSwitch();
		}

		// Puts the strip in a neutral state: no lollipop animation, no highlight, no confirmation
		// box or preview.
		lolipopanim.SetActive(false);
		HiLightDownToNorm ();
		buyConformBox.SetActive(false);
		HideConformBoosters();
		lolipopanimeffect.SetActive(false);

	}
	/// <summary>
	/// Previews and texts are filled before the box is activated, so it never appears with stale
	/// content.
	/// </summary>
	public void ShowPurchaseConform(int no)
	{
		ShowConformBooster(no);
		buyConformBox.SetActive(true);
	}
	public void HidePurchaseConform()
	{
		print("againnnnnnnnnnnnnnnnnnnn");
		buyConformBox.SetActive(false);
	}
	
	void Start () {
	}
}

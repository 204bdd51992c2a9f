/*
 * Animates a settings panel in and out: it slides the panel vertically and staggers a
 * scale-and-fade of each button. While the panel is shown, input through LController.isEnabled is
 * blocked and TargetBoard's black overlay is displayed. Awake collapses every button to zero scale
 * and alpha, and Start deactivates the object. ShowSettingPage reactivates it and brings the
 * buttons in one after another. HideSettingPage reverses this and slides the panel away. When
 * SoundBtn's fade finishes, AfterAnim removes the overlay and re-enables input.
 */
using UnityEngine;

public class SettingPageAnim : MonoBehaviour {

	public GameObject MuteBtn;
	public GameObject SoundBtn;
	public GameObject SettingBg;
	public GameObject CloseBtn;
	public GameObject NotificationBtn;
	public GameObject HintsBtn;
	public GameObject FbshareBtn;
	public GameObject HomeBtn;
	public GameObject AboutBtn;
	public GameObject Hellp;
	public GameObject PromoBtn;
	/// <summary>
	/// Assigned at the end of Awake so other scripts can reach the panel as SettingPageAnim.obj.
	/// </summary>
	public static SettingPageAnim obj;
	void Awake()
	{
		// Depends on TargetBoard.obj already being assigned when this Awake runs. If TargetBoard's
		// Awake has not run yet, this call fails before obj is set.
		TargetBoard.obj.setSounds();
		
		// Time 0 makes each fade immediate, so the buttons start fully transparent.
		iTween.FadeTo(SoundBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(MuteBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(NotificationBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(HintsBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(PromoBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		
		
		iTween.ScaleTo(SoundBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0,"islocal",true));
		iTween.ScaleTo(MuteBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0,"islocal",true));
		iTween.ScaleTo(NotificationBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0,"islocal",true));
		iTween.ScaleTo(HintsBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0,"islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0,"islocal",true));
		iTween.ScaleTo(PromoBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0,"islocal",true));
		
		// This second group is faded and scaled separately from the first.
		iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(HomeBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(AboutBtn,iTween.Hash("alpha",0,"time",0,"islocal",true));
		iTween.FadeTo(Hellp,iTween.Hash("alpha",0,"time",0,"islocal",true));
		
		// Only x and y are given here, so these four buttons keep their z scale.
		iTween.ScaleTo(FbshareBtn,iTween.Hash("x",0,"y",0,"time",0,"islocal",true));
		iTween.ScaleTo(HomeBtn,iTween.Hash("x",0,"y",0,"time",0,"islocal",true));
		iTween.ScaleTo(AboutBtn,iTween.Hash("x",0,"y",0,"time",0,"islocal",true));
		iTween.ScaleTo(Hellp,iTween.Hash("x",0,"y",0,"time",0,"islocal",true));
		
		// obj is set only after all the reset tweens are queued.
		obj = this;
	}
	// Use this for initialization
	void Start () {
		// The panel stays inactive until ShowSettingPage calls SetActive(true).
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Delays rise from 0.1s to 0.4s, except that AboutBtn and Hellp shrink at 0.2s, so most
	/// buttons fold away in a cascade.
	/// </summary>
	public void HideSettingPage()
	{
		iTween.ScaleTo(SoundBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.1,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(MuteBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.15,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(NotificationBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HintsBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.25,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(PromoBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		
		iTween.ScaleTo(FbshareBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.35,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HomeBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(AboutBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		// Hellp is scaled down here but, unlike the other buttons, gets no matching fade below.
		iTween.ScaleTo(Hellp,iTween.Hash("x",0,"y",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		
		// A second ScaleTo on PromoBtn with no time given, on top of the one queued above.
		iTween.ScaleTo(PromoBtn,iTween.Hash("x",0,"y",0,"z",0,"delay",0.3,"easetype","easeOutBack","islocal",true));
		
		// Only this fade carries the callback. AfterAnim therefore runs 1.1s after the call (0.1
		// delay + 1s).
		iTween.FadeTo(SoundBtn,iTween.Hash("alpha",0,"time",1,"delay",0.1,"easetype","easeOutBack","islocal",true,"onComplete","AfterAnim","onCompleteTarget",gameObject));
		iTween.FadeTo(MuteBtn,iTween.Hash("alpha",0,"time",1,"delay",0.15,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(NotificationBtn,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HintsBtn,iTween.Hash("alpha",0,"time",1,"delay",0.25,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",0,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",0,"time",1,"delay",0.35,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HomeBtn,iTween.Hash("alpha",0,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(AboutBtn,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		
		// Moves the whole panel to local y 12 between 0.6s and 1.2s. The panel is moved out of
		// place but never deactivated here.
		iTween.MoveTo(gameObject,iTween.Hash("y",12f,"time",0.6,"delay",0.6,"easetype","easeOutBack","islocal",true));
		
		
	}
	/// <summary>
	/// Runs as SoundBtn's fade callback and undoes what ShowSettingPage set up: it hides the
	/// overlay and lets LController take input again.
	/// </summary>
	void AfterAnim()
	{
		TargetBoard.obj.HideBlackImage();
		LController.isEnabled=true;
	}
	
	/// <summary>
	/// Input is disabled and the overlay shown before activation, so nothing behind the panel
	/// reacts while it animates in.
	/// </summary>
	public void ShowSettingPage()
	{
		LController.isEnabled=false;
		TargetBoard.obj.ShowBlackImage();
		gameObject.SetActive(true);
		
		
		// Slides the panel to local y -2.032 over 1s, bringing it back from the y 12 where
		// HideSettingPage parks it.
		iTween.MoveTo(gameObject,iTween.Hash("y",-2.032f,"time",1,"delay",0,"easetype","easeOutBack","islocal",true));
		
		// Scale-in delays step by 0.1s from 0.2s for SoundBtn to 0.9s for AboutBtn and Hellp. The
		// last buttons finish at 1.9s.
		iTween.ScaleTo(SoundBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(MuteBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(NotificationBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HintsBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.5,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(PromoBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		
		iTween.ScaleTo(FbshareBtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HomeBtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(AboutBtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(Hellp,iTween.Hash("x",1,"y",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
		
		
		// Each fade uses the same delay as its button's scale, so every button grows and becomes
		// opaque together.
		iTween.FadeTo(SoundBtn,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(MuteBtn,iTween.Hash("alpha",1,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(NotificationBtn,iTween.Hash("alpha",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HintsBtn,iTween.Hash("alpha",1,"time",1,"delay",0.5,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",1,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(PromoBtn,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		
		iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HomeBtn,iTween.Hash("alpha",1,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(AboutBtn,iTween.Hash("alpha",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(Hellp,iTween.Hash("alpha",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
		
		// Sets LController.isEnabled to false again at the end. Input stays off until AfterAnim
		// re-enables it.
		LController.isEnabled=false;
		
		
	}
}

/*
 * Runs the pop-up feedback shown when one of three boosters (color bomb, vertical, horizontal) is
 * selected or deselected, and records that choice in StoreManager's static flags. Start shrinks
 * every icon and mark to zero and hides the object. Each public Show or Deselect call reactivates
 * it, sets its flag, grows the booster icon and a right or wrong mark, and chains by iTween
 * callbacks into a Hide step. That step shrinks them again and finally deactivates the object
 * through Hidethis.
 */
using UnityEngine;

public class SelectedBoosterAnim : MonoBehaviour {

	/// <summary>
	/// Wrong marks appear on deselection. The _V and _H variants pair with VR_Power and HR_Power.
	/// </summary>
	public GameObject WrongMark;
	public GameObject WrongMark_V;
	public GameObject WrongMark_H;
	
	/// <summary>
	/// Right marks appear on selection and grow only to 0.5, half the icon's final size.
	/// </summary>
	public GameObject RightMark;
	public GameObject RightMark_V;
	public GameObject RightMark_H;
	
	public GameObject ColorBomb;
	public GameObject VR_Power;
	public GameObject HR_Power;
	
	/// <summary>
	/// Set in Awake so other scripts can call the Show and Deselect methods through
	/// SelectedBoosterAnim.obj.
	/// </summary>
	public static SelectedBoosterAnim obj;
	void Awake()
	{
		obj = this;
	}
	// Use this for initialization
	void Start () {
		// A time of 0 applies the zero scale at once, so every mark and icon starts invisible and
		// the later ScaleTo calls grow them from nothing.
		iTween.ScaleTo(RightMark,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(RightMark_V,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(RightMark_H,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		
		iTween.ScaleTo(WrongMark,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(WrongMark_V,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(WrongMark_H,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		
		iTween.ScaleTo(ColorBomb,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(VR_Power,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HR_Power,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",0,"easetype","easeOutBack","islocal",true));
		// The object is deactivated right after collapsing and is reactivated only by the public
		// Show and Deselect methods.
		Hidethis();
	}
	/// <summary>
	/// Called by name as the onComplete target of the final shrink tweens, so renaming it silently
	/// breaks the hide chain.
	/// </summary>
	void Hidethis()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clears isBooster1_selected (0). The icon pops in after 0.4s and the wrong mark after 0.8s,
	/// stretched to 1.5 on x and y but 1 on z.
	/// </summary>
	public void DeslectColorBooster()
	{
		gameObject.SetActive(true);
		StoreManager.isBooster1_selected=0;
		iTween.ScaleTo(WrongMark,iTween.Hash("x",1.5,"y",1.5,"z",1,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		// When this 1s tween ends (0.4 + 1 = 1.4s after the call), iTween sends HideColorBooster
		// to this object by name.
		iTween.ScaleTo(ColorBomb,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true,"onComplete","HideColorBooster","onCompleteTarget",gameObject));

	}
	
	/// <summary>
	/// Sets isBooster1_selected to 1 and uses the same timing as the deselect path, but with the
	/// right mark at 0.5 scale.
	/// </summary>
	public void ShowColorBooster()
	{
		gameObject.SetActive(true);
		StoreManager.isBooster1_selected=1;
		iTween.ScaleTo(RightMark,iTween.Hash("x",0.5,"y",0.5,"z",0.5,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(ColorBomb,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true,"onComplete","HideColorBooster","onCompleteTarget",gameObject));
	}

	/// <summary>
	/// Shrinks both marks after 0.1s and the icon after 0.3s, each over 0.6s. Only the icon's tween
	/// carries the onComplete, so Hidethis runs about 0.9s after this starts.
	/// </summary>
	void HideColorBooster()
	{
		iTween.ScaleTo(RightMark,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(WrongMark,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(ColorBomb,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.3,"easetype","easeInBack","islocal",true,"onComplete","Hidethis","onCompleteTarget",gameObject));

	}
	
	
	/// <summary>
	/// The horizontal booster maps to isBooster3_selected. Its mark delay is 0.6s instead of the
	/// color booster's 0.8s.
	/// </summary>
	public void DeselectHorizontalPower()
	{
		gameObject.SetActive(true);
		StoreManager.isBooster3_selected=0;
		iTween.ScaleTo(WrongMark_H,iTween.Hash("x",1.5,"y",1.5,"z",1,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HR_Power,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true,"onComplete","HideHorizontalPower","onCompleteTarget",gameObject));

	}
	
	/// <summary>
	/// Sets isBooster3_selected to 1 and chains into HideHorizontalPower when the HR_Power tween
	/// completes.
	/// </summary>
	public void ShowHorizontalPower()
	{
		gameObject.SetActive(true);
		StoreManager.isBooster3_selected=1;
		iTween.ScaleTo(RightMark_H,iTween.Hash("x",0.5,"y",0.5,"z",0.5,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HR_Power,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true,"onComplete","HideHorizontalPower","onCompleteTarget",gameObject));
	}

	/// <summary>
	/// Same shrink-and-hide sequence as HideColorBooster, applied to the horizontal marks and
	/// HR_Power.
	/// </summary>
	void HideHorizontalPower()
	{
		iTween.ScaleTo(RightMark_H,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(WrongMark_H,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(HR_Power,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.3,"easetype","easeInBack","islocal",true,"onComplete","Hidethis","onCompleteTarget",gameObject));
	}
	
	
	
	/// <summary>
	/// The vertical booster maps to isBooster2_selected, not 3, even though it is declared after
	/// the horizontal one.
	/// </summary>
	public void DeselectVerticlePower()
	{
		gameObject.SetActive(true);
		StoreManager.isBooster2_selected=0;
		iTween.ScaleTo(WrongMark_V,iTween.Hash("x",1.5,"y",1.5,"z",1,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(VR_Power,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true,"onComplete","HideVerticlePower","onCompleteTarget",gameObject));

	}
	
	/// <summary>
	/// Sets isBooster2_selected to 1, with a 0.6s mark delay and a chain into HideVerticlePower.
	/// </summary>
	public void ShowVerticlePower()
	{
		gameObject.SetActive(true);
		StoreManager.isBooster2_selected=1;
		iTween.ScaleTo(RightMark_V,iTween.Hash("x",0.5,"y",0.5,"z",0.5,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(VR_Power,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true,"onComplete","HideVerticlePower","onCompleteTarget",gameObject));
	}
	/// <summary>
	/// Shrinks the vertical marks and VR_Power, then deactivates the object via Hidethis.
	/// </summary>
	void HideVerticlePower()
	{
		iTween.ScaleTo(RightMark_V,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(WrongMark_V,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(VR_Power,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.3,"easetype","easeInBack","islocal",true,"onComplete","Hidethis","onCompleteTarget",gameObject));
	}
	
	
}

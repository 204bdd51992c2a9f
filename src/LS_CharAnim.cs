/*
 * Loops the object's local y-scale between y1 and y2 using 0.5 s linear tweens. PlayAnim and
 * PlayAnim2 start each other's tween when one finishes, so the loop never stops. Alongside this,
 * an Invoke chain disables the Animator for 2 s, then enables it for 1 s, over and over.
 */
using UnityEngine;

public class LS_CharAnim : MonoBehaviour {
	
	public Animator Char;
	public float y1 = 0.97f;
	public float y2 = 1.0f;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject,
			iTween.Hash("y",y1,
				"time",0.5,"delay",0,
				"islocal",true,
				"easetype","linear",
				"onComplete","PlayAnim",
				"onCompleteTarget",
				gameObject
				));
		EyeBlink();
	}
	
	void PlayAnim()
	{
		iTween.ScaleTo(gameObject,
			iTween.Hash("y",y2,
				"time",0.5,"delay",0,
				"islocal",true,
				"easetype","linear",
				"onComplete","PlayAnim2",
				"onCompleteTarget",
				gameObject
				));
	}
	void PlayAnim2()
	{
		iTween.ScaleTo(gameObject,
			iTween.Hash("y",y1,
				"time",0.5,"delay",0,
				"islocal",true,
				"easetype","linear",
				"onComplete","PlayAnim",
				"onCompleteTarget",
				gameObject
				));
	}
	
	/// <summary>
	/// Animator off 2s, on 1s, repeating, from Start on.
	/// </summary>
	void EyeBlink()
	{
		Char.enabled = false;
		Invoke("EyeBlinkPlay",2);
	}
	
	void EyeBlinkPlay()
	{
		Char.enabled = true;
		Invoke("EyeBlink",1);
	}
}

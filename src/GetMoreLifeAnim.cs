/*
 * Sets obj on Awake; ShowLifePage pops the page from zero scale, overshooting.
 */
using UnityEngine;

public class GetMoreLifeAnim : MonoBehaviour {

	public static GetMoreLifeAnim obj;

	void Awake () {
		obj = this;
	}

	public void ShowLifePage()
	{
		transform.localScale = Vector3.zero;
		iTween.ScaleTo(gameObject,iTween.Hash("x",1,"y",1,"z",1,"time",0.5f,"easetype","easeOutBack"));
	}
}

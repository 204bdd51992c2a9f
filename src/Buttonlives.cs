/*
 * Opens the get-more-lives page: on click it hides the board pieces, plays clip 0, shakes the
 * button, lets any FBMessageButton fetch messages, then slides the page in over a dark overlay and
 * disables LController input.
 */
using UnityEngine;

public class Buttonlives : MonoBehaviour
{
	private GameObject getmorelivesobj;
	
	// Use this for initialization
	void Start ()
	{
		// GameObject.Find only returns active objects, so the page must be active when Start runs;
		// it is hidden right after.
		getmorelivesobj=GameObject.Find("GetMoreLifes");
		getmorelivesobj.SetActive(false);
		obj=this;
	}
	public static Buttonlives obj;
	void OnMouseDown()
	{
		
		LController.obj.HidePieces();
		RPlayer.obj.PlayClip(0);
		iTween.PunchPosition(gameObject,iTween.Hash("y",-1,"time",1));
		
		FBMessageButton fb = FindObjectOfType<FBMessageButton>();
		
		if(fb)
		{
			fb.GotMessages();	
		}
		
		ShowLifepage();
	}
	public void ShowLifepage()
	{
		getmorelivesobj.SetActive(true);
		TargetBoard.obj.ShowBlackImage();
		getmorelivesobj.SetActive(true);
		iTween.MoveTo(getmorelivesobj,iTween.Hash("y",-3.609852f,"time",1,"delay",0,"easetype","easeInOutBack","islocal",true));
		LController.isEnabled=false;
		GetMoreLifeAnim.obj.ShowLifePage();
	}
}

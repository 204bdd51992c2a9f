/*
 * Scrolls the object vertically from the "Vertical" input axis and from single-touch drags. The
 * clamp to y between 7 and 11 runs before each move, so a frame's move can leave the object out of
 * range until the next frame.
 */
using UnityEngine;

public class VerticalScroller: MonoBehaviour {

	public float speed=0.05f;

	void Update()
	{
		if(transform.position.y <= 7)
		{
			transform.position = new Vector3(transform.position.x, 7, transform.position.z);
		}
		
		if(transform.position.y >= 11)
		{
			transform.position = new Vector3(transform.position.x, 11, transform.position.z);
		}
		
		transform.Translate(0,Input.GetAxis("Vertical") * 10 * Time.deltaTime,0);
		
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				Vector2 tpm = Input.GetTouch(0).deltaPosition;
				transform.Translate(0,tpm.y*speed,0);
			}
		}
	}
}

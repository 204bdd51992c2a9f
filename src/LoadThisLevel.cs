using UnityEngine;

public class LoadThisLevel : MonoBehaviour {

	public int clevel;
	public bool isLocked;

	// Shows Star1..Star3 up to the digit saved for this level; a level past the stars string has none.
	public void starSetupFun()
	{
		string stars = PlayerPrefs.GetString(StoreManager.levelstarsStr, string.Empty);
		int count = clevel <= stars.Length ? stars[clevel-1] - '0' : 0;
		for(int i = 1;i <= 3;i++)
			transform.FindChild("Star" + i).gameObject.SetActive(i <= count);
	}

	public void CheckLocks()
	{
		transform.FindChild("Lock").gameObject.SetActive(isLocked);
	}
}

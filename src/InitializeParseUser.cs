using Parse;
using UnityEngine;

public class InitializeParseUser : MonoBehaviour {

	public static InitializeParseUser mee;

	void Awake () {
		mee = this;
	}

	// Sets the value on the signed-in Parse user and saves it; with nobody signed in there is no
	// user to save on.
	public void saveUserDataToParse(string key,object value)
	{
		ParseUser user = ParseUser.CurrentUser;
		if(user == null)
			return;
		user[key] = value;
		user.SaveAsync();
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using Parse;
using UnityEngine;

public class parseScoreLoaderScript : MonoBehaviour {

	public static parseScoreLoaderScript obj;
	// The players with a score for the level loaded last, highest first, as the slider shows them.
	public List<ParseUser> Scores = new List<ParseUser>();

	void Awake () {
		obj = this;
	}

	public void getAllScoresFromParse(int level)
	{
		string key = "level" + level;
		Scores = ParseUser.Query.FindAsync().Result
			.Where(u => u.ContainsKey(key))
			.OrderByDescending(u => Convert.ToInt32(u[key]))
			.ToList();
	}
}

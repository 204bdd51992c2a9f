using System.Xml;
using UnityEngine;

public class MironoLevelParserXML : MonoBehaviour {

	// The level played, from 1.
	public static int currentLevel = 1;

	void Awake () {
		// Levels.xml holds one Level element a level; the map is built for that many.
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(Resources.Load<TextAsset>("Levels").text);
		LController.totallevels = doc.GetElementsByTagName("Level").Count;
	}
}

// Stand-in for ex2D's sprite font (exMobile.exSpriteFont): it keeps its text; with nothing drawn
// here, Commit has no mesh to rebuild.
using UnityEngine;

namespace exMobile
{
	public class exSpriteFont : MonoBehaviour
	{
		public string text;
		public void Commit () { }
	}
}

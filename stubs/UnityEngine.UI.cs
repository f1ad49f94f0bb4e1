// Stand-in for the engine's UI text (UnityEngine.UI): holds the text, draws nothing.
namespace UnityEngine.UI {

	// a label
	public class Text : MonoBehaviour {

		// what it shows
		public string text = "";
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved count of its key in the Text on its object.
/// </summary>
public class show_values : MonoBehaviour {

	// PlayerPrefs key of the count
	public string key;

	// write the count
	public void show(){

		// saved count into the text
		GetComponent<Text>().text = PlayerPrefs.GetInt(key).ToString();

	}

}

using UnityEngine;

/// <summary>
/// Shares the game by opening its store link.
/// </summary>
public class Share : MonoBehaviour {

	// share the store link
	public void share_game(){

		// open the store page
		Application.OpenURL(links.rate_us_link);

	}

}

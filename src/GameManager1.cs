using UnityEngine;

/// <summary>
/// Menu state shared by the scripts: the weapon selection request and the mute flags.
/// </summary>
public class GameManager1 : MonoBehaviour {

	// open the level selection when the menu loads
	public static bool make_weapon_selection;

	// music muted
	public static bool isMusicMute;

	// sound muted
	public static bool isSoundMute;

}

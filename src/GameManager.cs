using UnityEngine;

/// <summary>
/// Level state shared by the scripts: the chosen level and the enemies destroyed.
/// </summary>
public class GameManager : MonoBehaviour {

	// level chosen in the menu
	public static int level_no;

	// helis destroyed
	public static int heli_destroyed;

	// humvees destroyed
	public static int humvee_destroyed;

}

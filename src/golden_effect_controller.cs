using UnityEngine;

// the golden bullet effect
public class golden_effect_controller : MonoBehaviour {

	// golden bullet playing: zombies hold still
	public static bool is_golden_bullet;

}

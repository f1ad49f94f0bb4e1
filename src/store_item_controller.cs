using UnityEngine;

// the level's store items
public class store_item_controller : MonoBehaviour {

	// freeze item in use: zombies slow down
	public static bool is_freez;

}

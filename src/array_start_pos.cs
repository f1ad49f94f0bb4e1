using UnityEngine;

// start positions of the level, looked up by the zombies (tag env)
public class array_start_pos : MonoBehaviour {

}

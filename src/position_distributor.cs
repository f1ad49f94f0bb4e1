using UnityEngine;

// spreads the zombies' positions, looked up by the zombies (tag dest_wand)
public class position_distributor : MonoBehaviour {

}

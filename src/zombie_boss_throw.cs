using UnityEngine;

/// <summary>
/// Arcs a grenade from its start position to a target. Player grenades hit enemies near the landing
/// point. Boss throws trigger a barrel explosion and damage the player by distance.
/// </summary>
public class zombie_boss_throw : MonoBehaviour {

	/// <summary>
	/// This is captured in Start and is the fixed start point of the arc.
	/// </summary>
	Vector3 startPos;
	[HideInInspector]
	public Vector3 target;
	/// <summary>
	/// inc goes from 0 to 1 as the flight progresses. At 0.01 per frame a flight takes 100 frames,
	/// so flight time depends on frame rate.
	/// </summary>
	float inc;
	public GameObject explosion;

	// check gernade is player gernade
	public bool is_player_gernade;

	// heigt for gernade to initiate
	float height = 2f;

	// counter for height
	int counter = 0;

	// move test
	bool move = false;

	// max distrance explode
	float max_explode_distance = 15f;
	
	// min distrance explode
	float min_explode_distance = 7f;

	// player object
	GameObject player_obj;

	/// <summary>
	/// Boss throws must have target set before Start, or they fly toward the origin.
	/// </summary>
	void Start () {

		startPos = transform.position;
		move = true;

		// Player grenades take their target from the object tagged gernade_pos.
		if(is_player_gernade){

			// try to find destination pos
			target = GameObject.FindGameObjectWithTag("gernade_pos").transform.position;

		}else{

			// get player obj
			player_obj = GameObject.FindGameObjectWithTag("Player");

		}

	}

	void Update () {

		if(move){

			inc += 0.01f;
			if(inc >= 1){
				inc = 1;
			}

			// The Sin term lifts the midpoint of the arc by height. For example, at inc 0.5 the
			// grenade is 2 units above the straight line.
			Vector3 v = Vector3.Lerp(startPos, target, inc);
			v.y += height * Mathf.Sin (inc * Mathf.PI);
			transform.position = v;

			// counter update
			counter ++;
			
			// Player grenades stop within 0.5 units and boss throws within 0.1. Arrival is checked
			// every fifth frame.
			if(is_player_gernade){

				if( counter >= 5){
					
					// make counter zero
					counter = 0;
					
					float distance =  Vector3.Distance(transform.position, target);
					
					if( distance <= 0.5f){
						
						// stop moving
						move = false;
						
						// Enemies are hit before destruction. Destroy is deferred to the end of
						// the frame, so transform.position is still valid for the explosion spawn.
						inc = 0;
						
						destroy_all_enemies();
						
						Destroy(gameObject);
						
						Instantiate(explosion, transform.position, Quaternion.identity);
						
						
					}
					
				}

			}else{

				if( counter >= 5){
					
					// make counter zero
					counter = 0;
					
					float distance =  Vector3.Distance(transform.position, target);
					
					if( distance <= 0.1f){
						
						// stop moving
						move = false;

						// call explode 
						gameObject.SendMessage("explode_barrel");

						// The explosion is sent to this object, so an on_barrel_explode component
						// must sit on it.
						inc = 0;

						// get distance with player and other shit
						float distance_player = player_obj != null ? Vector3.Distance(gameObject.transform.position, player_obj.transform.position) : max_explode_distance;
						
						// With no player the distance is out of reach. Within 7 units the player takes 20
						// damage, within 15 units 10.
						if( distance_player < min_explode_distance && player_obj!=null ){

							player_obj.SendMessage("make_damage",20);
						

						}else if( distance_player < max_explode_distance && player_obj!=null ){

							player_obj.SendMessage("make_damage",10);

						}
						

					}
					
				}

			}

		}

	}

	/// <summary>
	/// Lets a spawner retarget a grenade after creating it.
	/// </summary>
	public void set_target(){

		target = GameObject.FindGameObjectWithTag("gernade_pos").transform.position;

	}

	// ground
	void OnCollisionEnter(Collision col){

		// A boss throw flies on to its target and explodes there.
		if(!is_player_gernade) return;

		// On contact a player grenade stops and explodes 2 seconds later.
		move = false;

		Invoke("explode",2);

	}

	// explode
	void explode(){
		
		inc = 0;
		
		destroy_all_enemies();
		
		Destroy(gameObject);
		
		Instantiate(explosion, transform.position, Quaternion.identity);

	}

	// destory all enemies near the blast'
	public void destroy_all_enemies(){
		
		// find gameobject with tag
		GameObject[] enemy_objs = GameObject.FindGameObjectsWithTag("enemy_soldier");
		
		// Any thrown grenade activates the store item when there are enemies at all, even if none
		// are in range.
		if(enemy_objs.Length>0){

			// check store item component is active
			if(GameObject.FindGameObjectWithTag("store_item_controller")!=null){

				// make it active
				GameObject.FindGameObjectWithTag("store_item_controller").SendMessage("make_active");

			}
			// parse all enemy object
			foreach(GameObject obj in enemy_objs){
				
				// get distance
				float distance = Vector3.Distance(transform.position,obj.transform.position);
				
				// Enemies at exactly 7 units get neither death nor damage, because both
				// comparisons are strict.
				if(distance < min_explode_distance && obj!=null){
					
					obj.SendMessage("die_with_air_strike",SendMessageOptions.DontRequireReceiver);
					
				}else if( distance > min_explode_distance && distance < max_explode_distance && obj!=null){

					obj.SendMessage("damage_is",50,SendMessageOptions.DontRequireReceiver);
					
				}
				
			}

		}
		
	}

}

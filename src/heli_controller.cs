using UnityEngine;

/// <summary>
/// Health and destruction for a helicopter. Its explosion also passes damage to the listed enemies
/// and removes the parent spawner.
/// </summary>
public class heli_controller : MonoBehaviour {

	// heli player transform
	Transform player;

	// total hewlth of the tower
	public int total_health = 999;

	// spawn id to avoid coliision of humvee
	int my_pos_id = -1;

	// determine is flying to player
	bool flying = false;

	// counter for traversing paths
	int counter = 0;

	// determine need rotation
	bool need_rotation = false;

	// determine is destroyed
	bool is_destroyed = false;

	// temp target trans
	Transform temp_target;

	// enemy count
	int enemy_count = 0;

	// all enemy in tower including enemy in tower
	public GameObject[] enemy_in_tower = new GameObject[0];

	/// <summary>
	/// enemy_count is recorded but nothing shown reads it.
	/// </summary>
	void Start () {

		// get enemy count
		enemy_count = enemy_in_tower.Length;
	
	}

	// Update is called once per frame
	void Update () {

		
	}

	// explode
	public void explode(){

	}

	// heli is damaged
	public void damage_is(int damage_amount){

		// check is destryed
		if(is_destroyed) return;

		// decrement damage
		total_health -= damage_amount;

		// chekc destroyed
		if(total_health < 0 && !is_destroyed){

			// set is destroyed to true
			is_destroyed = true;

			// increment heli destroyed
			GameManager.heli_destroyed ++;

			// Riders receive the same damage amount as the final hit. Null entries are skipped
			// because riders may already be destroyed.
			foreach(GameObject enemy in enemy_in_tower){

				// send dameg to enemy
				if(enemy!=null)
				enemy.SendMessage("damage_is",damage_amount);
				
				
			}
			// apply damage
			gameObject.GetComponent<DestroyIt.Destructible>().ApplyDamage(damage_amount);

			// play sound
			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("building_blast_sound");
			
			// set tag to untagged
			gameObject.tag = "Untagged";

			// Destroying the parent also destroys this heli as its child. Without a parent the
			// heli object stays in the scene, untagged.
			if(gameObject.transform.parent!=null){

				// destroy-> heli_spawner
				Destroy(gameObject.transform.parent.gameObject);

			}
			

		}

	}

	// set my id
	public void my_spawn_id(int id){
		// set spawn id
		my_pos_id = id;
	}
}

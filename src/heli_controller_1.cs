using UnityEngine;

/// <summary>
/// Same as heli_controller, but it starts its weapon immediately and also removes its wandering
/// points on death.
/// </summary>
public class heli_controller_1 : MonoBehaviour {

	// heli player transform
	Transform player;

	// wether flying
	bool flying = false;

	// counter for traversing path
	int counter =0;

	// determine need rotiation
	bool need_rotation = false;

	// is destroyed
	bool is_destroyed =false;

	// tempt target trans
	Transform temp_target;

	// total hewlth of the tower
	public int total_health = 999;

	// spawn id to avoid coliision of humvee
	int my_pos_id = -1;

	// enemy count
	int enemy_count = 0;

	// weapon prfab
	public GameObject weapon;

	// destory this
	public GameObject wandering_points_to_destroy;

	// all enemy in tower including enemy in tower
	public GameObject[] enemy_in_tower = new GameObject[0];


	/// <summary>
	/// The weapon must be assigned, because SendMessage on a null reference throws and Start would
	/// stop before finishing.
	/// </summary>
	void Start () {

		// get enemy count
		enemy_count = enemy_in_tower.Length;
	
		// start firing
		weapon.SendMessage("start_firing");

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

			// detroy wadering points
			Destroy(wandering_points_to_destroy);

			// set is destroyed to true
			is_destroyed = true;

			// increment heli destroyed
			GameManager.heli_destroyed ++;

			// Riders get the killing blow's damage, not the heli's remaining health. Destroyed
			// riders are skipped.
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

			// Removing the spawner parent also removes this heli and triggers OnDestroy.
			if(gameObject.transform.parent!=null){

				// destroy-> heli_spawner
				Destroy(gameObject.transform.parent.gameObject);

			}


		}

	}

	// set my spawn id
	public void my_spawn_id(int id){

		// set spawn id
		my_pos_id = id;

	}

	/// <summary>
	/// OnDestroy also runs on scene unload, so the tutorial step can complete without a kill when
	/// the stored tut value is 5.
	/// </summary>
	void OnDestroy(){

		// tut activation
		if(PlayerPrefs.GetInt("tut",0)==5 && GameObject.FindGameObjectWithTag("tutorial")!=null){
			// complete tut
			GameObject.FindGameObjectWithTag("tutorial").SendMessage("complete_tut");
		}
	}
	
}

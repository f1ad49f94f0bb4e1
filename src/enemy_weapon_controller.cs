using UnityEngine;

/// <summary>
/// Aims at the player and fires once the player is within min_distance or start_firing is called.
/// With has_rocket it alternates between bursts of bullets and rockets, picking each burst type at
/// random.
/// </summary>
public class enemy_weapon_controller : MonoBehaviour {

	// min distenace for fire
	public float min_distance;

	// fire rate
	public float fire_rate = 0.04f;

	// is it has rocket
	public bool has_rocket;

	// player transfor
	Transform player;

	// player position
	Vector3 player_pos= new Vector3();

	// bullte prefab
	public GameObject bullet_prefab;

	// rocket prefab
	public GameObject rocket_prefab;

	// bullet spawn position
	public Transform[] bullet_pos;

	// conter for counting
	int counter = 0;

	// determine wether weapon can fire
	bool can_fire = false;

	// time of next fire
	float next_fire_time = 0;

	// simple bullet firerate
	float simple_fire_rate = 0;

	// rocket bullet firerate
	float rocket_fire_rate = 0;

	// determine if fire rocket is on true => on else simple bullet
	bool fire_rocket_on;

	// numer of fire to switch next ty[e of bullet isntantiate
	int number_of_fire = 0;

	// inga,moe gui script
	InGameGUI gui_script;

	// bullet counter to play sound
	int bullet_counter;

	/// <summary>
	/// The player position is read once here and only refreshed by get_player_pos, so shots aim at
	/// where the player was, not where the player is now.
	/// </summary>
	void Start(){
		// get player transform
		player = GameObject.FindGameObjectWithTag("Player").transform;

		// get player positio
		player_pos = player.position;

		// Only rocket-capable weapons keep two rates. fire_rate is overwritten, so the inspector
		// value becomes the bullet rate and rockets always use 3 seconds.
		if(has_rocket){

			// set simple_fire_rate
			simple_fire_rate = fire_rate;

			// set rocket fire rate
			rocket_fire_rate = 3f;

			// randomize fire type
			int i = Random.Range(0,2);

			// Random.Range(0,2) with ints returns 0 or 1, so one of these two branches always
			// runs.
			if(i == 0){

				// switch off rocket fire
				fire_rocket_on = false;

				// change fire rate with simplr firerate
				fire_rate = simple_fire_rate;

			}else if(i == 1){

				// switch on rocket fire
				fire_rocket_on = true;

				// change fire rate with rocket firerate
				fire_rate = rocket_fire_rate;

			}
		}

		// get game gui script
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

	}

	void Update () {

		// Outside gameplay the weapon neither turns nor checks range nor fires.
		if(gui_script.Mode!=GameMode.GAMEPLAY) return;

		// look at the player position
		transform.LookAt(player_pos);

		// determine if weapon can fire
		if(!can_fire){

			// for more optimum update
			counter ++;

			// The range check runs every fifth frame. Once can_fire is true it is never reset, so
			// the weapon keeps firing even if the player moves out of range.
			if(counter>=5){

				// make counter 0
				counter = 0;

				// get distance to ray
				float distance_to_ray = Vector3.Distance(player.transform.position,transform.root.gameObject.transform.position);

				// Distance is measured from the root object, not the muzzle, so min_distance
				// applies to the whole vehicle.
				if(distance_to_ray < min_distance ){

					// set can_fire to true
					can_fire = true;

				}

			}

		}else if(can_fire){

			// shoot
			shoot();

		}


	}

	// shoot
	public void shoot(){

		// instance game objec bullet
		GameObject bullet;

		// enemy bullet prefab
		enemy_bullet_mover mover;

		// select bullet type
		if(!has_rocket){

			// intantiate bullet
			if(Time.time > next_fire_time + fire_rate){

				// set next time
				next_fire_time = Time.time;

				// pos number
				int pos_number = Random.Range(0,bullet_pos.Length);

				// instanciate
				bullet = Instantiate(bullet_prefab,bullet_pos[pos_number].position,Quaternion.identity) as GameObject;
					
				// get script
				mover = bullet.GetComponent<enemy_bullet_mover>();

				// set target
				mover.target = new Vector3(player_pos.x + Random.Range(0,4), player_pos.y + Random.Range(0,4), player_pos.z);

			}

		}else if(has_rocket && !fire_rocket_on){

			// intantiate bullet
			if(Time.time > next_fire_time + fire_rate){

				// set next time
				next_fire_time = Time.time;

				// pos number
				int pos_number = Random.Range(0,bullet_pos.Length);

				// instanciate
				bullet = Instantiate(bullet_prefab,bullet_pos[pos_number].position,Quaternion.identity) as GameObject;
				
				// get script
				mover = bullet.GetComponent<enemy_bullet_mover>();

				// set target
				mover.target = new Vector3(player_pos.x + Random.Range(0,4), player_pos.y + Random.Range(0,4), player_pos.z);

				// increment number of fire
				number_of_fire ++;

				// change bullet state
				can_fire_change(50);

				// increment bullet_counter
				bullet_counter ++;

				// The heavy-fire sound plays only on the first bullet this weapon ever fires,
				// because bullet_counter is never reset.
				if(bullet_counter == 1){

					// play audio for bullet rain
					Camera.main.SendMessage("play_under_heavy_fire",SendMessageOptions.DontRequireReceiver);

				}

			}

		}else if(has_rocket && fire_rocket_on){

			// intantiate bullet
			if(Time.time > next_fire_time + fire_rate){

				// set next time
				next_fire_time = Time.time;

				// pos number
				int pos_number = Random.Range(0,bullet_pos.Length);

				// instanciate
				bullet = Instantiate(rocket_prefab,bullet_pos[pos_number].position,Quaternion.identity) as GameObject;
					
				// get script
				mover = bullet.GetComponent<enemy_bullet_mover>();

				// set target
				mover.target = new Vector3(player_pos.x + Random.Range(0,4), player_pos.y + Random.Range(0,4), player_pos.z);

				// rotate bullet prefab
				bullet.transform.LookAt(mover.target);

				// increment number of fire
				number_of_fire ++;

				// change bullet state
				can_fire_change(1);

			}
			
		}


	}

	// start firing
	public void start_firing(){

		// set firing to true
		can_fire = true;

	}

	// change bullet type
	public void can_fire_change(int max){

		// check number of fire
		if(number_of_fire >= max){

			// made number of fire zero
			number_of_fire = 0;

			// randomize fire type
			int i = Random.Range(0,2);

			// After max shots in the current burst (50 bullets or 1 rocket), the type is rerolled.
			// A reroll can pick the same type again, so bursts can repeat.
			if(i == 0){

				// switch off rocket fire
				fire_rocket_on = false;

				// change fire rate with simplr firerate
				fire_rate = simple_fire_rate;

			}else if(i == 1){

				// switch on rocket fire
				fire_rocket_on = true;

				// change fire rate with rocket firerate
				fire_rate = rocket_fire_rate;

			}

		}

	}

	// get player pos
	public void get_player_pos(){

		// get player transform
		player = GameObject.FindGameObjectWithTag("Player").transform;

		// get player positio
		player_pos = player.position;

	}

}

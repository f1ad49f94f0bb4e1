using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Drives a humvee to an end point, then starts its weapon. It can be destroyed by explode or by
/// accumulated damage.
/// </summary>
public class humvee_controller : MonoBehaviour {

	// start pos script
	class_of_trans start_pos_script;

	// end pos_script
	class_of_trans end_pos_script;

	// navmeshagent
	NavMeshAgent agent;

	// total start position
	int max_start_pos;

	// total end position
	int max_end_pos;

	// determine if actor is moving or not
	bool is_moving;

	// target point
	Vector3 target_point;

	// counter for update
	int counter;

	// total hewlth of the tower
	int total_health = 100;

	// spawn id to avoid coliision of humvee
	int my_pos_id = -1;

	// stopping distance for each humvee
	float stopping_distance;

	// make him fire
	public GameObject weapon;

	// determine is destroyed
	bool is_destroyed;

	// destroyed car prefab
	public GameObject destroyed_car;

	// air strike explosion
	public GameObject air_strike_explosion;

	/// <summary>
	/// Needs objects tagged humvee_spawn_pos and humvee_end_pos, each with a class_of_trans
	/// component.
	/// </summary>
	void Start () {

		// set false is destroyed
		is_destroyed = false;

		// get start pos script
		start_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
	
		// get end pos script
		end_pos_script = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>();

		// total start position number
		max_start_pos = start_pos_script.trasn.Length;

		// total end position
		max_end_pos = end_pos_script.trasn.Length;

		// get navmesh agent
		agent = gameObject.GetComponent<NavMeshAgent>();

		// set destination form its own position
		int end_pos_number;

		// A spawn id picks the matching end point so humvees do not collide. A missing id (-1) or
		// one past the end point count picks an end point at random.
		if(my_pos_id == -1 || my_pos_id >= max_end_pos){

			// randomize end pos numbe ,r
			end_pos_number = Random.Range(0,max_end_pos);

		}else{

			// record my pos id
			end_pos_number = my_pos_id;

		}

		// set destination
		agent.SetDestination(end_pos_script.trasn[end_pos_number].position);

		// set target point
		target_point = end_pos_script.trasn[end_pos_number].position;

		// set humvee a speed
		agent.speed = Random.Range(7f,9f);

		// wake up and get busy
		is_moving = true;
		
		// set stopping distance
		stopping_distance = Random.Range(5,15);

	}
	
	/// <summary>
	/// Only arrival is checked. After stopping, the humvee does nothing more in Update.
	/// </summary>
	void Update () {

		// Distance is checked every fifth frame. The random stopping distance of 5 to 14 (int
		// range) spreads out where humvees park.
		if(is_moving){

			// add count for optimization
			counter ++;

			if(counter >= 5){

				// make counter 0
				counter = 0;

				// get distance
				float distance_to_point = Vector3.Distance(transform.position,target_point);

				// This is a straight-line distance, so the humvee can stop before the path ends if
				// the route bends.
				if(distance_to_point <= stopping_distance){

					// stop agent
					agent.Stop();

					// stop moving
					is_moving = false;

					// Some humvees have no weapon and simply park.
					if(weapon!=null)
					weapon.SendMessage("start_firing");

				}

			}

		}else{

		}
		

	}

	// explode
	public void explode(){

		// check is destroyed
		if(!is_destroyed){
		
			// The flag blocks a second explode or damage call from counting the humvee twice.
			is_destroyed = true;
		
			// increment humvee destroyed
			GameManager.humvee_destroyed ++;
			
			// The wreck copies position and rotation so it replaces the humvee in place.
			if(destroyed_car!=null){
				
				// instanciage destroyered car
				GameObject car = Instantiate(destroyed_car,transform.position,Quaternion.identity) as GameObject;
				
				// apply same rotatin
				car.transform.localEulerAngles = transform.localEulerAngles;
				
				// destroy self
				Destroy(gameObject);
				
				
			}else{
				
				// destroy self
				Destroy(gameObject);
				
			}
		
		}
	}

	// check damage
	public void damage(int damage_amount){

		// check is destryed
		if(is_destroyed)return;

		// decrement damage
		total_health -= damage_amount;
		
		// chekc destroyed
		if(total_health < 0 && !is_destroyed){

			// set is destroyed to true
			is_destroyed = true;

			// increment humvee destroyed
			GameManager.humvee_destroyed ++;

			// health < 0, not <= 0, so exactly 100 damage leaves the humvee alive at 0. Unlike
			// explode, this path also spawns the air-strike effect.
			if(destroyed_car!=null){


				// instanciage destroyered car
				GameObject car =Instantiate(destroyed_car,transform.position,Quaternion.identity) as GameObject;

				// apply same rotatin
				car.transform.localEulerAngles = transform.localEulerAngles;

				if(air_strike_explosion!=null){
				
					// instantuate  air striek eplosion
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				
				}

				// destroy self
				Destroy(gameObject);
		

			}else{

				if(air_strike_explosion!=null){
					
					// instantuate  air striek eplosion
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
					
				}

				// destroy self
				Destroy(gameObject);

			}

		}


	}

	// set spawn id
	public void set_spawn_id(int id){
		// set spawn id
		my_pos_id = id;
	}

}

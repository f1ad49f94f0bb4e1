using UnityEngine;
using System.Collections;

/// <summary>
/// A barrel or building that spawns debris and then kills or hurts nearby enemy soldiers.
/// </summary>
public class on_barrel_explode : MonoBehaviour {

	// building type
	public bool is_building =false;
	
	// destroy prefab
	public GameObject[] destroy_prefab = new GameObject[2];

	// max distrance explode
	float max_explode_distance = 6f;

	// min distrance explode
	float min_explode_distance = 6f;
	
	// health of the barrel
	float health = 1500;

	/// <summary>
	/// Buildings take fifteen 100-point hits from 1500 health before they blow. Barrels blow on the
	/// first hit.
	/// </summary>
	void Start () {

	
	}
	
	// explod barrel
	public void explode_barrel(){

		// decrement health
		health -= 100f;

		// check is building
		if(is_building && health <= 0){

			// The debris spawns now; the soldiers are struck once, a frame later.
			foreach(GameObject g in destroy_prefab){

				// intantiate partiles
				Instantiate(g,transform.position,transform.rotation);

			}

			// check target, once for all the debris
			StartCoroutine("check_and_strike");

		}else if(!is_building){

			// Barrel effects are spawned pointing up (-90 on X) whatever the barrel's rotation.
			foreach(GameObject g in destroy_prefab){
				
				// intantiate partiles
				Instantiate(g,transform.position,Quaternion.Euler(-90,0,0));

			}

			// check target, once for all the debris
			StartCoroutine("check_and_strike");

		}


	}

	// explod barrel
	public void explode_barrel_rocket(){

		// check is building
		if(is_building){

			// A rocket hit skips health and blows a building up at once.
			foreach(GameObject g in destroy_prefab){
				
				// intantiate partiles
				Instantiate(g,transform.position,transform.rotation);
				
			}

			// check target, once for all the debris
			StartCoroutine("check_and_strike");
			
		}else if(!is_building){
		
			foreach(GameObject g in destroy_prefab){
				
				// intantiate partiles
				Instantiate(g,transform.position,Quaternion.Euler(-90,0,0));
				
			}

			// check target, once for all the debris
			StartCoroutine("check_and_strike");
			
		}
		
		
	}

	// check and stroke
	IEnumerator check_and_strike(){

		// Waiting one frame lets the spawned debris appear before enemies react.
		yield return null;

		// find gameobject with tag
		GameObject[] enemy_objs = GameObject.FindGameObjectsWithTag("enemy_soldier");

		// parse all enemy object
		foreach(GameObject obj in enemy_objs){

			// check null
			if(obj!=null){
			
				// get distance
				float distance = Vector3.Distance(obj.transform.position,transform.position);
			
				// Both thresholds are 6, so the damage branch is never taken and any soldier
				// outside 6 is unharmed.
				if(distance < min_explode_distance){
			
					if(obj!=null){
						// The receiver method names must exist on soldiers, because no
						// DontRequireReceiver option is given.
						if(is_building){
							obj.SendMessage("die_with_building");
						}else{
							obj.SendMessage("die_with_barrel_explosion");
						}
					}
			
				}else if(distance < max_explode_distance){
			
				
					// A float 50 is sent here, while other callers send an int.
					if(obj!=null)
						obj.SendMessage("damage_is",50f);

			
				}
				
				// start firing
				obj.SendMessage("start_shooting");

			}


		}

		// sound relate
		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null){

			// The building sound is used for buildings and the shot sound for barrels.
			if(is_building){

				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("building_blast_sound");

			}else{

				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("barrel_shot_sound");

			}
			

		}

		// play banger sound
		if(GameObject.FindGameObjectWithTag("ingame_music")!=null){

			// play banger attack
			GameObject.FindGameObjectWithTag("ingame_music").SendMessage("change_music",2);

		}

		//destory this effect
		Destroy(gameObject);


	}




}

using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// An acid-spitting zombie that stands still and throws acid at the player every 2 seconds.
/// </summary>
public class zombie_acid : MonoBehaviour {

	// type for this attack
	public enum creeper_attack_type{acid};

	/// <summary>
	/// acid is the only option, so every acid check below is always true.
	/// </summary>
	public creeper_attack_type creeper_attack_type_selected;

	// acid transform pos
	public Transform pos_to_spawn_acid;

	// acid particle
	public GameObject acid_particles;

	/// <summary>
	/// animtor_obj is not used in this class.
	/// </summary>
	public GameObject animtor_obj;
	
	// player_transform
	Transform player_transform;

	// animation controller
	public Animator anim_controller;

	// child states
	string[] states = {"attacking", "walk" ,"hit"};

	// current_state_name
	string current_state_name = string.Empty;

	// determine is zomvie running or not
	bool is_running = false;

	// determine is zomvie attacking or not
	bool attacking = false;

	// determine is any end state found
	bool waiting_end_state = false;

	// determine is motion starts or not
	bool wait_for_anim_start;

	// stop in motion for while
	int counter =0;

	// mover positon number
	int mover_pos_number = -1;

	// determines is golden bullet start
	bool golden_bullet_start = false;
	
	// player object
	GameObject player_obj;

	// current target 
	Transform target_transform;

	// ingame gui script
	InGameGUI ingame_gui_script;

	// array with postion script
	array_start_pos start_positions_script;

	// distance to attack
	float distance_to_attack;

	// determine acid is throw or not
	bool acid_once = false;

	// can throw acid
	public bool can_throw_acid;


	/// <summary>
	/// Runs on each enable, so pooled zombies look up the scene again and restart in the walk
	/// state.
	/// </summary>
	void OnEnable () {

		// get array pos start script
		start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();

		// get player tranform
		player_transform = GameObject.FindGameObjectWithTag("Player").transform;

		// player objest
		player_obj = GameObject.FindGameObjectWithTag("Player");

		// ingame gui script
		ingame_gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

		// set target
		target_transform = player_transform;

		// set defalt state
		current_state_name = states[1];

		// start state
		is_running = true;

		// Allows the first throw.
		if(creeper_attack_type_selected == creeper_attack_type.acid){

			// set can throw acid
			can_throw_acid = true;
		}
		
	}
	
	/// <summary>
	/// While the golden bullet is active the zombie freezes completely.
	/// </summary>
	void Update () {

		// dont do anything when golden bullet is start
		if(golden_effect_controller.is_golden_bullet) return;

		if(golden_bullet_start)
			golden_bullet_start = false;

		// is_running is set true on enable and after each throw, so the zombie turns to the player
		// and enters the attack state again.
		if(is_running){

				// start attacking
				start_attack();


		}else{

            // can_throw_acid gates this, so only one throw is queued per cycle until
            // make_player_damage resets it.
            check_end_state();

        }

    }


	// start attack
	public void start_attack(){

		// stop run
		is_running = false;

		// set current state
		current_state_name = states[0];

		// rotate towards player
		transform.LookAt(player_transform.position);


	}
	
	// check end state
	public void check_end_state(){


		// Without this gate, the Invoke below would be queued every frame.
		if(creeper_attack_type_selected == creeper_attack_type.acid ){

			if(!can_throw_acid) return;

		}


		// The state is always attacking once start_attack has run.
		if(current_state_name == states[0]){

			// save animation time
			Invoke("make_player_damage",2);

			// randomize attack type
			randomize_attack();

			// This stays false until the delayed damage runs two seconds later.
			if(creeper_attack_type_selected == creeper_attack_type.acid){

				can_throw_acid = false;
			}
			
		}

	}

	// play hit
	public void play_hit_2(){

		// tell animator contorller to play hit
		anim_controller.SetBool("gethit", true);



	}
	
	// make ht f
	public void make_hit_false(){
		// tell animator contorller to play hit
		anim_controller.SetBool("gethit", false);
		
	}
	
	// make player damage
	public void make_player_damage(){


		// damge by acid
		if(creeper_attack_type_selected == creeper_attack_type.acid){

			// instatitate acid partcles
			GameObject acids = Instantiate(acid_particles,pos_to_spawn_acid.position,Quaternion.identity) as GameObject;

			// tell particle sytem whihc crep throw this partciel
			acids.SendMessage("method_making_me",gameObject);

			// make damage
			if(player_obj!=null)
			player_obj.SendMessage("make_damage",5);

		}
		
		// now runouddd
		is_running = true;

		// set can throw acid to true
		can_throw_acid = true;

		// set it as begginging multipleer type
		current_state_name = states[0];

	}
	
	// randomize attack
	public void randomize_attack(){
		
		// randomize attackj index
		float attack_index = Random.Range(0f,1f);

		// set the animation index to that index
		anim_controller.SetFloat("attack_multiple",attack_index);

	}

}

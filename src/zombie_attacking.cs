using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A chasing zombie on a NavMeshAgent. Within range it attacks and deals damage by type, optionally
/// also throwing acid, and can be slowed by the freeze item.
/// </summary>
public class zombie_attacking : MonoBehaviour {

	/// <summary>
	/// This is looked up in Start but not used in the code shown.
	/// </summary>
	position_distributor pos_distributor;

	// determine if acid or not
	public bool is_acid;

	// zombie type
	public enum zombie_type{regular,strong,fat};
	/// <summary>
	/// Damage per attack is 5 for regular, 10 for strong and 20 for fat. Acid adds 10 more.
	/// </summary>
	public zombie_type zombie_type_selected;

	// acid transform pos
	public Transform pos_to_spawn_acid;

	// acid particle
	public GameObject acid_particles;

	/// <summary>
	/// This is turned toward the player when the attack animation starts.
	/// </summary>
	public GameObject animtor_obj;
	
	// must be only this script var
	NavMeshAgent agent;
	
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

	// current targ
	Transform target_transform;

	// ingame gui script
	InGameGUI ingame_gui_script;

	// array with postion script
	array_start_pos start_positions_script;

	// determine is survival mode
	bool is_survival_mode = false;

	// agent speed before the freeze
	float previous_agent_speed;

	// animator speed before the freeze
	float previous_animator_speed;

	// is freez ,,, bvar just to remove  heavy load of if in update
	bool is_freez_local_var;

	// distance to attack
	float distance_to_attack;

	// determine acid is throw or not
	bool acid_once = false;

	// can throw acid
	public bool can_throw_acid;


	/// <summary>
	/// Needs objects tagged env, Player, ingamegui and dest_wand, or Start throws.
	/// </summary>
	void Start () {

		// get the array of posrition script
		start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();

		// get navmeshgamet
		agent = GetComponent<NavMeshAgent>();

		// get player tranform
		player_transform = GameObject.FindGameObjectWithTag("Player").transform;

		// player objest
		player_obj = GameObject.FindGameObjectWithTag("Player");

		// ingame gui script
		ingame_gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

		// destribution script
		pos_distributor = GameObject.FindGameObjectWithTag("dest_wand").GetComponent<position_distributor>();

		// set target
		target_transform = player_transform;

		// set destination
		agent.SetDestination(target_transform.position);

		// resume agent
		agent.Resume();

		// set waiting end state to true
		waiting_end_state = true;

		// wiat for anim start speed
		wait_for_anim_start = true;

		// set defalt state
		current_state_name = states[1];

		// start state
		is_running = true;


		// Acid zombies stop farther away, at 6 units instead of 4.
		if(is_acid){

			// assign distance to attack
			distance_to_attack = 6f;

			// set can throw acid
			can_throw_acid = true;

		}else{

			// assign distance to attack
			distance_to_attack = 4f;
		}


	}
	
	/// <summary>
	/// counter is incremented in both blocks, so range checks happen unevenly, roughly every 2 to 3
	/// frames while running.
	/// </summary>
	void Update () {

		// dont do anything when golden bullet is start
		if(golden_effect_controller.is_golden_bullet) return;

		// This flag is cleared without any other effect.
		if(golden_bullet_start)
			golden_bullet_start = false;

		// counter
		counter ++;

		// optimize code for production code
		if(counter >= 5){
			
			// make counter -  zero
			counter = 0;
			
			// get distance with ray
			float distance_with_ray = Vector3.Distance(transform.position,target_transform.position);

			// This check has no effect.
			if(distance_with_ray <= 15f){

			}
		}

		// The player is searched for every frame while chasing, so a respawned player is tracked
		// again.
		if(is_running){

			// again assing the freaking player object
			player_transform = GameObject.FindGameObjectWithTag("Player").transform;

			// set target
			target_transform = player_transform;
			
			// set destination to target postion
			agent.SetDestination(target_transform.position);

			// counter
			counter ++;
			
			// for optimization
			if(counter >= 3.5f){
				
				// make counter -  zero
				counter = 0;
				
				// get distance with ray
				float distance_with_ray = Vector3.Distance(transform.position,target_transform.position);

				// Straight-line distance is used, so a wall between the zombie and the player does
				// not stop an attack.
				if(distance_with_ray <= distance_to_attack){
					
					// stop the agent
					agent.ResetPath();
					
					// not running anymore
					is_running = false;

					// start attack
					start_attack();
					
				}
				
			}
		}

		// There are two phases: first wait until the animator enters current_state_name, then wait
		// until it leaves, and act on the finished state.
		if(waiting_end_state){

			// This waits for a transition. Checking the end state too early would see the old
			// state as already finished.
			if(wait_for_anim_start){

				// This works only if the animator state names match the strings in states.
				if(anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)){

					// From now on check_end_state looks for the exit from this state.
					wait_for_anim_start = false;

					// The zombie faces the player once, at the start of each attack clip.
					if(anim_controller.GetCurrentAnimatorStateInfo(0).IsName(states[0])){

						// rotat towards player during attack
						transform.LookAt(player_transform.position);

						// rotat towards player during attack
						animtor_obj.transform.LookAt(player_transform.position);

					}

				}

			}else{
				// For acid zombies this returns early while can_throw_acid is false.
				check_end_state();
			}

			

		}

		// Freeze is applied once per activation. The local flag stops it from being reapplied
		// every frame.
		if(store_item_controller.is_freez && !is_freez_local_var){

			// freez toe effect
			freez_called();

			// mark this var
			is_freez_local_var = true;

		}


	}

	// start attack
	public void start_attack(){

		// This is also cleared by the caller, but repeated so the method works when called
		// directly.
		is_running = false;

		// play attack job
		anim_controller.SetBool("attack",true);

		// play attack txt
		GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_attack_sound");

		// choose attack multiplier 
		float attack_multiplier = Random.Range(0f,1f);

		// say multiplier to animationcoltroller
		anim_controller.SetFloat("attack_multiple",attack_multiplier);

		// tell attack is done
		attacking = true;

		// waiting end state
		waiting_end_state = true;

		// waitfor anim start to true
		wait_for_anim_start = true;

		// track state
		current_state_name = states[0];
		
		// rotat towards player during attack
		transform.LookAt(player_transform.position);

	}
	
	// check end state
	public void check_end_state(){


		// can_throw_acid is set false after each attack and never reset here, so acid zombies stop
		// resolving state changes after their first attack.
		if(is_acid){

			if(!can_throw_acid) return;

		}
	
			// get animator state info
			if(!anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name)){
			
				// make waiting end stat false - 
				waiting_end_state = false;

				// check current state name for resolutions
				if(current_state_name == states[0]){

					// player gets hit
					make_player_damage();

					// randomize attack type
					randomize_attack();

					if(is_acid){

						// This blocks further end-state handling for acid zombies.
						can_throw_acid = false;
					}
					
				}else if(current_state_name == states[1]){

					// crap sound effect of zombie
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_walk_sound");
					
					// choose 
					int multiple_version = Random.Range(1,4);
					
					// for first time set walk
					if(multiple_version == 1){
						
						// play that animation
						anim_controller.SetBool("walk_1",true);
						
						// change clip speed
						agent.speed = 0.7f;
						
					}else if(multiple_version == 2){
						
						// play that animation
						anim_controller.SetBool("walk_3",true);
						
					}else if(multiple_version == 3){
						
						// play that animation
						anim_controller.SetBool("walk_2",true);
						
						// change clip speed
						agent.speed = 2.0f;
						
					}

					// The walk branches that set agent speed have freeze reapplied to keep the
					// zombie slowed; the one that keeps the frozen speed keeps the stored one too.
					if(is_freez_local_var && multiple_version != 2){

						// freez toe effect
						freez_called();

					}

				}else if(current_state_name == states[2]){


					// increment damage accordingly
					if(!is_running && attacking){

						// The attack continues once the hit reaction ends, and its end is awaited again.
						anim_controller.SetBool("hit_firing",false);

						// waiting end state
						waiting_end_state = true;

						// waitfor anim start to true
						wait_for_anim_start = true;

						// track state
						current_state_name = states[0];

					}else if(is_running && !attacking){

						// Both hit flags must be cleared, or the animator stays in the hit state.
						anim_controller.SetBool("hit_walk",false);
						// This restarts movement after the pause from play_hit_2.
						agent.Resume();

					}


				}
			

		}

	}

	// play hit
	public void play_hit_2(){

		// check which way he geths head shot chasing or firing
		if(is_running && !attacking){


			// The chase pauses during the hit reaction and resumes when the hit state ends.
			agent.Stop();

			// tell animator contorller to play hit
			anim_controller.SetBool("hit_walk", true);

			//make waiting end state to true
			waiting_end_state = true;
			
			//make wai for anim start to true
			wait_for_anim_start = true;
			
			// now just check
			current_state_name = states[2];

		}else if(!is_running && attacking){

			// tell animator contorller to play hit
			anim_controller.SetBool("hit_firing", true);

			//make waiting end state to true
			waiting_end_state = true;
			
			//make wai for anim start to true
			wait_for_anim_start = true;
			
			// now just check
			current_state_name = states[2];

		}

		

	}
	
	// make ht f
	public void make_hit_false(){
		// tell animator contorller to play hit
		anim_controller.SetBool("hit", false);
		
	}

	// stop movement
	public void stop_movement(){
		// Clearing velocity stops sliding, which Stop alone does not prevent.
		agent.velocity = Vector3.zero;
		// stop movment
		agent.Stop();
		
	}
	
	// start movement
	public void start_movement(){

		//start movement
		agent.Resume();

	}

	// make player damage
	public void make_player_damage(){

		// Acid damage is added on top of the type damage below.
		if(is_acid){

			// instatitate acid partcles
			GameObject acids = Instantiate(acid_particles,pos_to_spawn_acid.position,Quaternion.identity) as GameObject;

			// tell particle sytem whihc crep throw this partciel
			acids.SendMessage("method_making_me",gameObject);

			// make damage
			if(player_obj!=null)
			player_obj.SendMessage("make_damage",10);

		}

		// Only these three types exist, so exactly one branch applies.
		if(zombie_type_selected == zombie_type.strong){

			// make damage
			if(player_obj!=null)
			player_obj.SendMessage("make_damage",10);
			
		}else if(zombie_type_selected == zombie_type.regular){
			
			// make damage
			if(player_obj!=null)
			player_obj.SendMessage("make_damage",5);
			
		}else if(zombie_type_selected == zombie_type.fat){
			
			// make damage
			if(player_obj!=null)
			player_obj.SendMessage("make_damage",20);

		}

		// that means more sec
		waiting_end_state = true;

		// wait for update another state
		wait_for_anim_start = true;

		// now just check
		current_state_name = states[0];

	}

	// stop every thing
	public void stop_every_thing(){

		// stop agent
		agent.velocity = Vector3.zero;
		// Nothing here resumes movement. start_movement must be called.
		agent.Stop();
	}

	// check for oose came to nan navmesh thing
	public void hit_reaction_new(){

	}

	// randomize attack
	public void randomize_attack(){

		// randomize attackj index
		float attack_index = Random.Range(0f,1f);
		
		// set the animation index to that index
		anim_controller.SetFloat("attack_multiple",attack_index);

	}

	// freez agent
	public void freez_called(){

		//  get the previous speed
		previous_agent_speed = agent.speed;

		// get the previous speed
		previous_animator_speed = anim_controller.speed;

		// set animation speed
		anim_controller.speed = 0.2f;
		
		// set agent speed
		agent.speed = 0.2f;

	}

	// restore nomral speed
	public void return_default_speed(){

		// change anim speed
		anim_controller.speed = 1f;

		// restore agent speed
		agent.speed = previous_agent_speed;

		// set freez local ot wasle
		is_freez_local_var = false;

		//disable this variable
		store_item_controller.is_freez = false;

	}

}

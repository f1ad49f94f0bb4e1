using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

// chasing and acid zombies
public class zombie_tests : scene_test {

	// acid particles that hear who threw them
	static GameObject acid(){

		// the prefab, tagged to be found once thrown
		GameObject made = prefab("acid");
		made.tag = "acid";
		made.AddComponent<probe>();
		return made;

	}

	// a chasing zombie of that type 10 units from the player, its animator walking
	static zombie_attacking zombie(zombie_attacking.zombie_type type, bool is_acid = false){

		// body, agent and animator
		GameObject body = make("zombie", "Untagged", 0, 0, 10);
		body.AddComponent<NavMeshAgent>();
		Animator animator = body.AddComponent<Animator>();
		animator.Play("walk");

		// the script with its inspector values
		zombie_attacking made = body.AddComponent<zombie_attacking>();
		made.anim_controller = animator;
		made.animtor_obj = body;
		made.zombie_type_selected = type;
		made.is_acid = is_acid;
		made.acid_particles = acid();
		made.pos_to_spawn_acid = body.transform;
		return made;

	}

	// frames until the zombie attacks
	static void chase(zombie_attacking zombie){
		for (int frame = 0; frame < 300 && !zombie.anim_controller.GetBool("attack"); frame++) SceneManager.Step(1);
	}

	// the attack clip plays, then ends, as the animation asset would
	static void attack_clip(zombie_attacking zombie){
		zombie.anim_controller.Play("attacking");
		SceneManager.Step(2);
		zombie.anim_controller.Play("idle");
		SceneManager.Step(2);
	}

	// the player's damage messages
	string[] damage() => player.got.FindAll(m => m.StartsWith("make_damage")).ToArray();

	[Fact]
	public void a_zombie_chases_the_player_and_hurts_it_each_time_the_attack_clip_ends(){

		// a regular zombie
		level();
		zombie_attacking regular = zombie(zombie_attacking.zombie_type.regular);

		// it closes in to 4 and attacks
		chase(regular);
		Assert.InRange(regular.transform.position.z, 3, 4);
		Assert.Equal(new[] { "play_attack_sound" }, sound.got);

		// each attack clip that ends hurts the player by 5
		attack_clip(regular);
		Assert.Equal(new[] { "make_damage 5" }, damage());
		attack_clip(regular);
		Assert.Equal(new[] { "make_damage 5", "make_damage 5" }, damage());

	}

	[Fact]
	public void damage_goes_by_type_and_acid_adds_particles_then_waits(){

		// strong 10, fat 20
		foreach ((zombie_attacking.zombie_type type, string hurt) in new[] { (zombie_attacking.zombie_type.strong, "make_damage 10"), (zombie_attacking.zombie_type.fat, "make_damage 20") }) {
			level();
			zombie_attacking typed = zombie(type);
			chase(typed);
			attack_clip(typed);
			Assert.Equal(new[] { hurt }, damage());
			SceneManager.Clear();
		}

		// acid attacks from 6, adds 10 and particles that know their maker
		level();
		zombie_attacking spitter = zombie(zombie_attacking.zombie_type.regular, true);
		chase(spitter);
		Assert.InRange(spitter.transform.position.z, 5, 6);
		attack_clip(spitter);
		Assert.Equal(new[] { "make_damage 10", "make_damage 5" }, damage());
		Assert.Equal(new[] { "method_making_me zombie" }, GameObject.FindGameObjectWithTag("acid").GetComponent<probe>().got);

		// then it waits for can_throw_acid
		attack_clip(spitter);
		Assert.Equal(2, damage().Length);

	}

	[Fact]
	public void a_hit_pauses_the_chase_and_movement_can_be_stopped_and_started(){

		// a chasing zombie
		level();
		zombie_attacking hit = zombie(zombie_attacking.zombie_type.regular);
		SceneManager.Step(10);

		// hit while chasing: it stands until the hit state ends
		hit.play_hit_2();
		Assert.True(hit.anim_controller.GetBool("hit_walk"));
		hit.anim_controller.Play("hit");
		float stood = hit.transform.position.z;
		SceneManager.Step(10);
		Assert.Equal(stood, hit.transform.position.z);
		hit.anim_controller.Play("walk");
		SceneManager.Step(10);
		Assert.False(hit.anim_controller.GetBool("hit_walk"));
		Assert.True(hit.transform.position.z < stood);

		// stop_movement and stop_every_thing hold it, start_movement lets it go
		foreach (System.Action stop in new System.Action[] { hit.stop_movement, hit.stop_every_thing }) {
			stop();
			stood = hit.transform.position.z;
			SceneManager.Step(10);
			Assert.Equal(stood, hit.transform.position.z);
			hit.start_movement();
			SceneManager.Step(10);
			Assert.True(hit.transform.position.z < stood);
		}

		// hit while attacking: the hit state ends back into the attack
		chase(hit);
		hit.anim_controller.Play("attacking");
		SceneManager.Step(2);
		hit.play_hit_2();
		Assert.True(hit.anim_controller.GetBool("hit_firing"));
		hit.anim_controller.Play("hit");
		SceneManager.Step(2);
		hit.anim_controller.Play("attacking");
		SceneManager.Step(2);
		Assert.False(hit.anim_controller.GetBool("hit_firing"));

		// and the attack that ends after it hurts the player
		attack_clip(hit);
		Assert.Equal(new[] { "make_damage 5" }, damage());

	}

	[Fact]
	public void freeze_slows_a_zombie_until_restored_and_the_golden_bullet_stops_it(){

		// a chasing zombie, frozen
		level();
		zombie_attacking frozen = zombie(zombie_attacking.zombie_type.regular);
		SceneManager.Step(1);
		store_item_controller.is_freez = true;
		SceneManager.Step(1);
		Assert.Equal((0.2f, 0.2f), (frozen.anim_controller.speed, frozen.GetComponent<NavMeshAgent>().speed));

		// the walk ends on the variant that keeps the speed (walk_3 by this seed), still frozen
		Random.InitState(5);
		frozen.anim_controller.Play("idle");
		SceneManager.Step(1);
		Assert.True(frozen.anim_controller.GetBool("walk_3"));
		Assert.Equal(0.2f, frozen.GetComponent<NavMeshAgent>().speed);

		// restored
		frozen.return_default_speed();
		Assert.Equal((1f, 3.5f), (frozen.anim_controller.speed, frozen.GetComponent<NavMeshAgent>().speed));
		Assert.False(store_item_controller.is_freez);

		// the golden bullet: no attack even beside the player
		golden_effect_controller.is_golden_bullet = true;
		frozen.transform.position = new Vector3(0, 0, 1);
		SceneManager.Step(20);
		Assert.False(frozen.anim_controller.GetBool("attack"));

	}

	[Fact]
	public void an_acid_zombie_faces_the_player_and_throws_acid_every_two_seconds_unless_golden(){

		// an acid zombie 10 units from the player, its acid thrown from a spawn point
		level();
		GameObject body = prefab("acid_zombie");
		body.transform.position = new Vector3(0, 0, 10);
		zombie_acid spitter = body.AddComponent<zombie_acid>();
		spitter.anim_controller = body.AddComponent<Animator>();
		spitter.acid_particles = acid();
		spitter.pos_to_spawn_acid = make("acid_spawn", "Untagged", 0, 2, 10).transform;

		// the golden bullet holds it
		golden_effect_controller.is_golden_bullet = true;
		body.SetActive(true);
		SceneManager.Step(150);
		Assert.Empty(player.got);

		// then it faces the player and throws every 2 s
		golden_effect_controller.is_golden_bullet = false;
		SceneManager.Step(1);
		Assert.Equal(180, body.transform.localEulerAngles.y, 1);
		SceneManager.Step(104);
		Assert.Equal(new[] { "make_damage 5" }, player.got);
		GameObject thrown = GameObject.FindGameObjectWithTag("acid");
		Assert.Equal(new Vector3(0, 2, 10), thrown.transform.position);
		Assert.Equal(new[] { "method_making_me acid_zombie" }, thrown.GetComponent<probe>().got);
		SceneManager.Step(100);
		Assert.Equal(new[] { "make_damage 5", "make_damage 5" }, player.got);

		// a hit plays until make_hit_false ends it
		spitter.play_hit_2();
		Assert.True(spitter.anim_controller.GetBool("gethit"));
		spitter.make_hit_false();
		Assert.False(spitter.anim_controller.GetBool("gethit"));

	}

}

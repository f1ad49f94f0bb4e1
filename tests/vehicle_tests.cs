using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

// enemy weapons, humvees and helis
public class vehicle_tests : scene_test {

	// a weapon at a place with a bullet prefab of that speed
	static enemy_weapon_controller weapon(float z, float min_distance, float bullet_speed){

		// the weapon and its muzzle
		enemy_weapon_controller made = make("weapon", "Untagged", 0, 0, z).AddComponent<enemy_weapon_controller>();
		made.min_distance = min_distance;
		made.bullet_pos = new[] { made.transform };

		// the bullet prefab
		made.bullet_prefab = prefab("bullet");
		made.bullet_prefab.AddComponent<enemy_bullet_mover>().speed = bullet_speed;
		return made;

	}

	// the bullets and rockets in the scene, in the order fired
	static enemy_bullet_mover[] bullets(){
		return (enemy_bullet_mover[])Object.FindObjectsOfType(typeof(enemy_bullet_mover));
	}

	[Fact]
	public void a_weapon_in_range_faces_the_player_and_its_bullets_fly_to_the_target(){

		// the player 5 units from a weapon with a range of 10
		level();
		enemy_weapon_controller gun = weapon(5, 10, 60);

		// range checked on the fifth frame, the first bullet on the sixth
		SceneManager.Step(5);
		Assert.Empty(bullets());
		SceneManager.Step(1);
		enemy_bullet_mover first = Assert.Single(bullets());

		// aimed at the player, +0..3 on x and y
		Assert.InRange(first.target.x, 0, 3);
		Assert.InRange(first.target.y, 0, 3);
		Assert.Equal(0, first.target.z);
		Assert.Equal(180, gun.transform.localEulerAngles.y, 1);

		// the bullet reaches its target and goes
		SceneManager.Step(10);
		Assert.True(first == null);
		Assert.Equal(first.target, first.transform.position);

	}

	[Fact]
	public void a_weapon_fires_only_in_gameplay_when_in_range_or_started_and_re_aims_on_request(){

		// the player 50 units from a weapon with a range of 10
		level();
		enemy_weapon_controller far = weapon(50, 10, 0);
		SceneManager.Step(20);
		Assert.Empty(bullets());

		// started while paused: still nothing
		gui.Mode = GameMode.PAUSE;
		far.start_firing();
		SceneManager.Step(20);
		Assert.Empty(bullets());

		// in gameplay it fires, one a fire_rate
		gui.Mode = GameMode.GAMEPLAY;
		SceneManager.Step(50);
		Assert.InRange(bullets().Length, 13, 25);

		// the player moves; new shots aim where it was until get_player_pos
		player.transform.position = new Vector3(100, 0, 0);
		SceneManager.Step(10);
		Assert.All(bullets(), bullet => Assert.InRange(bullet.target.x, 0, 3));
		far.get_player_pos();
		int fired = bullets().Length;
		SceneManager.Step(10);
		Assert.All(bullets().Skip(fired), bullet => Assert.InRange(bullet.target.x, 100, 103));

	}

	[Fact]
	public void a_rocket_weapon_fires_bursts_of_fifty_bullets_or_single_rockets_three_seconds_apart(){

		// a started rocket weapon
		level();
		enemy_weapon_controller rocket_weapon = weapon(50, 10, 0);
		rocket_weapon.has_rocket = true;
		rocket_weapon.rocket_prefab = prefab("rocket");
		rocket_weapon.rocket_prefab.AddComponent<enemy_bullet_mover>().speed = 0;
		rocket_weapon.start_firing();

		// 40 seconds of shots, each with its type and time
		List<(string name, float time)> shots = new List<(string name, float time)>();
		for (int frame = 0; frame < 2000; frame++) {
			SceneManager.Step(1);
			shots.AddRange(bullets().Skip(shots.Count).Select(shot => (shot.name, Time.time)));
		}
		Assert.Contains(shots, shot => shot.name == "rocket");

		// every finished run of bullets is a whole number of bursts of 50
		List<int> runs = new List<int> { 0 };
		foreach ((string name, float time) shot in shots) {
			if (shot.name == "bullet") runs[runs.Count - 1]++;
			else if (runs[runs.Count - 1] > 0) runs.Add(0);
		}
		Assert.Contains(runs, run => run >= 50);
		Assert.All(runs.Take(runs.Count - 1), run => Assert.Equal(0, run % 50));

		// each rocket comes over 3 s after the shot before it
		for (int i = 1; i < shots.Count; i++) {
			if (shots[i].name == "rocket") Assert.True(shots[i].time - shots[i - 1].time > 2.99f);
		}

		// the heavy-fire sound only on the first bullet
		Assert.Equal(1, camera.count("play_under_heavy_fire"));

	}

	// spawn and end points, and a humvee with a weapon receiver
	humvee_controller humvee(int spawn_id){

		// the points, once for the scene
		if (GameObject.FindGameObjectWithTag("humvee_end_pos") == null) {
			make("spawn", "humvee_spawn_pos").AddComponent<class_of_trans>().trasn = new[] { make("spawn_0", "Untagged", 0, 0, 60).transform };
			make("end", "humvee_end_pos").AddComponent<class_of_trans>().trasn = new[] { make("end_0", "Untagged", -30).transform, make("end_1", "Untagged", 30).transform };
		}

		// the humvee on its agent, with its spawn id, weapon, wreck and explosion
		GameObject body = make("humvee", "Untagged", 0, 0, 60);
		body.AddComponent<NavMeshAgent>();
		humvee_controller made = body.AddComponent<humvee_controller>();
		made.set_spawn_id(spawn_id);
		made.weapon = listen("weapon").gameObject;
		made.destroyed_car = prefab("wreck");
		made.destroyed_car.tag = "wreck";
		made.air_strike_explosion = prefab("air_strike");
		made.air_strike_explosion.tag = "air_strike";
		return made;

	}

	// distance of a humvee to an end point
	static float to_end(humvee_controller car, int end){
		return Vector3.Distance(car.transform.position, new Vector3(end == 0 ? -30 : 30, 0, 0));
	}

	[Fact]
	public void a_humvee_drives_to_its_end_point_stops_and_starts_its_weapon(){

		// a humvee with spawn id 1
		level();
		humvee_controller car = humvee(1);
		SceneManager.Step(1);
		Assert.InRange(car.GetComponent<NavMeshAgent>().speed, 7, 9);

		// parked within its stopping distance of end point 1, weapon started once
		SceneManager.Step(600);
		Assert.InRange(to_end(car, 1), 4, 14);
		Assert.Equal(new[] { "start_firing" }, car.weapon.GetComponent<probe>().got);

		// and it stays there
		Vector3 parked = car.transform.position;
		SceneManager.Step(50);
		Assert.Equal(parked, car.transform.position);

	}

	[Fact]
	public void a_humvee_without_a_valid_spawn_id_takes_a_random_end_point(){

		// no id, an id out of range, and id 0
		level();
		humvee_controller[] cars = { humvee(-1), humvee(5), humvee(0), humvee(-1), humvee(-1), humvee(-1) };
		SceneManager.Step(600);

		// id 0 goes to end 0; the others to either, both taken
		Assert.InRange(to_end(cars[2], 0), 4, 14);
		Assert.All(cars, car => Assert.True(to_end(car, 0) <= 14 || to_end(car, 1) <= 14));
		Assert.Contains(cars, car => to_end(car, 1) <= 14);
		Assert.Contains(cars.Where((car, i) => i != 2), car => to_end(car, 0) <= 14);

	}

	[Fact]
	public void a_humvee_is_destroyed_below_zero_health_or_by_explode_and_counted_once(){

		// two turned humvees
		level();
		humvee_controller damaged = humvee(0), exploded = humvee(1);
		damaged.transform.localEulerAngles = new Vector3(0, 45, 0);
		SceneManager.Step(1);

		// exactly 100 damage leaves it at 0 health
		damaged.damage(100);
		Assert.Equal(0, GameManager.humvee_destroyed);
		Assert.Null(GameObject.FindGameObjectWithTag("wreck"));

		// one more: counted, a wreck in its place and turn, an air strike, removed
		Vector3 place = damaged.transform.position;
		damaged.damage(1);
		damaged.explode();
		SceneManager.Step(1);
		Assert.Equal(1, GameManager.humvee_destroyed);
		GameObject wreck = GameObject.FindGameObjectWithTag("wreck");
		Assert.Equal((place, new Vector3(0, 45, 0)), (wreck.transform.position, wreck.transform.localEulerAngles));
		Assert.Equal(place, GameObject.FindGameObjectWithTag("air_strike").transform.position);
		Assert.True(damaged == null);

		// explode: counted once, a wreck, no air strike, removed
		exploded.explode();
		exploded.damage(200);
		SceneManager.Step(1);
		Assert.Equal(2, GameManager.humvee_destroyed);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("wreck").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("air_strike"));
		Assert.True(exploded == null);

	}

	// a heli with its Destructible under a spawner; riders: one listening, one already gone
	static GameObject heli(out GameObject[] riders){

		// the riders
		riders = new[] { listen("enemy_soldier").gameObject, make("gone") };
		Object.Destroy(riders[1]);

		// the heli under its spawner
		GameObject body = make("heli", "enemy_heli");
		body.transform.parent = make("heli_spawner").transform;
		body.AddComponent<DestroyIt.Destructible>().hit_points = 700;
		return body;

	}

	[Fact]
	public void a_heli_is_destroyed_once_below_zero_health_and_its_riders_take_the_blow(){

		// a heli with its riders
		level();
		heli_controller heli_script = heli(out GameObject[] riders).AddComponent<heli_controller>();
		heli_script.enemy_in_tower = riders;
		probe rider = riders[0].GetComponent<probe>();
		GameObject spawner = heli_script.transform.parent.gameObject;
		SceneManager.Step(1);

		// 500 of 999: nothing yet
		heli_script.damage_is(500);
		Assert.Equal(0, GameManager.heli_destroyed);
		Assert.Empty(rider.got);

		// 600 more: counted once, riders and Destructible hit, sound, untagged, spawner removed
		heli_script.damage_is(600);
		heli_script.damage_is(600);
		Assert.Equal(1, GameManager.heli_destroyed);
		Assert.Equal(new[] { "damage_is 600" }, rider.got);
		Assert.Equal(100, heli_script.GetComponent<DestroyIt.Destructible>().hit_points);
		Assert.Equal(new[] { "building_blast_sound" }, sound.got);
		Assert.Equal("Untagged", heli_script.tag);
		SceneManager.Step(1);
		Assert.True(spawner == null && heli_script == null);

	}

	[Fact]
	public void a_heli_1_starts_its_weapon_and_completes_the_tutorial_step_when_destroyed_at_it(){

		// a tutorial, two helis with weapons and wandering points
		level();
		probe tutorial = listen("tutorial");
		heli_controller_1[] helis = { heli(out GameObject[] riders).AddComponent<heli_controller_1>(), heli(out riders).AddComponent<heli_controller_1>() };
		foreach (heli_controller_1 each in helis) {
			each.weapon = listen("weapon").gameObject;
			each.wandering_points_to_destroy = make("wandering_points");
		}
		SceneManager.Step(1);
		Assert.All(helis, each => Assert.Equal(new[] { "start_firing" }, each.weapon.GetComponent<probe>().got));

		// destroyed outside the tutorial step: no completion
		PlayerPrefs.SetInt("tut", 4);
		helis[0].damage_is(1000);
		SceneManager.Step(1);
		Assert.Empty(tutorial.got);

		// at step 5: counted, wandering points removed, the tutorial told
		GameObject points = helis[1].wandering_points_to_destroy;
		PlayerPrefs.SetInt("tut", 5);
		helis[1].damage_is(1000);
		SceneManager.Step(1);
		Assert.Equal(2, GameManager.heli_destroyed);
		Assert.True(points == null && helis[1] == null);
		Assert.Equal(new[] { "complete_tut" }, tutorial.got);

	}

}

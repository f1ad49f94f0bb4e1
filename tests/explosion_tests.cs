using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// barrels and buildings, grenades, debris
public class explosion_tests : scene_test {

	[Fact]
	public void debris_is_pushed_along_its_right_and_frozen_about_four_seconds_after_start(){

		// a piece of debris
		GameObject debris = make("debris");
		Rigidbody body = debris.AddComponent<Rigidbody>();
		debris.AddComponent<force_to_rigidbody>();

		// still free at 3.9 s, pushed along +x only
		SceneManager.Step(195);
		Assert.False(body.isKinematic);
		Assert.True(debris.transform.position.x > 1f);
		Assert.Equal(0f, debris.transform.position.z);

		// frozen by 4.1 s, and it stays put
		SceneManager.Step(10);
		Assert.True(body.isKinematic);
		Vector3 frozen_at = debris.transform.position;
		SceneManager.Step(10);
		Assert.Equal(frozen_at, debris.transform.position);

	}

	// soldiers 3 and 10 units from the origin and the music, with a barrel or building there
	on_barrel_explode blast(bool is_building, out probe near, out probe far, out probe music){

		// the level's objects and the listeners
		level();
		near = listen("enemy_soldier", 3);
		far = listen("enemy_soldier", 10);
		music = listen("ingame_music");

		// the barrel or building, turned, with its two debris prefabs
		on_barrel_explode made = make(is_building ? "building" : "barrel").AddComponent<on_barrel_explode>();
		made.is_building = is_building;
		made.transform.localEulerAngles = new Vector3(0, 30, 0);
		made.destroy_prefab = new[] { prefab("debris"), prefab("smoke") };
		made.destroy_prefab[0].tag = "debris";
		return made;

	}

	[Fact]
	public void a_barrel_blows_on_the_first_hit_and_a_frame_later_strikes_the_soldiers_near_it(){

		// a barrel, hit once: debris pointing up
		on_barrel_explode barrel = blast(false, out probe near, out probe far, out probe music);
		barrel.explode_barrel();
		Assert.Equal(Quaternion.Euler(-90, 0, 0), GameObject.FindGameObjectWithTag("debris").transform.rotation);
		Assert.Empty(near.got);

		// a frame later: the near soldier dies, all shoot back, sound and music, barrel gone
		SceneManager.Step(1);
		Assert.Equal(new[] { "die_with_barrel_explosion", "start_shooting" }, near.got);
		Assert.Equal(new[] { "start_shooting" }, far.got);
		Assert.Equal(new[] { "barrel_shot_sound" }, sound.got);
		Assert.Equal(new[] { "change_music 2" }, music.got);
		Assert.True(barrel == null);

	}

	[Fact]
	public void a_building_blows_on_the_fifteenth_hit_or_at_once_by_rocket(){

		// fourteen hits leave a building standing
		on_barrel_explode building = blast(true, out probe near, out probe far, out probe music);
		for (int hit = 0; hit < 14; hit++) building.explode_barrel();
		SceneManager.Step(1);
		Assert.Null(GameObject.FindGameObjectWithTag("debris"));
		Assert.Empty(near.got);

		// the fifteenth: debris in its turn, the building's deaths and sound
		building.explode_barrel();
		Assert.Equal(new Vector3(0, 30, 0), GameObject.FindGameObjectWithTag("debris").transform.localEulerAngles);
		SceneManager.Step(1);
		Assert.Equal(new[] { "die_with_building", "start_shooting" }, near.got);
		Assert.Equal(new[] { "building_blast_sound" }, sound.got);
		Assert.True(building == null);

		// a rocket blows another building at once
		SceneManager.Clear();
		building = blast(true, out near, out far, out music);
		building.explode_barrel_rocket();
		SceneManager.Step(1);
		Assert.Equal(new[] { "die_with_building", "start_shooting" }, near.got);
		Assert.True(building == null);

	}

	// a throw from the origin: a player grenade aimed at gernade_pos, or a boss throw at a target
	static zombie_boss_throw throw_at(float target_x, bool is_player_gernade){

		// the thrown object with its explosion prefab
		zombie_boss_throw made = make("throw").AddComponent<zombie_boss_throw>();
		made.is_player_gernade = is_player_gernade;
		made.target = new Vector3(target_x, 0, 0);
		made.explosion = prefab("explosion");
		made.explosion.tag = "explosion";
		return made;

	}

	[Fact]
	public void a_player_grenade_arcs_to_its_mark_and_hits_enemies_by_distance(){

		// the mark at 10, soldiers 3, 10 and 20 from it, the store items
		level();
		make("gernade_pos", "gernade_pos", 10);
		probe[] soldiers = { listen("enemy_soldier", 13), listen("enemy_soldier", 20), listen("enemy_soldier", 30) };
		probe store = listen("store_item_controller");

		// mid-way it is 2 units above the line
		zombie_boss_throw grenade = throw_at(0, true);
		SceneManager.Step(50);
		Assert.Equal(5, grenade.transform.position.x, 1);
		Assert.Equal(2, grenade.transform.position.y, 1);

		// on arrival: killed within 7, damaged to 15, store items told, explosion, removed
		SceneManager.Step(55);
		Assert.Equal(new[] { "die_with_air_strike" }, soldiers[0].got);
		Assert.Equal(new[] { "damage_is 50" }, soldiers[1].got);
		Assert.Empty(soldiers[2].got);
		Assert.Equal(new[] { "make_active" }, store.got);
		Assert.Equal(10, GameObject.FindGameObjectWithTag("explosion").transform.position.x, 1);
		Assert.True(grenade == null);

	}

	[Fact]
	public void a_boss_throw_flies_on_through_a_hit_and_explodes_on_arrival_hurting_the_player_by_distance(){

		// boss throws landing 3, 10 and 20 from the player, the first hitting something on the way
		level();
		zombie_boss_throw[] throws = { throw_at(3, false), throw_at(10, false), throw_at(20, false) };
		foreach (zombie_boss_throw each in throws) each.gameObject.AddComponent<probe>();
		SceneManager.Step(10);
		throws[0].gameObject.SendMessage("OnCollisionEnter", new Collision());
		SceneManager.Step(91);

		// each blows itself up; the player takes 20 within 7, 10 within 15
		Assert.All(throws, each => Assert.Equal(new[] { "explode_barrel" }, each.GetComponent<probe>().got));
		Assert.Equal(new[] { "make_damage 20", "make_damage 10" }, player.got);

		// a player grenade that hits something stops and explodes 2 s later
		make("gernade_pos", "gernade_pos", 10);
		zombie_boss_throw grenade = throw_at(0, true);
		SceneManager.Step(10);
		grenade.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Vector3 stopped = grenade.transform.position;
		SceneManager.Step(95);
		Assert.Equal(stopped, grenade.transform.position);
		Assert.Null(GameObject.FindGameObjectWithTag("explosion"));
		SceneManager.Step(10);
		Assert.True(grenade == null);
		Assert.Equal(stopped, GameObject.FindGameObjectWithTag("explosion").transform.position);

	}

}

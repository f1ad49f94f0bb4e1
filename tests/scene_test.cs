using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the tests share the engine's static state: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with PlayerPrefs, time and the scripts' static values at
/// rest, and builds its objects as a scene would.
/// </summary>
public class scene_test {

	// receivers on the camera, the player and the sound object
	protected probe camera, player, sound;

	// the level's GUI
	protected InGameGUI gui;

	public scene_test(){

		// empty scene, prefs and time
		SceneManager.Clear();

		// the same random numbers each run
		Random.InitState(1);

		// the scripts' statics at rest
		GameManager.level_no = GameManager.heli_destroyed = GameManager.humvee_destroyed = 0;
		GameManager1.make_weapon_selection = GameManager1.isMusicMute = GameManager1.isSoundMute = false;
		golden_effect_controller.is_golden_bullet = store_item_controller.is_freez = false;

	}

	// a new active object with a tag, at a place
	protected static GameObject make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0){

		// the object
		GameObject made = new GameObject(name);

		// tagged and placed
		made.tag = tag;
		made.transform.position = new Vector3(x, y, z);
		return made;

	}

	// a new object with a receiver of the larger game's messages
	protected static probe listen(string tag, float x = 0, float z = 0){
		return make(tag, tag, x, 0, z).AddComponent<probe>();
	}

	// an inactive object, the prefab of what the scripts instantiate
	protected static GameObject prefab(string name){

		// built then hidden from the scene
		GameObject made = make(name);
		made.SetActive(false);
		return made;

	}

	// the level's common objects: camera, player, GUI, sound, env and dest_wand
	protected void level(float player_x = 0, float player_z = 0){

		// main camera with its receiver
		camera = listen("MainCamera");
		camera.gameObject.AddComponent<Camera>();

		// player and sound receivers
		player = listen("Player", player_x, player_z);
		sound = listen("interactive_sound");

		// GUI in gameplay
		gui = make("gui", "ingamegui").AddComponent<InGameGUI>();

		// the zombies' lookups
		make("env", "env").AddComponent<array_start_pos>();
		make("dest_wand", "dest_wand").AddComponent<position_distributor>();

	}

}

/// <summary>
/// Stands for the parts of the larger game that the scripts message: records what arrives.
/// </summary>
public class probe : MonoBehaviour {

	// the messages in order, with their values
	public List<string> got = new List<string>();

	// how many of that message arrived
	public int count(string message) => got.FindAll(m => m == message).Count;

	// camera and menu
	void Click() => got.Add("Click");
	void play_under_heavy_fire() => got.Add("play_under_heavy_fire");
	void buy_remove_ads() => got.Add("buy_remove_ads");

	// weapons, tutorial, store items
	void start_firing() => got.Add("start_firing");
	void complete_tut() => got.Add("complete_tut");
	void make_active() => got.Add("make_active");
	void explode_barrel() => got.Add("explode_barrel");

	// sounds and music
	void building_blast_sound() => got.Add("building_blast_sound");
	void barrel_shot_sound() => got.Add("barrel_shot_sound");
	void play_attack_sound() => got.Add("play_attack_sound");
	void play_walk_sound() => got.Add("play_walk_sound");
	void change_music(int track) => got.Add("change_music " + track);

	// soldiers
	void die_with_barrel_explosion() => got.Add("die_with_barrel_explosion");
	void die_with_building() => got.Add("die_with_building");
	void die_with_air_strike() => got.Add("die_with_air_strike");
	void start_shooting() => got.Add("start_shooting");
	void damage_is(int amount) => got.Add("damage_is " + amount);

	// player and acid particles
	void make_damage(int amount) => got.Add("make_damage " + amount);
	void method_making_me(GameObject maker) => got.Add("method_making_me " + maker.name);

}

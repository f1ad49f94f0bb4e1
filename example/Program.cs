// Plays the engine's part: builds the main menu and one level in code, as their scenes would,
// presses a few buttons, runs frames and prints what the scripts did.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

// a new object with a tag at a place
GameObject make(string name, string tag, Vector3 position){
	GameObject made = new GameObject(name);
	made.tag = tag;
	made.transform.position = position;
	return made;
}

// the main menu scene: camera, links, the menu and its panels
make("Main Camera", "MainCamera", Vector3.zero).AddComponent<Camera>();
make("links", "Untagged", Vector3.zero).AddComponent<links>();
main_menu_1 menu = make("menu", "Untagged", Vector3.zero).AddComponent<main_menu_1>();
menu.banner_panel = make("banner", "Untagged", Vector3.zero);
menu.main_menu_panel = make("main_menu_panel", "Untagged", Vector3.zero);
menu.level_selection_panel = make("level_selection_panel", "Untagged", Vector3.zero);
menu.Weapon_Selection = make("Weapon_Selection", "Untagged", Vector3.zero);
menu.anim = new GameObject[0];

// start, then play, level 3 and music off
SceneManager.Step(1);
menu.play_btn_presssed();
menu.level_btn_pressed(3);
menu.music_clicked_off(menu.main_menu_panel);
Console.WriteLine("level chosen: " + GameManager.level_no + ", coins: " + PlayerPrefs.GetInt("total_coins") + ", music muted: " + PlayerPrefs.GetString("Music"));

// the level scene: camera, player, GUI, sound, env and dest_wand
SceneManager.Clear();
make("Main Camera", "MainCamera", Vector3.zero).AddComponent<Camera>();
make("player", "Player", Vector3.zero);
make("gui", "ingamegui", Vector3.zero).AddComponent<InGameGUI>();
make("sound", "interactive_sound", Vector3.zero);
make("env", "env", Vector3.zero).AddComponent<array_start_pos>();
make("dest_wand", "dest_wand", Vector3.zero).AddComponent<position_distributor>();

// humvee spawn point and two end points
make("spawn", "humvee_spawn_pos", Vector3.zero).AddComponent<class_of_trans>().trasn = new[] { make("spawn_0", "Untagged", new Vector3(0, 0, 60)).transform };
make("end", "humvee_end_pos", Vector3.zero).AddComponent<class_of_trans>().trasn = new[] { make("end_0", "Untagged", new Vector3(0, 0, 20)).transform, make("end_1", "Untagged", new Vector3(10, 0, 20)).transform };

// a bullet prefab, and a humvee with its weapon and wreck
GameObject bullet = make("bullet", "Untagged", Vector3.zero);
bullet.AddComponent<enemy_bullet_mover>();
bullet.SetActive(false);
GameObject wreck = make("wreck", "Untagged", Vector3.zero);
wreck.SetActive(false);
GameObject humvee = make("humvee", "Untagged", new Vector3(0, 0, 60));
humvee.AddComponent<NavMeshAgent>();
humvee_controller humvee_script = humvee.AddComponent<humvee_controller>();
humvee_script.destroyed_car = wreck;
humvee_script.weapon = make("weapon", "Untagged", new Vector3(0, 2, 60));
humvee_script.weapon.transform.parent = humvee.transform;
enemy_weapon_controller weapon = humvee_script.weapon.AddComponent<enemy_weapon_controller>();
weapon.bullet_prefab = bullet;
weapon.bullet_pos = new[] { humvee_script.weapon.transform };

// a chasing zombie on its agent, its animator in the walk state
GameObject zombie = make("zombie", "Untagged", new Vector3(0, 0, -15));
zombie.AddComponent<NavMeshAgent>();
Animator zombie_animator = zombie.AddComponent<Animator>();
zombie_animator.Play("walk");
zombie_attacking zombie_script = zombie.AddComponent<zombie_attacking>();
zombie_script.anim_controller = zombie_animator;
zombie_script.animtor_obj = zombie;

// a heli with its Destructible under a spawner
GameObject heli = make("heli", "Untagged", new Vector3(0, 30, 40));
heli.transform.parent = make("heli_spawner", "Untagged", Vector3.zero).transform;
heli.AddComponent<DestroyIt.Destructible>().hit_points = 500;
heli_controller heli_script = heli.AddComponent<heli_controller>();

// frames: count the bullets and play the zombie's attack clip as the animation asset would
HashSet<UnityEngine.Object> bullets = new HashSet<UnityEngine.Object>();
int attack_frames = 0;
for (int frame = 0; frame < 400; frame++) {
	SceneManager.Step(1);
	bullets.UnionWith(UnityEngine.Object.FindObjectsOfType(typeof(enemy_bullet_mover)));
	if (zombie_animator.GetBool("attack")) {
		attack_frames++;
		zombie_animator.Play(attack_frames % 20 < 10 ? "attacking" : "idle");
	}
}
Console.WriteLine("humvee stopped at " + humvee.transform.position + ", bullets flown: " + bullets.Count);
Console.WriteLine("zombie attacking at " + zombie.transform.position + ": " + zombie_animator.GetBool("attack"));

// damage the heli and the humvee until they go
heli_script.damage_is(1000);
humvee_script.damage(150);
SceneManager.Step(1);
Console.WriteLine("helis destroyed: " + GameManager.heli_destroyed + " (heli gone: " + (heli == null) + "), humvees destroyed: " + GameManager.humvee_destroyed + " (humvee gone: " + (humvee == null) + ")");

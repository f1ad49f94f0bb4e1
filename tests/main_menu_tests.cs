using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// jobs 1 to 5: the main menu, its links and counts
public class main_menu_tests : scene_test {

	// the menu as its scene builds it: camera, panels and the menu script
	main_menu_1 menu(){

		// camera that hears the clicks
		camera = listen("MainCamera");
		camera.gameObject.AddComponent<Camera>();

		// the menu and its panels
		main_menu_1 made = make("menu").AddComponent<main_menu_1>();
		made.banner_panel = make("banner");
		made.main_menu_panel = make("main_menu_panel");
		made.level_selection_panel = prefab("level_selection_panel");
		made.setting_menu_panel = prefab("setting_menu_panel");
		made.Weapon_Selection = prefab("Weapon_Selection");
		made.rate_us_panel = prefab("rate_us_panel");
		made.store_penel_play = prefab("store_penel_play");
		made.nec_panel = make("nec_panel");
		made.want_to_rate = make("want_to_rate");
		made.anim = new GameObject[] { make("anim") };
		return made;

	}

	[Fact]
	public void first_start_writes_defaults_and_a_second_start_keeps_saved_values(){

		// a count display and the menu
		GameObject coins = make("coins");
		coins.AddComponent<Text>();
		coins.AddComponent<show_values>().key = "total_coins";
		menu();
		SceneManager.Step(1);

		// first-launch values
		Assert.Equal(new[] { 10, 1, 1, 0, 1, 1, 0, 1, 0, 1, 1 }, new[] { "total_coins", "air_strike_count", "medic_pack_count", "shield_count", "rocket_count", "freez_count", "rate_us_pressed", "current_rank", "rank_value", "levels_unlocked", "yes_no_rate_us" }.Select(PlayerPrefs.GetInt));
		Assert.True(PlayerPrefs.HasKey("shield_count") && PlayerPrefs.HasKey("rank_value"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("percentage"));
		Assert.Equal("yes", PlayerPrefs.GetString("like_game"));
		Assert.Equal("10", coins.GetComponent<Text>().text);

		// saved progress, then the menu starts again
		PlayerPrefs.SetInt("total_coins", 50);
		PlayerPrefs.SetInt("current_rank", 3);
		PlayerPrefs.SetFloat("percentage", 0.5f);
		PlayerPrefs.SetInt("levels_unlocked", 7);
		PlayerPrefs.SetInt("yes_no_rate_us", 0);
		menu();
		SceneManager.Step(1);

		// nothing saved is overwritten
		Assert.Equal(new[] { 50, 3, 7, 0 }, new[] { "total_coins", "current_rank", "levels_unlocked", "yes_no_rate_us" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("percentage"));
		Assert.Equal("50", coins.GetComponent<Text>().text);

	}

}

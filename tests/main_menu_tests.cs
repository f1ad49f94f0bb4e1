using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the main menu, its links and counts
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

	[Fact]
	public void start_opens_the_level_selection_once_when_asked(){

		// the weapon selection asked for, then the menu starts
		GameManager1.make_weapon_selection = true;
		main_menu_1 started = menu();
		SceneManager.Step(1);

		// level selection open, the request used up
		Assert.True(started.level_selection_panel.activeSelf);
		Assert.False(started.main_menu_panel.activeSelf);
		Assert.False(GameManager1.make_weapon_selection);

	}

	[Fact]
	public void buttons_move_between_panels_and_the_rate_us_answer_is_saved(){

		// a started menu
		main_menu_1 buttons = menu();
		SceneManager.Step(1);

		// play and back, settings and back
		buttons.play_btn_presssed();
		Assert.True(buttons.level_selection_panel.activeSelf && !buttons.main_menu_panel.activeSelf && !buttons.anim[0].activeSelf);
		buttons.back_of_level_selection_pressed();
		Assert.True(buttons.main_menu_panel.activeSelf && !buttons.level_selection_panel.activeSelf);
		buttons.setting_btn_pressed();
		Assert.True(buttons.setting_menu_panel.activeSelf && !buttons.main_menu_panel.activeSelf);
		buttons.back_of_setting_pressed();
		Assert.True(buttons.main_menu_panel.activeSelf && !buttons.setting_menu_panel.activeSelf);

		// level 3 opens the weapon selection
		buttons.level_btn_pressed(3);
		Assert.Equal(3, GameManager.level_no);
		Assert.True(buttons.Weapon_Selection.activeSelf && !buttons.level_selection_panel.activeSelf);
		Assert.Equal(5, camera.count("Click"));

		// each of exit, exit_rate and show_pop_up opens the rate-us panel
		foreach (System.Action open in new System.Action[] { buttons.exit, buttons.exit_rate, buttons.show_pop_up }) {
			buttons.rate_us_panel.SetActive(false);
			open();
			Assert.True(buttons.rate_us_panel.activeSelf);
		}

		// store opens, nec closes
		buttons.store_open();
		buttons.nec_close();
		Assert.True(buttons.store_penel_play.activeSelf && !buttons.nec_panel.activeSelf);

		// any answer but 1 or 0 does nothing
		buttons.rate_us_panel.SetActive(false);
		buttons.yes_or_no(2);
		Assert.True(buttons.want_to_rate.activeSelf && !buttons.rate_us_panel.activeSelf);

		// yes: popup and 1 saved
		buttons.yes_or_no(1);
		Assert.True(buttons.rate_us_panel.activeSelf && !buttons.want_to_rate.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("yes_no_rate_us"));
		Assert.False(Application.quit_called);

		// no: 0 saved and quit
		buttons.yes_or_no(0);
		Assert.Equal(0, PlayerPrefs.GetInt("yes_no_rate_us"));
		Assert.True(Application.quit_called);

		// quit
		Application.quit_called = false;
		buttons.quit();
		Assert.True(Application.quit_called);

	}

	[Fact]
	public void music_and_sound_buttons_save_the_mute_state(){

		// a started menu
		main_menu_1 buttons = menu();
		SceneManager.Step(1);

		// off saves "yes" (muted)
		buttons.music_clicked_off(null);
		buttons.sound_clicked_off(null);
		Assert.Equal(("yes", "yes", true, true), (PlayerPrefs.GetString("Music"), PlayerPrefs.GetString("Sound"), GameManager1.isMusicMute, GameManager1.isSoundMute));

		// on saves "no"
		buttons.music_clicked_on(null);
		buttons.sound_clicked_on(null);
		Assert.Equal(("no", "no", false, false), (PlayerPrefs.GetString("Music"), PlayerPrefs.GetString("Sound"), GameManager1.isMusicMute, GameManager1.isSoundMute));

	}

	// a links object for that store, awake
	static void store_links(links.game_for store){

		// built inactive so the store is set before Awake
		GameObject made = prefab("links");
		made.AddComponent<links>().plate_form = store;
		made.SetActive(true);

	}

	[Fact]
	public void links_out_open_the_store_pages_and_remove_ads_finds_a_late_ads_object(){

		// android links, a share object and a started menu
		store_links(links.game_for.android);
		make("share").AddComponent<Share>();
		main_menu_1 buttons = menu();
		SceneManager.Step(1);

		// rate us: saved and opened
		buttons.rate_us_btn_pressed();
		Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.gameone", Application.last_url);

		// the share shares the store link
		Application.last_url = null;
		buttons.share_game();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.gameone", Application.last_url);

		// more games, both buttons, and privacy
		buttons.more_game_pressed();
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", Application.last_url);
		Application.last_url = null;
		buttons.open_more_games1();
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", Application.last_url);
		buttons.privacy();
		Assert.Equal("https://studio.example/", Application.last_url);

		// the ads object appears after Start
		probe ads = listen("ads_obj");
		buttons.remove_adds();
		Assert.Equal(new[] { "buy_remove_ads" }, ads.got);

	}

	[Fact]
	public void links_choose_the_store_and_the_app_store_on_iphone(){

		// android
		store_links(links.game_for.android);
		Assert.Equal(("https://play.google.com/store/apps/details?id=com.example.gameone", "https://play.google.com/store/apps/developer?id=Example+Studio"), (links.rate_us_link, links.more_games_link));

		// amazon keeps the earlier more_games_link1
		store_links(links.game_for.amazon);
		Assert.Equal(("amzn://apps/android?p=com.example.gametwo", "amzn://apps/android?p=com.example.gametwo&showAll=1", "https://play.google.com/store/apps/developer?id=Example+Studio"), (links.rate_us_link, links.more_games_link, links.more_games_link1));

		// iPhone: App Store links whatever the store
		Application.platform = RuntimePlatform.IPhonePlayer;
		store_links(links.game_for.amazon);
		Assert.Equal(("itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID"), (links.rate_us_link, links.more_games_link, links.more_games_link1));

	}

}

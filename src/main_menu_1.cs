/*
 * Drives the main menu. Awake seeds default stored values, and Start reads the mute settings and
 * unlock progress from PlayerPrefs, jumping straight to level selection when
 * GameManager1.make_weapon_selection is set. Button handlers switch between the main, settings,
 * level selection, weapon selection and rate-us panels; most of them send "screen_change" to the
 * banner panel and "Click" to the main camera. The music and sound toggles store "yes" for muted
 * and "no" for unmuted, and copy that state into GameManager1's static flags.
 */
using UnityEngine;


public class main_menu_1 : MonoBehaviour {

	/// <summary>
	/// True means muted, matching the stored "yes" value.
	/// </summary>
	private bool isMusicMute,isSoundMute;
	
	public GameObject banner_panel;
	public GameObject loading_obj;
	public GameObject level_selection_panel ;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject Weapon_Selection;
	public static int mission_no=0;
	public GameObject rate_us_panel;
	public GameObject store_penel_play;
	public GameObject nec_panel;
	private int levels_unlocked =1; 
	private int level_no;
	private GameObject ads_obj;
	public GameObject[] anim;
	private bool once;
	public GameObject want_to_rate;
	public GameObject[] settings_music_btn;
	public GameObject[] settings_sound_btn;
	private Color default_color;
	/// <summary>
	/// Awake runs before Start, so the defaults from set_player_prefs already exist when Start
	/// reads PlayerPrefs.
	/// </summary>
	void Awake(){
		game_data.is_game_end = false;
		set_player_prefs ();
	}
	void Start () {
		banner_panel.SetActive (true);
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		// Only the stored string "yes" counts as muted; any other value leaves music on.
		if(PlayerPrefs.GetString("Music")=="yes"){
			isMusicMute=true;
		}
		else{
			isMusicMute=false;
		}
		if(PlayerPrefs.GetString("Sound")=="yes"){
			isSoundMute=true;
		}
		else{
			isSoundMute=false;
		}
		// The first run stores 1 so that level 1 is playable; level_selection_locking and
		// mission_sel_locking read this key when they are enabled.
		if(!PlayerPrefs.HasKey("levels_unlocked")){
			PlayerPrefs.SetInt("levels_unlocked",1);
		}
		if(!PlayerPrefs.HasKey("yes_no_rate_us")){
			PlayerPrefs.SetInt("yes_no_rate_us",1);
		}
		PlayerPrefs.SetString ("like_game", "yes");
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		// The flag is cleared after use, so the next menu load opens on the main panel again.
		if (GameManager1.make_weapon_selection) {
			GameManager1.make_weapon_selection=false;
			main_menu_panel.SetActive(false);
			level_selection_panel.SetActive(true);
		} else {
		}
		// ads_obj stays null when no object has the "ads_obj" tag; remove_adds repeats the lookup.
		if(GameObject.FindGameObjectWithTag("ads_obj")!=null){
		   ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}
		 Screen.sleepTimeout = SleepTimeout.NeverSleep;

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		// Each show_values in the scene refreshes its display after the defaults have been seeded.
		show_values[] show_values = (show_values[])UnityEngine.Object.FindObjectsOfType (typeof(show_values));

		foreach (show_values val in show_values) {
			val.show ();

		}
		
	}


    public void play_btn_presssed() {
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		main_menu_panel.SetActive (false);
		level_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
		// The objects in anim are hidden whenever the main panel is left.
		if (anim.Length > 0) {
			foreach (GameObject obj1 in anim) {
				obj1.SetActive (false);
			}
		}
    }

    public void setting_btn_pressed() {
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		main_menu_panel.SetActive (false);
		if(read_date.dev_release){
			show_ads();
		}
		setting_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
		if (anim.Length > 0) {
			foreach (GameObject obj1 in anim) {
				obj1.SetActive (false);
			}
		}
    }

	public void exit() {
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		if(read_date.dev_release){
			show_ads();
		}
		rate_us_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	public void rate_us_btn_pressed() {
		// Records that the rating link was opened; set_player_prefs seeds this key to 0 on the
		// first run.
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		Application.OpenURL (links.rate_us_link);
	}

	public void more_game_pressed() {
		Application.OpenURL (links.more_games_link);
	}
	
    /// <summary>
    /// The chosen level leaves this scene through the static GameManager.level_no, and the weapon
    /// selection panel opens next.
    /// </summary>
    public void level_btn_pressed(int level_no_pressed) {
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		level_no =level_no_pressed ;
		GameManager.level_no = level_no;
		level_selection_panel.SetActive (false);
		Weapon_Selection.SetActive (true);
		Camera.main.SendMessage ("Click");
    }

    public void back_of_level_selection_pressed() {
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		level_selection_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		Camera.main.SendMessage("Click");
	}

	/// <summary>
	/// The "on" handlers unmute by storing "no" and clearing the GameManager1 flag, while the "off"
	/// handlers store "yes" and set it.
	/// </summary>
	public void music_clicked_on(GameObject button_clicked) {
		Camera.main.SendMessage ("Click");
		isMusicMute=false;
		PlayerPrefs.SetString("Music", "no");
		GameManager1.isMusicMute = false;
	}

	public void music_clicked_off(GameObject button_clicked) {
		Camera.main.SendMessage ("Click");
		isMusicMute=true;
		PlayerPrefs.SetString("Music", "yes");
		GameManager1.isMusicMute = true;
	}

	public void sound_clicked_on(GameObject sound_btnClicked) {
		Camera.main.SendMessage ("Click");
		isSoundMute=false;
		PlayerPrefs.SetString("Sound", "no");
		GameManager1.isSoundMute = false;
	}

	public void sound_clicked_off(GameObject sound_btnClicked) {
		Camera.main.SendMessage ("Click");
		isSoundMute=true;
		PlayerPrefs.SetString("Sound", "yes");
		GameManager1.isSoundMute = true;
	}

	public void back_of_setting_pressed() {
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		setting_menu_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	public void show_ads() {
		if(ads_obj!=null){
		}
	}

	public void open_more_games1(){
		Application.OpenURL (links.more_games_link1);
	}

	public void store_open(){
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver); 
		if(!store_penel_play.activeSelf){
			store_penel_play.SetActive(true);
		}
	}
	public void show_pop_up(){
		rate_us_panel.SetActive (true);
	}
	public void quit(){
		Application.Quit ();
	}
	
	public void exit_rate() {
		rate_us_panel.SetActive (true);
		if(read_date.dev_release){
			show_ads();
		}
	}

	/// <summary>
	/// A value of 1 hides the question, stores 1 and shows the rate panel. A value of 0 stores 0
	/// and quits. Any other value does nothing.
	/// </summary>
	public void yes_or_no(int temp){
		if (temp == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt("yes_no_rate_us",1);
			show_pop_up ();
		} else if (temp == 0) {
			want_to_rate.SetActive(false);
			PlayerPrefs.SetInt("yes_no_rate_us",0);
			Application.Quit();
		}
	}

	public void nec_open(){
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
	}
	
	public void nec_close(){
		banner_panel.SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		nec_panel.SetActive (false);
	}
	public void share_game(){
		// Uses the first active Share found in the scene.
		Share obj = (Share)UnityEngine.Object.FindObjectOfType( typeof (Share ));
		obj.share_game ();
	}
	
	public void privacy(){
		Application.OpenURL (links.privacy_link);
	}

	/// <summary>
	/// Repeats the tag lookup when Start found no ads object, so an object that appears later is
	/// still reached; the message is sent only once one is found.
	/// </summary>
	public void remove_adds(){
		
		if(ads_obj==null){
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj!=null){
			ads_obj.SendMessage("buy_remove_ads");
		}
	}

	
	public void Fb_open()
	{

	}


	/// <summary>
	/// Writes each default only when its key is missing, so saved progress is never overwritten; a
	/// first run gives 10 coins, one each of air strike, medic pack, rocket and freeze, and 0
	/// shields.
	/// </summary>
	private void set_player_prefs(){
		if(!PlayerPrefs.HasKey("total_coins")){
			PlayerPrefs.SetInt("total_coins",10);
		}
		if(!PlayerPrefs.HasKey("air_strike_count")){
			PlayerPrefs.SetInt("air_strike_count",1);
		}
		if(!PlayerPrefs.HasKey("medic_pack_count")){
			PlayerPrefs.SetInt("medic_pack_count",1);
		}
		if(!PlayerPrefs.HasKey("shield_count")){
			PlayerPrefs.SetInt("shield_count",0);
		}
		if(!PlayerPrefs.HasKey("rocket_count")){
			PlayerPrefs.SetInt("rocket_count",1);
		}
		if(!PlayerPrefs.HasKey("freez_count")){
			PlayerPrefs.SetInt("freez_count",1);
		}
		if(!PlayerPrefs.HasKey("rate_us_pressed")){
			PlayerPrefs.SetInt("rate_us_pressed",0);
		}
		// percentage and rank_value are seeded only together with a missing current_rank.
		if(!PlayerPrefs.HasKey("current_rank")){
			PlayerPrefs.SetInt("current_rank",1);
			PlayerPrefs.SetFloat("percentage",0.25f);
			PlayerPrefs.SetInt("rank_value",0);
		}
	}
	
}

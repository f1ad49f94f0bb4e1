/*
 * When enabled, shows only the first mission page and marks missions as unlocked up to the stored
 * level count divided by levels_in_mission. The next and previous buttons page through the
 * missions, wrapping around at both ends.
 */
using UnityEngine;



public class mission_sel_locking : MonoBehaviour {

	private int levels_unlocked ;
	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;
	public GameObject[] missions;
	private int current_mission ;
	private int total_misison ;
	/// <summary>
	/// Public and static, so level_selection_locking uses the same number of levels per mission.
	/// </summary>
	public static int levels_in_mission=20;

	void OnEnable(){
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		// This is integer division: with 25 levels unlocked and 20 per mission, mission_no is 1,
		// so entries 0 and 1 show as unlocked.
		int mission_no=levels_unlocked / levels_in_mission ;
		
		total_misison = missions.Length - 1;
		current_mission = 0;
		for (int i = 0; i < missions.Length; i++) {
			if(i==0){
				missions[i].SetActive(true);
			}
			else{
				missions[i].SetActive(false);
			}
		}
			// mission_locked is read with the same index, so it must be at least as long as
			// mission_unlocked.
			for (int i = 0; i < mission_unlocked.Length; i++) {
				if (i <= mission_no) {
						mission_unlocked [i].SetActive (true);
						mission_locked [i].SetActive (false);
				} else {
						mission_unlocked [i].SetActive (false);
						mission_locked [i].SetActive (true);
				}
			}
			Camera.main.SendMessage ("Click");
	}
	

	public void next_weapon_btn_click() {
		missions [current_mission].SetActive (false);
			current_mission++;
			// Paging past the last index wraps back to 0, and paging below 0 in
			// prev_weapon_btn_click wraps to total_misison.
			if (current_mission > total_misison) {
				current_mission = 0;
			}
			missions[current_mission].SetActive(true);
		Camera.main.SendMessage ("Click");
	}
	
	public void prev_weapon_btn_click() {
		missions [current_mission].SetActive (false);
			current_mission--;
			if (current_mission < 0) {
				current_mission = total_misison;
			}
		missions[current_mission].SetActive(true);
		Camera.main.SendMessage ("Click");
	}
}

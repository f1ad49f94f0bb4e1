/*
 * Each time it is enabled, shows one mission's level buttons, unlocked up to the saved
 * "levels_unlocked" count and locked beyond it.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour {

	private int levels_unlocked =1;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;
	private int mission_selected;
	void OnEnable(){
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		mission_selected=1 ;
		// Indices run from 1 to levels_in_mission, so both arrays need levels_in_mission + 1
		// entries and entry 0 is never touched; with 3 unlocked, entries 1–3 show unlocked and
		// 4–20 show locked.
		for (int i = 1; i <=mission_sel_locking.levels_in_mission; i++) {
			if(i<=levels_unlocked){
				unlocked_levels[i].SetActive(true);
				unlocked_levels[levels_unlocked].GetComponentInChildren<Animator>().SetBool("unlocked",true);
			}
			else{
				unlocked_levels[i].SetActive(false);
			}
			if(i>levels_unlocked){
				locked_levels[i].SetActive(true);
			}
			else{
				locked_levels[i].SetActive(false);
			}
		}
        Camera.main.SendMessage("Click");


	}
}

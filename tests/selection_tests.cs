using System.Linq;
using UnityEngine;
using Xunit;

// level and mission selection
public class selection_tests : scene_test {

	// that many inactive entries, each with an animator
	static GameObject[] entries(int count){
		return Enumerable.Range(0, count).Select(i => { GameObject entry = prefab("entry " + i); entry.AddComponent<Animator>(); return entry; }).ToArray();
	}

	// the indexes of the active entries
	static int[] shown(GameObject[] entries){
		return Enumerable.Range(0, entries.Length).Where(i => entries[i].activeSelf).ToArray();
	}

	[Fact]
	public void levels_up_to_the_unlocked_one_are_open_and_the_highest_is_animated(){

		// the level panel with 21 entries a side, index 0 unused
		level();
		GameObject panel = prefab("level_selection_panel");
		level_selection_locking locking = panel.AddComponent<level_selection_locking>();
		locking.unlocked_levels = entries(21);
		locking.locked_levels = entries(21);

		// three levels unlocked
		PlayerPrefs.SetInt("levels_unlocked", 3);
		panel.SetActive(true);
		Assert.Equal(new[] { 1, 2, 3 }, shown(locking.unlocked_levels));
		Assert.Equal(Enumerable.Range(4, 17), shown(locking.locked_levels));
		Assert.True(locking.unlocked_levels[3].GetComponent<Animator>().GetBool("unlocked"));
		Assert.False(locking.unlocked_levels[2].GetComponent<Animator>().GetBool("unlocked"));

		// all twenty, on the next enable
		panel.SetActive(false);
		PlayerPrefs.SetInt("levels_unlocked", 20);
		panel.SetActive(true);
		Assert.Equal(Enumerable.Range(1, 20), shown(locking.unlocked_levels));
		Assert.Empty(shown(locking.locked_levels));
		Assert.True(locking.unlocked_levels[20].GetComponent<Animator>().GetBool("unlocked"));

	}

	[Fact]
	public void missions_unlock_by_twenty_levels_and_pages_wrap_one_at_a_time(){

		// the mission panel with three pages
		level();
		GameObject panel = prefab("mission_selection");
		mission_sel_locking locking = panel.AddComponent<mission_sel_locking>();
		locking.missions = entries(3);
		locking.mission_unlocked = entries(3);
		locking.mission_locked = entries(3);

		// twenty levels open the second mission; the first page shows
		PlayerPrefs.SetInt("levels_unlocked", 20);
		panel.SetActive(true);
		Assert.Equal(new[] { 0, 1 }, shown(locking.mission_unlocked));
		Assert.Equal(new[] { 2 }, shown(locking.mission_locked));
		Assert.Equal(new[] { 0 }, shown(locking.missions));

		// next and previous, wrapping at both ends
		locking.next_weapon_btn_click();
		Assert.Equal(new[] { 1 }, shown(locking.missions));
		locking.next_weapon_btn_click();
		locking.next_weapon_btn_click();
		Assert.Equal(new[] { 0 }, shown(locking.missions));
		locking.prev_weapon_btn_click();
		Assert.Equal(new[] { 2 }, shown(locking.missions));

		// nineteen levels open only the first mission, browsing starts again at the first page
		panel.SetActive(false);
		PlayerPrefs.SetInt("levels_unlocked", 19);
		panel.SetActive(true);
		Assert.Equal(new[] { 0 }, shown(locking.mission_unlocked));
		Assert.Equal(new[] { 0 }, shown(locking.missions));

	}

}

using UnityEngine;

/// <summary>
/// The level's GUI. Enemies read Mode and act only during gameplay.
/// </summary>
public class InGameGUI : MonoBehaviour {

	// mode of the game, gameplay at start
	public GameMode Mode = GameMode.GAMEPLAY;

}

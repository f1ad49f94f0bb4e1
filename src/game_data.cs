// game state shared by the scripts
public class game_data {

	// the game has ended
	public static bool is_game_end;

}

// build settings shared by the scripts
public class read_date {

	// a release build shows ads
	public static bool dev_release;

}

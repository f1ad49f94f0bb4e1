/*
 * Picks the rate-us and more-games store URLs from the Inspector's plate_form choice and publishes
 * them in static fields that other scripts can read without a reference to this component. Awake
 * and Start run the same selection; on an iPhone player, App Store URLs built from the iOS ids
 * replace the store choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class links : MonoBehaviour {

  public enum game_for {android,amazon};
  public game_for plate_form;

  private string android_app_link = "https://play.google.com/store/apps/details?id=com.example.gameone";
  private string android_more_games = "https://play.google.com/store/apps/developer?id=Example+Studio";

  /// <summary>
  /// These are static, so every instance shares one value and whichever instance runs last sets it.
  /// </summary>
  public static string rate_us_link = string.Empty;
  public static string more_games_link = string.Empty;
  public static string more_games_link1 = "https://play.google.com/store/apps/developer?id=Example+Studio";
  public static string privacy_link = "https://studio.example/";

  
  public string ios_rate_app = "YOUR_IOS_APP_ID";
  public string ios_more_app = "YOUR_IOS_APP_ID";

  string amazon_app_link = "amzn://apps/android?p=com.example.gametwo";
  string amazon_more_games = "amzn://apps/android?p=com.example.gametwo&showAll=1";
  void Awake()
  {

    if (plate_form == game_for.android) {
      rate_us_link = android_app_link;
      more_games_link = android_more_games;
      more_games_link1 = android_more_games;
    }
    else {
      // This branch leaves more_games_link1 unchanged, so it keeps its initial value unless the
      // iOS branch overrides it.
      rate_us_link = amazon_app_link;
      more_games_link = amazon_more_games;
    }

    if (Application.platform == RuntimePlatform.IPhonePlayer) {
      // The id is appended unchanged, with no check that it was filled in.
      rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
      more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
      more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;

    }

  }

  // Use this for initialization
  void Start () {


    if (plate_form == game_for.android) {
      rate_us_link = android_app_link;
      more_games_link = android_more_games;
    }
    else {
      rate_us_link = amazon_app_link;
      more_games_link = amazon_more_games;
    }

    if (Application.platform == RuntimePlatform.IPhonePlayer) {
      rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
      more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
      more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;

    }



  }


}

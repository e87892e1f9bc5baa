
public class GameConstants {

	/// <summary>
	/// PlayerPrefs key of the remove-ads purchase; 1 means bought.
	/// </summary>
	public const string remove_Ads_Preference_Tag = "remove_Ads";
}

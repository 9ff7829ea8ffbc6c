/// <summary>
/// PlayerPrefs keys that the menu scripts and the race scenes share.
/// </summary>
public class GC {

	public const string Sound = "sound";
	public const string Level = "level";
	public const string CurrentCar = "currentCar";
	public const string UserXp = "userXp";
}

/*
 * Activates the Google Play Games platform when the scene starts and offers static helpers that
 * report the saved XP to the leaderboard and unlock rank achievements by saved level. isSignedIn
 * is set by MainMenuButtons after a successful sign-in, and both helpers do nothing until then;
 * report results are ignored.
 */
using UnityEngine;

public class LBAndAchScript : MonoBehaviour {


	public static bool isSignedIn;

	public static string Newbie = "ACHIEVEMENT_ID_NEWBIE";
	public static string Novice = "ACHIEVEMENT_ID_NOVICE";
	public static string Rookie = "ACHIEVEMENT_ID_ROOKIE";
	public static string Skilled = "ACHIEVEMENT_ID_SKILLED";
	public static string Proficient = "ACHIEVEMENT_ID_PROFICIENT";
	public static string Experienced = "ACHIEVEMENT_ID_EXPERIENCED";
	public static string Advanced = "ACHIEVEMENT_ID_ADVANCED";
	public static string Expert = "ACHIEVEMENT_ID_EXPERT";
	public static string leaderBoardKey = "LEADERBOARD_ID";

	bool thereIsConnection = true;

	// Use this for initialization
	void Start () 
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	public static void updateLeaderBoard()
	{
		if(isSignedIn)
		{
			Social.ReportScore(PlayerPrefs.GetInt(GC.UserXp,0), leaderBoardKey, (bool success) => {});
		}
	}	
	/// <summary>
	/// Unlocks each rank the level has reached: Newbie from level 0, then one more every five
	/// levels.
	/// </summary>
	public static void unlockAchivement()
	{
		if(isSignedIn)
		{
			string[] ranks = {Newbie, Novice, Rookie, Skilled, Proficient, Experienced, Advanced, Expert};
			int level = PlayerPrefs.GetInt(GC.Level,0);
			// A worked case: level 12 unlocks ranks 0, 1 and 2 (thresholds 0, 5, 10), then the
			// loop stops at i = 3 because 12 < 15.
			for(int i = 0; i < ranks.Length && level >= i * 5; i++)
			{
				Social.ReportProgress(ranks[i], 100, (bool success) => {});
			}
		}
	}
}

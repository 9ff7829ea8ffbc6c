/*
 * Plays the Home, Garage and Sample screens through Example.Load and Example.Play and checks the
 * lines they print, as a player's clicks, touches, keys and waits would produce them. Console
 * output goes to one StringWriter per test, and Load and Play empty it first, so each returns only
 * the text of its own frame or commands. PlayerPrefs, the sign-in flags and Console are static and
 * shared, so the constructor resets them before every test and the assembly runs tests one at a
 * time. Within a test, prefs and the built screen carry over from one call to the next, and
 * several tests rely on that.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the Home and Garage screens, the ads and the info panel do, played through the
/// example's scenes and commands as a player would.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Receives every Console write of the current test once the constructor redirects output to
	/// it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public MenuTests()
	{
		// xUnit builds a new instance for each test, so this runs before every one; without it a
		// level, car, sound or XP pref left by an earlier test would change what the screens do.
		PlayerPrefs.DeleteAll();
		LBAndAchScript.isSignedIn = false;
		GooglePlayGames.PlayGamesPlatform.signInFails = false;
		// Redirection is process-wide, which is why the tests must not run in parallel.
		Console.SetOut(output);
	}

	/// <summary>Builds the screen on that platform; returns what its first frame printed.</summary>
	string Load(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		// Set before Example.Load, since Load runs the screen's first frame right away.
		Application.platform = platform;
		// Cleared first so the result holds only this screen's first frame, such as the bgSound
		// line in the sound test.
		output.GetStringBuilder().Clear();
		Example.Load(scene);
		return output.ToString();
	}

	/// <summary>Plays the commands; returns what they printed.</summary>
	string Play(params string[] commands)
	{
		// Each command runs one frame, two for touch, and Example.Play rebuilds Home or Garage
		// when a command asked for it, so later commands act on the new screen.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Example.Play(command);
		return output.ToString();
	}

	static int Count(string said, string line)
	{
		// Matches whole lines only: a line that merely contains the text is not counted.
		return said.Split(Environment.NewLine).Count(l => l == line);
	}

	[Fact]
	public void PlayShowsTheAdOnAndroidCentresTheLoadingWindowAndLoadsTheGarage()
	{
		// The touch presses and releases inside the button's rectangle; Example.Play then sees the
		// Garage load and builds that screen, so Next exists afterwards.
		Load("Home", RuntimePlatform.Android);
		string said = Play("touch Play");
		Assert.Contains("Interstitial_1 shown", said);
		Assert.Contains("loadingWindow moved to (0.5, 0.5, 15)", said);
		Assert.Contains("Loading scene Garage", said);
		Assert.NotNull(GameObject.Find("Next"));

		// On the default Linux platform a click on Play shows no interstitial.
		Load("Home");
		Assert.DoesNotContain("Interstitial_1 shown", Play("click Play"));
	}

	[Fact]
	public void SoundIsOnWhenUnsetAndAClickTogglesIt()
	{
		// With the sound pref unset, Home's first frame starts the music and stores 1.
		Assert.Contains("bgSound plays", Load("Home"));
		Assert.Equal(1, PlayerPrefs.GetInt(GC.Sound));

		string said = Play("click Sound");
		Assert.Contains("bgSound stops", said);
		Assert.EndsWith("Sound texture selected", said.Trim());
		Assert.Equal(0, PlayerPrefs.GetInt(GC.Sound));

		// BackToHome rebuilds Home while the pref is 0, so the new first frame stays silent; the
		// next click turns the sound back on.
		Assert.DoesNotContain("bgSound plays", Play("click BackToHome"));
		said = Play("click Sound");
		Assert.Contains("bgSound plays", said);
		Assert.EndsWith("Sound texture normal", said.Trim());
		Assert.Equal(1, PlayerPrefs.GetInt(GC.Sound));
	}

	[Fact]
	public void MoreAndLikeOpenTheirStorePages()
	{
		Load("Home");
		Assert.Contains("Opening page https://play.google.com/store/apps/developer?id=Example%20Games&hl=en", Play("click More"));
		Assert.Contains("Opening page https://play.google.com/store/apps/details?id=com.example.desert.drag.racer", Play("click Like"));
	}

	[Fact]
	public void MenuMovesSlideTheWindows()
	{
		// menuWindow is expected off to x -1 or 1, carMenuWindow in at the origin.
		Load("Home");
		string said = Play("click SwitchMenuLeft");
		Assert.Contains("carMenuWindow moved to (0, 0, 0)", said);
		Assert.Contains("menuWindow moved to (-1, 0, 0)", said);
		Assert.Contains("menuWindow moved to (1, 0, 0)", Play("click SwitchMenuRight"));
		Assert.Contains("carMenuWindow moved to (0, 0, 0)", Play("click SlideIn"));
		Assert.Contains("menuWindow moved to (-1, 0, 0)", Play("click SlideOutLeft"));
		said = Play("click SlideOutRight");
		Assert.Contains("menuWindow moved to (1, 0, 0)", said);
		Assert.Contains("carMenuWindow moved to (0, 0, 0)", said);
	}

	[Fact]
	public void SwitchAndSetActiveShowAHiddenWindowAgain()
	{
		// SetActive must bring menuWindow back whether Switch or SetNotActive hid it.
		Load("Home");
		string said = Play("click Switch");
		Assert.Contains("menuWindow hidden", said);
		Assert.Contains("carMenuWindow shown", said);
		Assert.Contains("menuWindow shown", Play("click SetActive"));
		Assert.Contains("menuWindow hidden", Play("click SetNotActive"));
		Assert.Contains("menuWindow shown", Play("click SetActive"));
	}

	[Fact]
	public void StartGameLoadsTheCarsSceneOnlyWhenTheCarSuitsTheLevel()
	{
		// currentCar counts as 0 until a pref sets it, and prefs persist between these calls. Game
		// scenes are neither Home nor Garage, so Example.Play keeps the same Home screen for each
		// StartGame.
		Load("Home");
		Assert.Contains("Loading scene Game0", Play("pref level 9", "click StartGame"));
		Assert.Contains("Loading scene Game1", Play("pref level 10", "pref currentCar 1", "click StartGame"));
		Assert.Contains("Loading scene Game2", Play("pref level 23", "pref currentCar 2", "click StartGame"));

		// The edges: car 0 at level 22 and car 1 at level 23 are refused with a Stage message in
		// infoWindow, while car 0 at 9, car 1 at 10 and car 2 at 23 load.
		string said = Play("pref level 22", "pref currentCar 0", "click StartGame");
		Assert.Contains("infoWindow text: Stage 2 Car", said);
		Assert.Contains("infoWindow moved to (0, 0, 0)", said);
		Assert.DoesNotContain("Loading scene", said);

		said = Play("pref level 23", "pref currentCar 1", "click StartGame");
		Assert.Contains("infoWindow text: Stage 3 Car", said);
		Assert.DoesNotContain("Loading scene", said);
	}

	[Fact]
	public void BackButtonsLoadHomeAndGarage()
	{
		// Find checks that Example.Play rebuilt the requested screen, by a button only that screen
		// has.
		Load("Home");
		Assert.Contains("Loading scene Garage", Play("click BackToGaradge"));
		Assert.NotNull(GameObject.Find("Next"));
		Load("Home");
		Assert.Contains("Loading scene Home", Play("click BackToHome"));
		Assert.NotNull(GameObject.Find("StartGame"));
	}

	[Fact]
	public void LeaderBoardSignsInOnceReportsTheXpAndShowsTheBoardUnlessTheSignInFails()
	{
		Load("Home");
		// The score comes from the userXp pref and must be reported before the board opens.
		string said = Play("pref userXp 120", "click LeaderBoard");
		Assert.Contains("Signed in", said);
		Assert.True(said.IndexOf("Score 120 reported to LEADERBOARD_ID") < said.IndexOf("Leaderboard LEADERBOARD_ID shown"));
		Assert.True(LBAndAchScript.isSignedIn);
		said = Play("click LeaderBoard");
		Assert.DoesNotContain("Signed in", said);
		Assert.Contains("Leaderboard LEADERBOARD_ID shown", said);

		// Clearing the flag by hand forces a new sign-in, which now fails, so no report and no
		// screen follow.
		LBAndAchScript.isSignedIn = false;
		GooglePlayGames.PlayGamesPlatform.signInFails = true;
		said = Play("click LeaderBoard");
		Assert.Contains("Sign-in failed", said);
		Assert.DoesNotContain("reported", said);
		Assert.DoesNotContain("shown", said);
		Assert.False(LBAndAchScript.isSignedIn);
	}

	[Fact]
	public void AchivementsSignsInAndShowsTheAchievementsUnlessTheSignInFails()
	{
		Load("Home");
		// A failed sign-in leaves isSignedIn false; the next click tries again and succeeds.
		GooglePlayGames.PlayGamesPlatform.signInFails = true;
		string said = Play("click Achivements");
		Assert.DoesNotContain("Achievements shown", said);
		Assert.False(LBAndAchScript.isSignedIn);

		GooglePlayGames.PlayGamesPlatform.signInFails = false;
		said = Play("click Achivements");
		Assert.Contains("Signed in", said);
		Assert.Contains("Achievements shown", said);
		Assert.True(LBAndAchScript.isSignedIn);
	}

	[Fact]
	public void UpdateLeaderBoardReportsTheXpWhenSignedIn()
	{
		Load("Home");
		Assert.DoesNotContain("reported", Play("pref userXp 75", "send LBAndAchScript updateLeaderBoard"));
		// Setting the flag directly skips Authenticate, so the report alone shows that
		// updateLeaderBoard checks the flag.
		LBAndAchScript.isSignedIn = true;
		Assert.Contains("Score 75 reported to LEADERBOARD_ID", Play("send LBAndAchScript updateLeaderBoard"));
	}

	[Fact]
	public void UnlockAchivementUnlocksEachRankTheLevelHasReachedWhenSignedIn()
	{
		Load("Home");
		// Sets the level, sends unlockAchivement and collects, in print order, the ids of that one
		// call's full-progress reports.
		string[] Unlocked(int level) => Play("pref level " + level, "send LBAndAchScript unlockAchivement")
			.Split(Environment.NewLine).Where(l => l.StartsWith("Progress 100 reported for "))
			.Select(l => l.Substring("Progress 100 reported for ".Length)).ToArray();
		Assert.Empty(Unlocked(35));
		LBAndAchScript.isSignedIn = true;
		// Each call reports every rank reached so far, not only new ones: level 4 gives Newbie, 5
		// adds Novice, 35 gives all eight.
		Assert.Equal(new[] { LBAndAchScript.Newbie }, Unlocked(4));
		Assert.Equal(new[] { LBAndAchScript.Newbie, LBAndAchScript.Novice }, Unlocked(5));
		Assert.Equal(new[] { LBAndAchScript.Newbie, LBAndAchScript.Novice, LBAndAchScript.Rookie,
			LBAndAchScript.Skilled, LBAndAchScript.Proficient, LBAndAchScript.Experienced,
			LBAndAchScript.Advanced, LBAndAchScript.Expert }, Unlocked(35));
	}

	[Fact]
	public void TheBackKeyQuits()
	{
		Load("Home");
		// Escape goes into Host.keys before the frame runs.
		Assert.Contains("Quit", Play("key Escape"));
	}

	[Fact]
	public void EachHomeButtonLogsTheMainScreen()
	{
		// Example.Load makes one MainMenuButtons per HomeUIBtn value; the first frame alone must
		// log the Main Screen 17 times.
		Assert.Equal(17, Count(Load("Home"), "Screen logged: Main Screen"));
	}

	[Fact]
	public void GarageWindowsSwapAndNextShowsTheOtherHalfASecondLater()
	{
		Load("Garage");
		// Next hides showRoomWindow at once but shows inventoryWindow only after a delay on
		// Host.time, which wait advances: not after 0.4 seconds, but by 0.6.
		string said = Play("click Next");
		Assert.Contains("showRoomWindow hidden", said);
		Assert.DoesNotContain("inventoryWindow shown", said);
		Assert.DoesNotContain("inventoryWindow shown", Play("wait 0.4"));
		Assert.Contains("inventoryWindow shown", Play("wait 0.2"));

		// ShowRoom must hide before it shows; Sell only shows the inventory.
		said = Play("click ShowRoom");
		Assert.True(said.IndexOf("showRoomWindow hidden") < said.IndexOf("inventoryWindow shown"));
		said = Play("click Sell");
		Assert.Contains("inventoryWindow shown", said);
		Assert.DoesNotContain("showRoomWindow hidden", said);
	}

	[Fact]
	public void GarageSceneButtonsShowTheLoadingWindowAndTheAdOnAndroid()
	{
		// LevelSelect is not a scene Example.Play rebuilds, so the Garage buttons remain for the
		// next touches.
		Load("Garage", RuntimePlatform.Android);
		string said = Play("touch SelectLevel");
		Assert.Contains("Interstitial_1 shown", said);
		Assert.Contains("loadingWindow shown", said);
		Assert.Contains("Loading scene LevelSelect", said);
		Assert.Contains("Loading scene Garage", Play("touch Garage"));
		Assert.Contains("Loading scene Home", Play("touch Main"));
		Assert.NotNull(GameObject.Find("StartGame"));
	}

	[Fact]
	public void GarageGameButtonsOpenTheirStorePages()
	{
		Load("Garage");
		Assert.Contains("Opening page https://play.google.com/store/apps/details?id=com.example.game.one", Play("click GameA"));
		Assert.Contains("Opening page https://play.google.com/store/apps/details?id=com.example.game.two", Play("click GameB"));
		Assert.Contains("Opening page https://play.google.com/store/apps/details?id=com.example.game.three", Play("click GameC"));
	}

	[Fact]
	public void ButtonsHighlightClickWhenTheSoundIsOnAndActOnlyOnReleaseOverThem()
	{
		// Home's first frame set the sound pref to 1, so this click sounds; the Sound button then
		// sets it to 0 and clicks go silent.
		Load("Home");
		string said = Play("click More");
		Assert.Contains("More texture selected", said);
		Assert.Contains("buttonClick plays", said);
		Play("click Sound");
		Assert.DoesNotContain("buttonClick plays", Play("click More"));

		// Prefs carry over to the new screen, so sound is still off for the first touch.
		Load("Garage", RuntimePlatform.Android);
		Assert.DoesNotContain("buttonClick plays", Play("touch GameA"));
		Play("pref sound 1");
		// With off, the release lands at (-1, -1), outside the button: it highlights, clicks and
		// resets but opens nothing. On Android a mouse click is expected to open nothing either.
		said = Play("touch GameA off");
		Assert.Contains("GameA texture selected", said);
		Assert.Contains("buttonClick plays click", said);
		Assert.Contains("GameA texture normal", said);
		Assert.DoesNotContain("Opening page", said);
		Assert.DoesNotContain("Opening page", Play("click GameA"));

		Load("Home", RuntimePlatform.Android);
		// Released off the button, Play on Home loads nothing.
		Assert.DoesNotContain("Loading scene", Play("touch Play off"));
	}

	[Fact]
	public void InterstitialIsShownOnRequestAndOnTheFirstOfEveryFourShowIadsCalls()
	{
		Load("Home");
		// Off Android, interstitial_show prints no ad.
		Assert.DoesNotContain("shown", Play("send admobPrefab interstitial_show"));

		Load("Home", RuntimePlatform.Android);
		Assert.Contains("Interstitial_1 shown", Play("send admobPrefab interstitial_show"));
		// Where runs lazily inside ToArray, so the nine Show_iads_f calls still happen in order 1
		// to 9, each checked on its own output.
		string[] shown = Enumerable.Range(1, 9)
			.Where(call => Play("send admobPrefab Show_iads_f").Contains("Interstitial_1 shown"))
			.Select(call => call.ToString()).ToArray();
		Assert.Equal(new[] { "1", "5", "9" }, shown);
	}

	[Fact]
	public void BannerIsCreatedShownAndHidden()
	{
		Load("Home", RuntimePlatform.Android);
		// The stub's Load raises OnAdLoaded within the same call, so the handler's line is in this
		// command's output.
		Assert.Contains("MyCustom_OnAdLoadedEvent", Play("send admobPrefab bannerads_create"));
		Assert.Contains("Banner_1 banner shown", Play("send admobPrefab show_banner"));
		Assert.Contains("Banner_1 banner hidden", Play("send admobPrefab hide_banner"));
	}

	[Fact]
	public void InfoPanelShowsItsLabelsAndItsLinkOpensTheITweenSite()
	{
		// Sample's first frame prints the panel's label and link button without opening anything.
		string said = Load("Sample");
		Assert.Contains("Label: iTween works with C#, JavaScript and Boo. For full documentation and examples visit:", said);
		Assert.Contains("Button: http://itween.pixelplacement.com", said);
		Assert.DoesNotContain("Opening page", said);
		// No object bears the link's name, so Example.Play sets Host.pressed to that text, which
		// presses the GUI button with the same label.
		Assert.Contains("Opening page http://itween.pixelplacement.com", Play("click http://itween.pixelplacement.com"));
	}
}

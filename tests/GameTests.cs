using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's Host, as the start command does, from a clean PlayerPrefs.
/// </summary>
public class GameTests {

	/// <summary>
	/// Play empties this before each batch, so each call returns only what its own commands
	/// printed.
	/// </summary>
	StringWriter output = new StringWriter ();
	Host host;

	/// <summary>
	/// DeleteAll leaves PlayerPrefs.txt alone, and once the values are set the file is not read
	/// again in this process.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
	}

	/// <summary>
	/// Starts the game and waits out the splash the first time, then runs the commands and returns
	/// what they printed.
	/// </summary>
	string Play (params string[] commands) {
		if (host == null) {
			host = new Host ();
			host.Run ("wait 3");
		}
		// Clearing after the splash means a test's first result starts from the menu.
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands) {
			host.Run (command);
		}
		return output.ToString ();
	}

	/// <summary>
	/// First throws when nothing matches; for a name used twice, such as text_playTime on Win and
	/// Map, the one added first wins, here Win's.
	/// </summary>
	static T Find<T> (string name) where T : Component {
		return GameObject.loaded.OfType<T> ().First (component => component.gameObject.name == name);
	}

	static MapController Map () {
		return Find<MapController> ("Map");
	}

	/// <summary>
	/// The balls that the map put on the board, leaving out the prefabs.
	/// </summary>
	static BallController[] Balls () {
		// Any BallController whose object is not one of the prefabs in PFB_Ball counts as placed.
		return GameObject.loaded.OfType<BallController> ().Where (ball => !Map ().PFB_Ball.Contains (ball.gameObject)).ToArray ();
	}

	static bool MusicPlays () {
		return Find<AudioSource> ("music1").isPlaying || Find<AudioSource> ("music2").isPlaying || Find<AudioSource> ("music3").isPlaying;
	}

	/// <summary>
	/// Runs the built example as its own program in a folder, with the commands as its input.
	/// </summary>
	static string Run (string folder, string commands) {
		// The working folder decides where PlayerPrefs.txt is read and written; closing input ends
		// Main's loop, so it saves before it exits.
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", "\"" + typeof (Host).Assembly.Location + "\"");
		start.WorkingDirectory = folder;
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process process = Process.Start (start)) {
			process.StandardInput.Write (commands);
			process.StandardInput.Close ();
			// Read to the end before waiting, so a full output pipe cannot stall the child.
			string printed = process.StandardOutput.ReadToEnd ();
			process.WaitForExit ();
			return printed;
		}
	}

	[Fact]
	public void StartCommandPlaysMapOneToTheWin () {
		string output = Play ("tap Menu Map1", "tap Introduce Play", "wait 5", "tilt 0 0.5", "wait 2");
		Assert.Contains ("text_Introduce: Pyramid of Giza\n", output);
		Assert.Contains ("scene 2\n", output);
		Assert.Contains ("text_lookTime: 5\n", output);
		Assert.Contains ("Win shown\ntext_map: Pyramid of Giza\ntext_difficult: Difficult: Easy\ntext_playTime: Time: 0.7 s\n", output);
		Assert.Contains ("ad: Unity Ads default\n", output);
	}

	[Fact]
	public void SplashKeepsTheScreenAwakeSignsInAndLoadsTheMenuAfterThreeSeconds () {
		Screen.sleepTimeout = 0;
		Social.Active = null;
		host = new Host ();
		// The two waits fall just short of and just past the splash's three seconds.
		host.Run ("wait 2.9");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Same (PlayGamesPlatform.Instance, Social.Active);
		Assert.True (((LocalUser)Social.localUser).authenticated);
		host.Run ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void OptionButtonTurnsSoundOffAndOn () {
		Play ();
		Assert.True (MusicPlays ());
		// The first tap prints only the new sprite: no click plays once sound is off, and 1 goes
		// with the music stopped.
		Assert.Equal ("buttonOption: sound1\n", Play ("tap Menu Option"));
		Assert.Equal (1, GameSettings.getSound ());
		Assert.False (MusicPlays ());
		Assert.StartsWith ("sound: click\nsound: music", Play ("tap Menu Option"));
		Assert.Equal (0, GameSettings.getSound ());
		Assert.Equal ("sound0", Find<Image> ("buttonOption").sprite.name);
	}

	[Fact]
	public void MenuPanelsOpenAndGoBack () {
		foreach (string[] panel in new[] { new[] { "Credits", "Back" }, new[] { "Help", "Back" }, new[] { "Exit", "No" } }) {
			// Closing also prints buttonOption: its panel is Menu, so Shown left it out while Menu
			// was hidden.
			Assert.Equal ("sound: click\nMenu hidden\n" + panel[0] + " shown\n", Play ("tap Menu " + panel[0]));
			Assert.Equal ("sound: click\nMenu shown\n" + panel[0] + " hidden\nbuttonOption: sound0\n", Play ("tap " + panel[0] + " " + panel[1]));
		}
		Play ("tap Menu Credits");
		// A slide leaves the button before the release, so only the click is heard and Credits
		// stays open.
		Assert.Equal ("sound: click\n", Play ("slide Credits Back"));
		Assert.True (Find<SceneCreditsController> ("Credits").gameObject.activeSelf);
	}

	[Fact]
	public void IntroduceChoosesBallAndDifficultyThenLoadsTheMap () {
		Play ("tap Menu Map2", "tap Introduce Back");
		Assert.True (Find<SceneMenuController> ("Menu").gameObject.activeSelf);
		Assert.Contains ("text_Introduce: Son Doong Cave\n", Play ("tap Menu Map3"));
		// From ball0, PreviousBall wraps to the last sprite, ball10; difficulty wraps the same way
		// from Easy to Hard.
		Assert.Equal ("sound: click\nballIcon: ball10\n", Play ("tap Introduce PreviousBall"));
		Assert.Equal ("sound: click\nballIcon: ball0\n", Play ("tap Introduce NextBall"));
		Assert.Equal ("sound: click\ntext_difficult: Hard\n", Play ("tap Introduce PreviousBallPlay"));
		Assert.Equal ("sound: click\ntext_difficult: Easy\n", Play ("tap Introduce NextBallPlay"));
		Assert.Equal ("sound: click\ntext_difficult: Normal\n", Play ("tap Introduce NextBallPlay"));
		Assert.StartsWith ("sound: click\nballIcon: ball1\nsound: click\nscene 4\n", Play ("tap Introduce NextBall", "tap Introduce Play"));
		Assert.Equal (1, GameDatas.getBall ());
		Assert.Equal (1, GameDatas.getBallPlay ());
	}

	[Fact]
	public void MapCountsDownThenRollsTheBallsIntoTheFinish () {
		GameDatas.setBall (4);
		GameDatas.setBallPlay (1);
		Play ("tap Menu Map1", "tap Introduce Play");
		// Copies keep the prefab's name, so both placed balls are named Ball4.
		Assert.Equal (new[] { "Ball4", "Ball4" }, Balls ().Select (ball => ball.gameObject.name));
		string countdown = Play ("wait 5.2");
		// Split gives one piece more than there are matches, so five count sounds make six pieces.
		Assert.Equal (5, countdown.Split ("sound: count").Length - 1);
		Assert.Contains ("text_lookTime: \n", countdown);
		Assert.True (Map ().isStart);
		Play ("tilt 0 0.5", "wait 0.3");
		Assert.InRange (Find<AudioSource> ("move").volume, 0.001f, 1);
		Assert.False (Map ().isWin);
		string win = Play ("wait 0.5");
		// The ad is not printed with the win; it comes half a second later, and nothing is printed
		// after it.
		Assert.Contains ("sound: finish\nsound: finish\nsound: win\nWin shown\n", win);
		Assert.DoesNotContain ("ad:", win);
		Assert.Equal (2, Map ().ballFinish);
		Assert.All (Balls (), ball => Assert.False (ball.gameObject.activeSelf));
		Assert.Equal ("ad: Unity Ads default\n", Play ("wait 0.5"));
		Assert.Equal ("", Play ("wait 2"));
	}

	[Fact]
	public void HardWinSavesTheBestTimeAndReportsIt () {
		GameDatas.setBallPlay (2);
		string win = Play ("tap Menu Map5", "tap Introduce Play", "wait 5.2", "tilt 0 0.5", "wait 1");
		float time = Map ().playTime;
		Assert.Contains ("Win shown\ntext_map: Volcano\ntext_difficult: Difficult: Hard\ntext_playTime: Time: " + time.ToString ("F1") + " s\nbest: best\n", win);
		Assert.Equal (time, GameDatas.getBestTime (5, 3));
		// The leaderboard takes tenths, truncated: 0.74 s is reported as 7.
		Assert.Equal ((long)(time * 10), PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_MAP05"]);
		Assert.Equal (100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_05"]);
		Assert.Equal ("sound: click\n", Play ("tap Win Next"));
		PlayGamesPlatform.Instance.achievements.Clear ();
		Assert.Contains ("scene 6\n", Play ("tap Win Replay"));
		// The first round's tilt is still set, so it is levelled through the countdown, then set
		// again.
		Play ("tilt 0 0", "wait 6", "tilt 0 0.5", "wait 1");
		Assert.Equal ((long)(Map ().playTime * 10), PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_MAP05"]);
		Assert.Empty (PlayGamesPlatform.Instance.achievements);
		Assert.Contains ("scene 1\n", Play ("tap Win Menu"));
	}

	[Fact]
	public void BestTimeIsReplacedOnlyByALowerOne () {
		// A best of 0.5 s is kept, with no sprite and no report; a best of 9 s is then beaten and
		// replaced.
		GameDatas.setBestTime (1, 1, 0.5f);
		Play ("tap Menu Map1", "tap Introduce Play", "wait 5.2", "tilt 0 0.5", "wait 1");
		Assert.Equal (0.5f, GameDatas.getBestTime (1, 1));
		Assert.Null (Find<SpriteRenderer> ("best").sprite);
		Assert.Empty (PlayGamesPlatform.Instance.scores);
		Assert.Empty (PlayGamesPlatform.Instance.achievements);
		GameDatas.setBestTime (1, 1, 9f);
		Play ("tap Win Replay", "wait 5.2", "wait 1");
		Assert.Equal (Map ().playTime, GameDatas.getBestTime (1, 1));
		Assert.Equal ("best", Find<SpriteRenderer> ("best").sprite.name);
		Assert.Contains ("scene 3\n", Play ("tap Win Next"));
	}

	[Fact]
	public void WinWaitsForEveryBall () {
		GameDatas.setBallPlay (1);
		// The sideways tilt keeps one of the two balls out of the finish's reach, so the win
		// waits.
		Play ("tap Menu Map1", "tap Introduce Play", "wait 5.2", "tilt -0.1 0.5", "wait 3");
		Assert.Equal (1, Map ().ballFinish);
		Assert.False (Map ().isWin);
	}

	[Fact]
	public void PausingStopsTheTimerAndTheBalls () {
		Play ("tap Menu Map1", "tap Introduce Play");
		// Before the countdown ends, these buttons print nothing.
		Assert.Equal ("", Play ("tap Map Menu", "tap Map Replay"));
		Play ("wait 5.2", "tilt 0 0.5", "wait 0.2");
		Assert.Equal ("sound: click\nExitMap shown\n", Play ("tap Map Menu"));
		float time = Map ().playTime;
		Play ("wait 1");
		Assert.Equal (time, Map ().playTime);
		Assert.Equal (0, Balls ()[0].rigidbody.velocity.magnitude);
		Assert.StartsWith ("sound: click\nExitMap hidden\n", Play ("tap ExitMap No"));
		Assert.Equal ("sound: click\nReplay shown\n", Play ("tap Map Replay"));
		Assert.StartsWith ("sound: click\nReplay hidden\n", Play ("tap Replay No"));
		Assert.False (Map ().isPause);
		Assert.Contains ("scene 2\n", Play ("tap Map Replay", "tap Replay Yes"));
		Assert.Contains ("scene 1\n", Play ("wait 5.2", "tap Map Menu", "tap ExitMap Yes"));
	}

	[Fact]
	public void HighscoreShowsTheBestTimesOfEachDifficulty () {
		GameDatas.setBestTime (1, 1, 12.34f);
		GameDatas.setBestTime (3, 2, 8f);
		GameDatas.setBestTime (5, 3, 20f);
		// Only changed texts print: for Normal, Time1 drops from 12.3 to 0.0 and Time3 becomes
		// 8.0, while Time2, Time4 and Time5 stay at 0.0 and print nothing.
		Assert.Contains ("text_Difficult: Difficult: Easy\ntext_Time1: 12.3 s\ntext_Time2: 0.0 s\n", Play ("tap Menu Highscore"));
		Assert.Equal ("sound: click\ntext_Difficult: Difficult: Normal\ntext_Time1: 0.0 s\ntext_Time3: 8.0 s\n", Play ("tap Highscore Normal"));
		Assert.Equal ("sound: click\ntext_Difficult: Difficult: Hard\ntext_Time3: 0.0 s\ntext_Time5: 20.0 s\n", Play ("tap Highscore Hard"));
		Assert.Contains ("Menu shown\n", Play ("tap Highscore Back"));
	}

	[Fact]
	public void PlayGamesPanelSignsInShowsReportsAndSignsOut () {
		Assert.Equal ("sound: click\nMenu hidden\nLeaderboard shown\n", Play ("tap Menu Leaderboard"));
		Social.ReportScore (123, "board", success => Assert.True (success));
		Social.ReportProgress ("achievement", 100, success => Assert.True (success));
		Assert.Equal ("sound: click\nleaderboard: board 123\n", Play ("tap Leaderboard Leaderboard"));
		Assert.Equal ("sound: click\nachievement: achievement 100\n", Play ("tap Leaderboard Achievements"));
		Assert.Equal ("sound: click\nsigned out\n", Play ("tap Leaderboard Logout"));
		// Once signed out, the report fails and the board keeps 123.
		Social.ReportScore (7, "board", success => Assert.False (success));
		Assert.Equal ("sound: click\nleaderboard: board 123\n", Play ("tap Leaderboard Leaderboard"));
		Assert.Equal ("sound: click\nsigned in\n", Play ("tap Leaderboard Login"));
		Assert.Contains ("Menu shown\n", Play ("tap Leaderboard Back"));
	}

	[Fact]
	public void OptionPanelChangesBallsAndSoundThenSaves () {
		// Introduce's ballIcon is hidden with its panel, so only Option's is printed.
		Assert.Equal ("Option shown\nballIcon: ball0\ntext_ballPlay: 1 ball(s)\nbuttonSound: sound0\n", Play ("show Option"));
		Assert.Equal ("ballIcon: ball10\n", Play ("tap Option PreviousBall"));
		Assert.Equal ("ballIcon: ball0\nballIcon: ball1\n", Play ("tap Option NextBall", "tap Option NextBall"));
		Assert.Equal ("text_ballPlay: 3 ball(s)\n", Play ("tap Option PreviousBallPlay"));
		Assert.Equal ("text_ballPlay: 1 ball(s)\n", Play ("tap Option NextBallPlay"));
		Assert.Equal ("text_ballPlay: 2 ball(s)\n", Play ("tap Option NextBallPlay"));
		Assert.Equal ("buttonSound: sound1\n", Play ("tap Option Sound"));
		Assert.Equal (1, GameSettings.getSound ());
		Assert.Equal ("Option hidden\n", Play ("tap Option Back"));
		Assert.Equal (1, GameDatas.getBall ());
		Assert.Equal (1, GameDatas.getBallPlay ());
	}

	[Fact]
	public void ExitQuitsTheBackKeyQuitsAndRateOpensTheStore () {
		Assert.StartsWith ("sound: click\nurl: https://play.google.com/store/apps/details?id=", Play ("tap Menu Rate"));
		Assert.Equal ("quit\n", Play ("back"));
		Assert.True (Application.quitRequested);
		// The next Play builds a new Host, whose constructor clears quitRequested.
		host = null;
		Play ("tap Menu Exit");
		Assert.Equal ("sound: click\nquit\n", Play ("tap Exit Yes"));
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void BestTimesAndSoundOutlastTheProgram () {
		// Both runs share this folder, so the second reads what the first saved on exit.
		string folder = Directory.CreateTempSubdirectory ().FullName;
		string first = Run (folder, "wait 3\ntap Menu Option\ntap Menu Map1\ntap Introduce Play\nwait 5\ntilt 0 0.5\nwait 2\n");
		Assert.Contains ("text_playTime: Time: 0.7 s\n", first);
		string second = Run (folder, "wait 3\ntap Menu Highscore\n");
		Assert.DoesNotContain ("sound:", second);
		Assert.Contains ("buttonOption: sound1\n", second);
		Assert.Contains ("text_Time1: 0.7 s\n", second);
	}
}

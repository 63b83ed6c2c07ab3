/*
 * Builds each scene's objects and sets the game's script fields by hand, where the Unity player
 * would load them from a scene file. Load empties the shared component list, the panel map and the
 * set of started scripts, so nothing carries over from the last scene. It then builds the scene
 * and runs Begin. The panels map that the Add helpers fill is how Host.Shown leaves out a text or
 * sprite whose panel is hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code by the build index that the scripts load: 0 splash, 1 menu, map n at
/// n+1. Each panel is made before the controller that hides it in its Start, so that the panel's
/// own Start runs first.
/// </summary>
public partial class Host {

	void Load (int level) {
		GameObject.loaded.Clear ();
		panels.Clear ();
		started.Clear ();
		// Reset here so that the LoadLevel request that led to this load is not seen again at the
		// end of the next frame, which would load the scene once more.
		Application.levelRequested = -1;
		Application.loadedLevel = level;
		System.Console.WriteLine ("scene " + level);
		if (level == 0) {
			Add<GameStart> ("GameStart", true);
		} else if (level == 1) {
			Menu ();
		} else {
			Map (level - 1);
		}
		// The scene's scripts start as it loads, before any touch reaches them.
		Begin ();
	}

	/// <summary>
	/// The panel that each text and sprite stands on, which shows and hides it.
	/// </summary>
	Dictionary<Component, GameObject> panels = new Dictionary<Component, GameObject> ();

	/// <summary>
	/// The object is set active or inactive before its component is added, so an inactive one is
	/// skipped by Begin and Frame until something calls SetActive(true).
	/// </summary>
	static T Add<T> (string name, bool active) where T : Component, new () {
		GameObject gameObject = new GameObject (name);
		gameObject.SetActive (active);
		return gameObject.AddComponent<T> ();
	}

	/// <summary>
	/// Records the panel's object, not the component, so Shown skips this text or sprite whenever
	/// that object is inactive; the new object itself starts active.
	/// </summary>
	T Add<T> (string name, Component panel) where T : Component, new () {
		T component = Add<T> (name, true);
		panels[component] = panel.gameObject;
		return component;
	}

	/// <summary>
	/// Each sound has its own object named after it, and AudioSource.Play prints that name, so
	/// these names are what the output shows, as in "sound: click".
	/// </summary>
	static AudioSource[] Sounds (params string[] names) {
		AudioSource[] sounds = new AudioSource[names.Length];
		for (int i = 0; i < names.Length; i++) {
			sounds[i] = Add<AudioSource> (names[i], true);
		}
		return sounds;
	}

	/// <summary>
	/// Numbering starts at 0: Sprites("sound", 2) gives sound0 and sound1, the names that Shown
	/// prints for an Image or SpriteRenderer using them.
	/// </summary>
	static Sprite[] Sprites (string name, int count) {
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) {
			sprites[i] = new Sprite { name = name + i };
		}
		return sprites;
	}

	/// <summary>
	/// A menu panel that returns to the menu and plays the click sound.
	/// </summary>
	static T Panel<T> (string name, GameObject menu, BackgroundController music) where T : Component, new () {
		// The fields are set through dynamic, so T must have accessible obj_menu and music members
		// that take a GameObject; a missing one fails only at run time.
		T panel = Add<T> (name, true);
		dynamic fields = panel;
		fields.obj_menu = menu;
		fields.music = music.gameObject;
		return panel;
	}

	void Menu () {
		BackgroundController music = Add<BackgroundController> ("Music", true);
		music.sounds = Sounds ("music1", "music2", "music3", "click");
		GameObject menu = new GameObject ("Menu");
		menu.tag = "MenuController";

		SceneIntroduceController introduce = Panel<SceneIntroduceController> ("Introduce", menu, music);
		introduce.text_Introduce = Add<GUIText> ("text_Introduce", introduce);
		introduce.ballIcon = Add<SpriteRenderer> ("ballIcon", introduce).gameObject;
		introduce.Balls = Sprites ("ball", GameDatas.maxBallId + 1);
		introduce.text_difficult = Add<GUIText> ("text_difficult", introduce);
		SceneHighScoreController highscore = Panel<SceneHighScoreController> ("Highscore", menu, music);
		highscore.text_Difficult = Add<GUIText> ("text_Difficult", highscore);
		highscore.text_Time1 = Add<GUIText> ("text_Time1", highscore);
		highscore.text_Time2 = Add<GUIText> ("text_Time2", highscore);
		highscore.text_Time3 = Add<GUIText> ("text_Time3", highscore);
		highscore.text_Time4 = Add<GUIText> ("text_Time4", highscore);
		highscore.text_Time5 = Add<GUIText> ("text_Time5", highscore);

		// Option alone starts inactive, so its Awake and Start run only in the first frame after
		// it is shown.
		SceneOptionController option = Add<SceneOptionController> ("Option", false);
		option.ballIcon = Add<SpriteRenderer> ("ballIcon", option).gameObject;
		option.Balls = Sprites ("ball", GameDatas.maxBallId + 1);
		option.text_ballPlay = Add<GUIText> ("text_ballPlay", option);
		option.buttonSound = Add<Image> ("buttonSound", option).gameObject;
		option.soundSprite = Sprites ("sound", 2);

		SceneMenuController menuController = menu.AddComponent<SceneMenuController> ();
		menuController.PFB_Introduce = introduce.gameObject;
		menuController.PFB_Credits = Panel<SceneCreditsController> ("Credits", menu, music).gameObject;
		menuController.PFB_Help = Panel<SceneHelpController> ("Help", menu, music).gameObject;
		menuController.PFB_Highscore = highscore.gameObject;
		menuController.PFB_Leaderboard = Panel<SceneLeaderboardController> ("Leaderboard", menu, music).gameObject;
		menuController.PFB_Exit = Panel<SceneExitController> ("Exit", menu, music).gameObject;
		menuController.buttonOption = Add<Image> ("buttonOption", menuController).gameObject;
		menuController.music = music.gameObject;
		menuController.soundSprite = Sprites ("sound", 2);
		Add<StartAppBackPlugin> ("StartApp", true);
	}

	void Map (int mapId) {
		GameObject map = new GameObject ("Map");
		map.tag = "MapController";
		SceneWinController win = Add<SceneWinController> ("Win", true);
		win.text_map = Add<GUIText> ("text_map", win);
		win.text_difficult = Add<GUIText> ("text_difficult", win);
		win.text_playTime = Add<GUIText> ("text_playTime", win);
		win.best = Add<SpriteRenderer> ("best", win).gameObject;
		win.bestSprite = new Sprite { name = "best" };

		GameObject exitMap = Add<SceneExitMapController> ("ExitMap", true).gameObject;
		GameObject replay = Add<SceneReplayController> ("Replay", true).gameObject;

		MapController mapController = map.AddComponent<MapController> ();
		mapController.mapId = mapId;
		mapController.text_playTime = Add<GUIText> ("text_playTime", mapController);
		mapController.text_lookTime = Add<GUIText> ("text_lookTime", mapController);
		mapController.sounds = Sounds ("music1", "music2", "music3", "click", "count", "win");
		// Every ball gets this same array, and Object.Instantiate copies components member by
		// member, so placed balls share these two sources too.
		AudioSource[] ballSounds = Sounds ("move", "finish");
		mapController.PFB_Ball = new GameObject[GameDatas.maxBallId];
		for (int i = 0; i < GameDatas.maxBallId; i++) {
			// Prefabs stay inactive, so they get no Awake, Start or Update and are not moved;
			// Ball(i+1) sits at index i.
			BallController ball = Add<BallController> ("Ball" + (i + 1), false);
			ball.gameObject.AddComponent<Rigidbody> ();
			ball.gameObject.AddComponent<Collider> ();
			ball.sounds = ballSounds;
			mapController.PFB_Ball[i] = ball.gameObject;
		}
		mapController.startPos = new GameObject[GameDatas.maxBallPlay];
		for (int i = 0; i < GameDatas.maxBallPlay; i++) {
			mapController.startPos[i] = new GameObject ("startPos" + (i + 1));
			// Positions step one unit along x from -1: startPos1 at x = -1, startPos2 at 0, and so
			// on.
			mapController.startPos[i].transform.position = new Vector3 (i - 1, 0, 0);
		}
		mapController.PFB_Exit_Map = exitMap;
		mapController.PFB_Replay = replay;
		mapController.PFB_Win = win.gameObject;
		// Frame finds this by its tag and calls OnTriggerEnter once a ball is within 1.5 of it in
		// x and z; from z = 0 that is at z = 8.5.
		GameObject finish = new GameObject ("Finish");
		finish.tag = "Finish";
		finish.transform.position = new Vector3 (0, 0, 10);
		finish.AddComponent<Collider> ();
	}
}

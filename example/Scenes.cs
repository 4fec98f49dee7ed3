// The scenes, built in code as the game's scenes hold them: each object named, wired and made in an
// order where every Start that another's Start calls has run. Clips are blank placeholders with a
// length; sprites are names.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only builders. Register stores them with Host, and each one runs when Host.Load reaches
/// its scene, after every object not marked kept has gone.
/// </summary>
public static class Scenes
{
	/// <summary>Build index = this order.</summary>
	public static void Register()
	{
		Add("Opening", () => New<OpeningLoad>("OpeningLoad"));
		Add("FrontEnd", FrontEnd);
		// Stage takes these arguments in order: training scripts or not, the tag of the last
		// obstacle, a long countdown, the index of the bus_stop obstacle, and the obstacle count.
		// Here there are 3 training obstacles, and busStop 0 matches no index, since obstacles
		// count from 1.
		Add("Level_01_01", () => Stage(true, "final_L01_01_obstacle", false, 0, 3));
		// Four obstacles: number 2 is tagged bus_stop and number 4 gets the final tag.
		Add("Level_01_02", () => Stage(false, "final_L01_02_obstacle", false, 2, 4));
		Add("Level_02_01", () => Stage(false, "final_L02_01_obstacle", false, 0, 4));
		Add("Level_02_02", () => Stage(false, "final_L02_02_obstacle", false, 0, 4));
		Add("Level_03_01", () => Stage(false, "final_L03_01_obstacle", false, 0, 5));
		Add("Level_03_02", () => Stage(false, "final_L03_02_obstacle", false, 0, 5));
		Add("Level_04_01", () => Stage(false, "final_L04_01_obstacle", true, 0, 6));
		// A null final tag leaves the last obstacle Untagged, because busStop 0 matches none.
		Add("Level_04_02", () => Stage(false, null, true, 0, 6));
		Add("Level_Endless", () => Stage(false, null, false, 0, 10));
		// Complete takes the LevelComplete method that Level select calls, the Replay method or
		// null for no Replay button, and whether the katana sound plays.
		Add("Level_Complete_01", () => Complete("LevelMenu_One", "ReplayLevel01_01", false));
		Add("Level_Complete_01_2", () => Complete("LevelMenu_Two", "ReplayLevel01_02", false));
		Add("Level_Complete_02_1", () => Complete("LevelMenu_Two", "ReplayLevel02_01", false));
		Add("Level_Complete_02_2", () => Complete("LevelMenu_Three", "ReplayLevel02_02", false));
		Add("Level_Complete_03_1", () => Complete("LevelMenu_Three", null, true));
		Add("Level_Complete_03_2", () => Complete("LevelMenu_Four", null, false));
		Add("Level_Complete_04_1", () => Complete("LevelMenu_Four", null, false));
	}

	/// <summary>
	/// The name is printed when the builder runs, so loads the game asks for through SceneManager
	/// show in the output too.
	/// </summary>
	static void Add(string name, Action build)
	{
		Host.AddScene(name, () =>
		{
			Console.WriteLine("scene " + name);
			build();
		});
	}

	/// <summary>
	/// Objects are found by name through GameObject.Find and Host.Click, which take the first one
	/// created; names within a scene must differ for a click to reach the intended button.
	/// </summary>
	static T New<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Adds to the component's own GameObject, so calls chain to put several components on one
	/// object.
	/// </summary>
	static T With<T>(this Component component) where T : Component
	{
		return component.gameObject.AddComponent<T>();
	}

	static AudioClip Sound(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	/// <summary>
	/// A disabled image drops out of Look and blocks clicks on a Button sharing its object.
	/// </summary>
	static Image Picture(string name, bool shown)
	{
		var image = New<Image>(name);
		image.sprite = Art(name);
		image.enabled = shown;
		return image;
	}

	static Text Words(string name, string text, bool shown)
	{
		var words = New<Text>(name);
		words.text = text;
		words.enabled = shown;
		return words;
	}

	/// <summary>A button with its Image and Animator; hidden means both Button and Image disabled.</summary>
	static Button Press(string name, bool shown, params Action[] onClick)
	{
		// The Image comes first, then the Button and Animator on the same object, where
		// Button.image and Button.animator find them with GetComponent. Listeners run in the order
		// given.
		var button = Picture(name, shown).With<Button>();
		button.With<Animator>();
		button.enabled = shown;
		foreach (var call in onClick)
			button.onClick.AddListener(call);
		return button;
	}

	/// <summary>A main menu button, whose exit animation takes it off the screen.</summary>
	static FE_mainmenu MainMenuButton(Button button)
	{
		// 0.25 s, or 15 frames, after the isExit trigger, the button and its image both turn off,
		// so Host.Click refuses it from then on.
		button.animator.Clip("isExit", (0.25f, () => button.enabled = button.image.enabled = false));
		return button.With<FE_mainmenu>();
	}

	/// <summary>Sets a script's fields by name, as the scene file does.</summary>
	static void Wire(object target, Dictionary<string, object> fields)
	{
		// Every key must name a public instance field of the target's type; GetField gives null
		// otherwise, and SetValue on it then throws.
		foreach (var field in fields)
			target.GetType().GetField(field.Key).SetValue(target, field.Value);
	}

	/// <summary>A listener that calls a script's method by name, as the scene file does.</summary>
	static Action Call(object target, string method)
	{
		// The method is looked up at each click, not here. It must be public and take no
		// arguments, since Invoke passes none.
		return () => target.GetType().GetMethod(method).Invoke(target, null);
	}

	static void FrontEnd()
	{
		// The listeners below capture this variable, not its value. It is set near the end, and
		// clicks only come once the builder has returned.
		FE_Script fe = null;
		var wire = new Dictionary<string, object>();
		wire["myLevelStatus"] = New<LevelStatus>("LevelStatus");
		var bg = New<FE_bg>("Background");
		bg.With<Animator>();
		var mainBg = New<FE_bg>("Main Background");
		mainBg.SFXRunOffscreen = Sound("Run offscreen", 1f);
		// The run-offscreen sound plays 0.3 s, or 18 frames, after the isPlayPressed trigger.
		mainBg.With<Animator>().Clip("isPlayPressed", (0.3f, mainBg.Audio_runoffscreen));
		wire["GetBG"] = bg;
		wire["GetMainBG"] = mainBg;
		wire["myCalrelio"] = New<SpriteRenderer>("Studio logo");
		wire["myPresents"] = New<SpriteRenderer>("Presents");
		var titleSprite = New<SpriteRenderer>("Title");
		var title = titleSprite.With<FE_maintitle>();
		title.SFXMainTitle_Appear = Sound("Title appear", 1.5f);
		// With no trigger this is the start clip. It plays from the Animator's first tick, so the
		// title sound comes 1 s after the scene loads.
		title.With<Animator>().Clip(null, (1f, title.MainTitleAppearSFX));
		wire["myMaintitle"] = titleSprite;
		wire["GetMainTitle"] = title;
		wire["myMainTitleSFX"] = title.With<AudioSource>();
		// ShowMainMenu runs before SlideTitle, in listener order.
		wire["myPlayButton"] = Press("Play", true, () => fe.ShowMainMenu(), title.SlideTitle);
		// Declared before the button so its listener can capture it; MainMenuButton needs the
		// button, so the value comes two lines later.
		FE_mainmenu story = null;
		var levelMode = Press("Level Mode", false, () => story.StoryModeSelected(), () => fe.LevelMode());
		story = MainMenuButton(levelMode);
		var endless = Press("Endless", false, () => fe.Start_Endless());
		var info = Press("Info", false, () => fe.ShowInfo());
		wire["myLevelModeButton"] = levelMode;
		wire["myEndlessModeButton"] = endless;
		wire["myInfoButton"] = info;
		wire["GetMainMenu_story"] = story;
		wire["GetMainMenu_endless"] = MainMenuButton(endless);
		wire["GetMainMenu_info"] = MainMenuButton(info);
		wire["myEndlessUnlock"] = Words("Endless locked", "Clear stage 1-2 to unlock Endless", true);
		wire["myInfoCard"] = Picture("Info card", false);
		wire["myHelp"] = Picture("Help", false);
		var store = Press("Store", true);
		// The store script can only be added once the button's object exists, so its listener is
		// attached after Press.
		store.onClick.AddListener(store.With<Goto_Store>().LaunchSite);
		wire["backtoMM_button"] = Press("Back to main menu", false, () => fe.BackToMainMenu());
		wire["backtoLM_button"] = Press("Back to worlds", false, () => fe.BackToLevelMode());
		Action[] worlds = { () => fe.DisplayLevel01(), () => fe.DisplayLevel02(), () => fe.DisplayLevel03(), () => fe.DisplayLevel04() };
		for (int n = 1; n <= 4; n++)
			wire[$"select_L{n}"] = Press($"World {n}", false, worlds[n - 1]);
		// Indexed by stage: world n, stage m maps to 2n + m - 3, so 1-1 is 0, 1-2 is 1, 2-1 is 2
		// and 4-2 is 7.
		Action[] starts = { () => fe.StartLevelOne_01(), () => fe.StartLevel01_02(), () => fe.StartLevel02_01(), () => fe.StartLevel02_02(),
			() => fe.StartLevel03_01(), () => fe.StartLevel03_02(), () => fe.StartLevel04_01(), () => fe.StartLevel04_02() };
		for (int n = 1; n <= 4; n++)
		{
			wire[$"level0{n}_header"] = Press($"World {n} header", false);
			wire[$"Level0{n}_Description"] = Words($"World {n} description", $"World {n}: two stages", false);
			for (int m = 1; m <= 2; m++)
			{
				var stage = Press($"Stage {n}-{m}", false, starts[2 * n + m - 3]);
				wire[$"level0{n}_0{m}"] = stage;
				wire[$"level0{n}_0{m}script"] = stage.With<FE_mainmenu>();
				// Every stage but 1-1 starts with the locked picture, and the unlocked one is
				// wired to the matching UL field, such as level01_02UL.
				if (n + m > 2)
				{
					stage.image.sprite = Art($"Stage {n}-{m} locked");
					wire[$"level0{n}_0{m}UL"] = Art($"Stage {n}-{m}");
				}
			}
		}
		New<FE_Audio>("Music").With<AudioSource>();
		// Made last because Host runs Awake and Start in creation order, so every other object has
		// run its Start before this script's Start.
		fe = New<FE_Script>("FE_Script");
		Wire(fe, wire);
		// The title holds the script directly, outside the wired fields.
		title.myFE_Script = fe;
	}

	/// <summary>
	/// A stage; the training stage takes the _Training scripts. The obstacles are 15 apart, a second
	/// at their speed, so a player can hit each in turn; the last one carries the final tag.
	/// </summary>
	static void Stage(bool training, string finalTag, bool longCount, int busStop, int count)
	{
		var status = New<LevelStatus>("LevelStatus");
		var music = New<Level_Audio>("Music");
		music.With<AudioSource>();
		music.myLVL01ClipEnter = Sound("Stage intro", 2f);
		music.myLVL01ClipLoop = Sound("Stage loop", 16f);
		music.myFailClipEnter = Sound("Fail intro", 1f);
		music.myFailClipLoop = Sound("Fail loop", 8f);
		var backpack = New<SpriteRenderer>("Backpack");
		var katana = New<SpriteRenderer>("Katana");
		backpack.enabled = katana.enabled = false;
		var props = new[] { New<NinjaProps>("Prop 1"), New<NinjaProps>("Prop 2") };
		var ninja = New<CSNinjaController>("Ninja");
		ninja.transform.position = new Vector3(-5, 0, 0);
		ninja.With<AudioSource>();
		ninja.moves = 1;
		ninja.myLevelStatus = status;
		ninja.ninjaBackPack = backpack;
		ninja.ninjaKatana = katana;
		ninja.myNinjaProps = props[0];
		ninja.myNinjaProps2 = props[1];
		ninja.myLevelAudio = music;
		ninja.SFXPlayerPunch = Sound("Punch", 0.3f);
		ninja.SFXPlayerSlash = Sound("Slash", 0.3f);
		ninja.SFXPlayerGetHit = Sound("Get hit", 0.5f);
		ninja.SFXPlayerFootStep = Sound("Footstep", 0.2f);
		ninja.SFXPlayerHitFloor = Sound("Hit floor", 0.4f);
		foreach (var prop in props)
		{
			prop.With<Animator>();
			prop.myNinja = ninja;
		}
		// Each attack turns on this box for 0.1 s: it reaches from x -4 to 0, just ahead of the fail window.
		var attack = New<Collider2D>("Attack");
		attack.gameObject.tag = "Player";
		attack.transform.SetParent(ninja.transform);
		attack.transform.localPosition = new Vector3(3, 0, 0);
		attack.size = new Vector2(4, 1);
		attack.enabled = false;
		(float, Action) reach = (0f, () => attack.enabled = true), back = (0.1f, () => attack.enabled = false);
		var moves = ninja.With<Animator>();
		// Events with the same time run in array order within one tick, so the sound plays before
		// the box opens.
		moves.Clip("isPunching", (0f, ninja.PunchSFX), reach, back);
		moves.Clip("isKicking", (0f, ninja.PunchSFX), reach, back);
		moves.Clip("isSlashing", (0f, ninja.SlashSFX), reach, back);
		moves.Clip("isFail", (0.3f, ninja.HitFloorSFX));
		// With a null trigger, the footstep is the start clip, played once from the first tick.
		moves.Clip(null, (0f, ninja.FootStepSFX));
		// The order matters: these are wired below by index as foreground, middle and sky.
		var scrollers = new[] { New<CSOffsetScroller>("Foreground"), New<CSOffsetScroller>("Middleground"), New<CSOffsetScroller>("Sky") };
		foreach (var scroller in scrollers)
			scroller.With<Renderer>();
		var ready = Picture("Ready", false);
		var go = Picture("GO", false);
		Component countdown;
		FailCounter failCounter = null;
		if (training)
		{
			// Load has already removed every object not kept, so a failcounter found here was kept
			// across loads; otherwise a new one is made.
			failCounter = GameObject.Find("failcounter")?.GetComponent<FailCounter>() ?? New<FailCounter>("failcounter");
			var counter = New<Countdown_Training>("Countdown");
			counter.myReady = ready;
			counter.myGo = go;
			counter.myInstruction_01 = Words("Instructions", "Tap to strike each obstacle before it reaches you", false);
			counter.myfailcounter = failCounter;
			countdown = counter;
		}
		else
		{
			var counter = New<Countdown>("Countdown");
			counter.myReady = ready;
			counter.myGo = go;
			counter.DoLongCount = longCount;
			countdown = counter;
		}
		var tryAgain = Press("Try Again", false);
		var exit = Press("Exit", false);
		// Built from a Type, so the result is a plain Component and its fields are set by name
		// through Wire.
		var mover = new GameObject("Obstacles").AddComponent(training ? typeof(ObsMover_Training) : typeof(ObsMover));
		// With the mover at x 10 and obstacles 15 apart locally, obstacle i starts at world x 10 +
		// 15i: 25, 40, 55 and so on.
		mover.transform.position = new Vector3(10, 0, 0);
		Wire(mover, new() { ["ninjastuff"] = ninja, ["scrollcontrolFG"] = scrollers[0], ["scrollcontrolMG"] = scrollers[1], ["scrollcontrolBG"] = scrollers[2],
			[training ? "myLevelCounter" : "myLevelCounter2"] = countdown, ["myTryAgainButton"] = tryAgain, ["myExitButton"] = exit });
		tryAgain.onClick.AddListener(Call(mover, "RestartLevelMe"));
		exit.onClick.AddListener(Call(mover, "ExitToMainMenu"));
		// On the training exit, ExitToMainMenu runs before the count resets.
		if (training)
			exit.onClick.AddListener(failCounter.ResetCount);
		var obstacles = new List<Component>();
		for (int i = 1; i <= count; i++)
		{
			var obstacle = new GameObject($"Obstacle {i}");
			// Only the last obstacle gets the final tag; any other gets bus_stop where i equals
			// busStop. With count 4 and busStop 2, obstacle 2 is bus_stop and obstacle 4 gets the
			// final tag.
			obstacle.tag = i == count && finalTag != null ? finalTag : i == busStop ? "bus_stop" : "Untagged";
			obstacle.transform.SetParent(mover.transform);
			obstacle.transform.localPosition = new Vector3(15 * i, 0, 0);
			obstacle.AddComponent<Animator>();
			obstacle.AddComponent<Collider2D>();
			var script = obstacle.AddComponent(training ? typeof(ObstacleIndiv_Training) : typeof(ObstacleIndiv));
			// No AudioSource is added in this loop, so this line needs one already on the
			// obstacle, such as one AddComponent brings in for a RequireComponent on the script's
			// type.
			script.GetComponent<AudioSource>().clip = Sound("Obstacle hit", 0.5f);
			Wire(script, new() { ["masterMover"] = mover, ["ninjastuff"] = ninja, ["myLevelStatus"] = status, [training ? "VFXdust" : "VFX"] = obstacle.AddComponent<ParticleSystem>() });
			obstacles.Add(script);
		}
		for (int i = 1; i <= count; i++)
		{
			var marker = Picture($"Marker {i}", true);
			marker.With<Animator>();
			// One marker per obstacle: marker i is wired to obstacle i - 1 in the list.
			Wire(marker.gameObject.AddComponent(training ? typeof(UI_Obs_Training) : typeof(UI_Obs_Remaining)), new() { [training ? "CSObsIndivTrain" : "CSObsIndiv"] = obstacles[i - 1] });
		}
		var camera = New<MyGameCam>("Camera");
		camera.With<Animator>();
		camera.ninjastuff = ninja;
		var fade = New<ScreenFade>("Fade");
		fade.With<Animator>();
		// The fade only exists from this point, so it is wired into each obstacle in a second
		// pass.
		foreach (var obstacle in obstacles)
			Wire(obstacle, new() { ["myScreenFade"] = fade });
	}

	/// <summary>
	/// A level-complete screen: "Level select" opens the world of the stage just unlocked, and
	/// "Replay" is there where LevelComplete has that stage's Replay method.
	/// </summary>
	static void Complete(string levelMenu, string replay, bool katana)
	{
		var status = New<LevelStatus>("LevelStatus");
		var window = New<LevelComplete>("Window");
		window.myLevelStatus = status;
		window.SFXlevelcomplete = Sound("Level complete", 2f);
		window.ItemFX = window.With<ParticleSystem>();
		var sounds = window.With<LC_Audio>();
		sounds.SFX_Busleave = Sound("Bus leave", 2f);
		sounds.SFX_KatanaPick = Sound("Katana pick", 1f);
		// Times are seconds from the start clip's first tick; events sharing a time run in list
		// order.
		var events = new List<(float, Action)> { (0.5f, window.levelcompleteAppearSFX), (0.5f, window.levelcompleteAppearFX),
			(1f, sounds.BusLeaveSFX), (1f, window.With<FE_LevelComplete>().doLevelComplete) };
		if (katana)
			events.Add((3f, sounds.KatanaPickSFX));
		window.With<Animator>().Clip(null, events.ToArray());
		// Level select calls the given LevelComplete method by name at click time.
		Press("Level select", true, Call(window, levelMenu));
		Press("Main menu", true, window.MainMenu);
		// Without a Replay method name, no Replay button is made.
		if (replay != null)
			Press("Replay", true, Call(window, replay));
	}
}

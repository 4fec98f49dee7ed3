// The scenes, built in code as the game's scenes hold them: each object named, wired and made in an
// order where every Start that another's Start calls has run. Clips are blank placeholders with a
// length; sprites are names.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	static readonly string[] stages = { "Level_01_01", "Level_01_02", "Level_02_01", "Level_02_02", "Level_03_01", "Level_03_02", "Level_04_01", "Level_04_02", "Level_Endless" };
	static readonly string[] completes = { "Level_Complete_01", "Level_Complete_01_2", "Level_Complete_02_1", "Level_Complete_02_2", "Level_Complete_03_1", "Level_Complete_03_2", "Level_Complete_04_1" };

	/// <summary>Build index = this order.</summary>
	public static void Register()
	{
		Add("Opening", () => New<OpeningLoad>("OpeningLoad"));
		Add("FrontEnd", FrontEnd);
		foreach (string name in stages)
			Add(name, () => Console.WriteLine($"{name} is not built yet"));
		foreach (string name in completes)
			Add(name, () => Console.WriteLine($"{name} is not built yet"));
	}

	static void Add(string name, Action build)
	{
		Host.AddScene(name, () =>
		{
			Console.WriteLine("scene " + name);
			build();
		});
	}

	static T New<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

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
		button.animator.Clip("isExit", (0.25f, () => button.enabled = button.image.enabled = false));
		return button.With<FE_mainmenu>();
	}

	/// <summary>Sets a script's fields by name, as the scene file does.</summary>
	static void Wire(object target, Dictionary<string, object> fields)
	{
		foreach (var field in fields)
			target.GetType().GetField(field.Key).SetValue(target, field.Value);
	}

	static void FrontEnd()
	{
		FE_Script fe = null;
		var wire = new Dictionary<string, object>();
		wire["myLevelStatus"] = New<LevelStatus>("LevelStatus");
		var bg = New<FE_bg>("Background");
		bg.With<Animator>();
		var mainBg = New<FE_bg>("Main Background");
		mainBg.SFXRunOffscreen = Sound("Run offscreen", 1f);
		mainBg.With<Animator>().Clip("isPlayPressed", (0.3f, mainBg.Audio_runoffscreen));
		wire["GetBG"] = bg;
		wire["GetMainBG"] = mainBg;
		wire["myCalrelio"] = New<SpriteRenderer>("Studio logo");
		wire["myPresents"] = New<SpriteRenderer>("Presents");
		var titleSprite = New<SpriteRenderer>("Title");
		var title = titleSprite.With<FE_maintitle>();
		title.SFXMainTitle_Appear = Sound("Title appear", 1.5f);
		title.With<Animator>().Clip(null, (1f, title.MainTitleAppearSFX));
		wire["myMaintitle"] = titleSprite;
		wire["GetMainTitle"] = title;
		wire["myMainTitleSFX"] = title.With<AudioSource>();
		wire["myPlayButton"] = Press("Play", true, () => fe.ShowMainMenu(), title.SlideTitle);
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
		store.onClick.AddListener(store.With<Goto_Store>().LaunchSite);
		wire["backtoMM_button"] = Press("Back to main menu", false, () => fe.BackToMainMenu());
		wire["backtoLM_button"] = Press("Back to worlds", false, () => fe.BackToLevelMode());
		Action[] worlds = { () => fe.DisplayLevel01(), () => fe.DisplayLevel02(), () => fe.DisplayLevel03(), () => fe.DisplayLevel04() };
		for (int n = 1; n <= 4; n++)
			wire[$"select_L{n}"] = Press($"World {n}", false, worlds[n - 1]);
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
				if (n + m > 2)
				{
					stage.image.sprite = Art($"Stage {n}-{m} locked");
					wire[$"level0{n}_0{m}UL"] = Art($"Stage {n}-{m}");
				}
			}
		}
		New<FE_Audio>("Music").With<AudioSource>();
		fe = New<FE_Script>("FE_Script");
		Wire(fe, wire);
		title.myFE_Script = fe;
	}
}

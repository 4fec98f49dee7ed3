// The start program: does the host's part. It loads the first scene, then reads one command a line:
// tap, click NAME, wait SECONDS, look.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Registers the scenes, loads Opening, then reads console lines until input ends and turns each
// into host calls: a tapped frame, a click on a named button, a run of frames for a number of
// seconds, or a printout of what is visible. Each command moves the scene forward only through
// Host, so any scene load the game asks for happens inside those frames.
Scenes.Register();
Host.Load("Opening");
string line;
while ((line = Console.ReadLine()) != null)
{
	// Splitting into at most two parts keeps a button name with spaces, such as Level Mode, in one
	// piece.
	string[] words = line.Trim().Split(' ', 2);
	if (words[0] == "tap")
		Host.Step(true);
	else if (words[0] == "click" && words.Length == 2)
	{
		if (!Host.Click(words[1]))
			Console.WriteLine($"no button to press: {words[1]}");
	}
	else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		Host.Run(seconds);
	else if (words[0] == "look")
		Look();
	else if (words[0] != "")
		Console.WriteLine($"unknown command: {line}");
}

static void Look()
{
	Console.WriteLine($"look: {Host.scene} at {Host.time:0.00} s");
	foreach (var o in Host.liveObjects)
	{
		var shown = new List<string>();
		var image = o.GetComponent<Image>();
		var button = o.GetComponent<Button>();
		if (image != null && image.enabled)
			shown.Add($"{(button == null ? "image" : button.enabled ? "button" : "locked button")} {(image.overrideSprite ?? image.sprite)?.name}");
		if (o.GetComponent<Text>() is Text text && text.enabled)
			shown.Add($"text \"{text.text}\"");
		if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.enabled)
			shown.Add("sprite");
		if (o.GetComponent<ObstacleIndiv>() != null || o.GetComponent<ObstacleIndiv_Training>() != null)
			shown.Add($"x {o.transform.position.x:0.00}");
		if (o.GetComponent<Animator>()?.lastTrigger is string trigger)
			shown.Add("trigger " + trigger);
		if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
			shown.Add($"sound {audio.clip.name} {audio.volume:0.##}");
		if (shown.Any())
			Console.WriteLine($"  {o.name}: {string.Join(", ", shown)}");
	}
	// News is cleared after printing, so each look shows only the sounds and particles since the
	// previous one.
	Host.news.ForEach(n => Console.WriteLine("  " + n));
	Host.news.Clear();
}

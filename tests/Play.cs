using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, no save file and the example's scenes.</summary>
public abstract class Play
{
	protected const string SaveFile = "LevelStat.unl";

	protected Play()
	{
		Host.Reset();
		File.Delete(SaveFile);
		Scenes.Register();
	}

	protected static void Load(string scene)
	{
		Host.Load(scene);
		Host.Step();
	}

	protected static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool Shown(string name)
	{
		return Get<Image>(name).enabled;
	}

	protected static void Click(string name)
	{
		Assert.True(Host.Click(name), "can't press " + name);
	}

	protected static float X(string obstacle)
	{
		return GameObject.Find(obstacle).transform.position.x;
	}

	/// <summary>Taps once the obstacle is well inside the attack's reach, then lets the tap lock pass.</summary>
	protected static void Hit(string obstacle)
	{
		while (X(obstacle) > -2)
			Host.Step();
		Host.Step(true);
		Host.Run(0.2f);
	}
}

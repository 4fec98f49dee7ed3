/*
 * Tests a stage run from start to finish: the countdown and music, obstacles scrolling in, the tap
 * lock, moves unlocked from the save file, and the fail and win flows, including the training
 * stage's fail counter. Each test loads a scene and advances the host clock, either by fixed
 * seconds or through Hit and RunUntilFail. It then checks animator triggers, audio clip names,
 * obstacle x positions and the messages in Host.news.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
	/// <summary>
	/// Steps one frame at a time with no limit and no tap, so an obstacle eventually reaches the
	/// ninja and sets charFail.
	/// </summary>
	static void RunUntilFail()
	{
		while (!Get<CSNinjaController>("Ninja").charFail)
			Host.Step();
	}

	[Fact]
	public void Play_CountdownThenTapDestroysObstacleInReach()
	{
		Load("Level_01_02");
		Host.Run(1.5f);
		Assert.True(Shown("Ready"));
		Assert.Equal("Stage intro", Get<AudioSource>("Music").clip.name);
		Host.Run(1.5f);
		// When the 3-second countdown ends, the first obstacle starts at x = 25; 0.5 seconds later
		// it has moved left and the foreground texture has scrolled.
		Assert.Equal(25, X("Obstacle 1"));
		Assert.Equal("Stage loop", Get<AudioSource>("Music").clip.name);
		Host.Run(0.5f);
		Assert.True(X("Obstacle 1") < 25);
		Assert.True(Get<Renderer>("Foreground").material.mainTextureOffset.x > 0);

		// This tap comes while the obstacle is still above x = -2, so the prop punches but the
		// obstacle survives.
		Host.Step(true);
		Host.Run(0.2f);
		Assert.False(Get<ObstacleIndiv>("Obstacle 1").isObjDestroyed);
		Assert.Equal("isPunching", Get<Animator>("Prop 1").lastTrigger);
		Assert.Equal("Punch", Get<AudioSource>("Ninja").clip.name);

		// Clearing news makes the particles check match only the hit that follows.
		Host.news.Clear();
		Hit("Obstacle 1");
		Assert.True(Get<ObstacleIndiv>("Obstacle 1").isObjDestroyed);
		Assert.Equal("isHit", Get<Animator>("Obstacle 1").lastTrigger);
		Assert.Contains("particles Obstacle 1", Host.news);
		Assert.True(Get<AudioSource>("Obstacle 1").isPlaying);
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("Marker 1"));
		Assert.NotNull(GameObject.Find("Marker 2"));
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("Obstacle 1"));
	}

	[Fact]
	public void Tap_WithinAnEighthOfASecondIsIgnored()
	{
		Load("Level_01_02");
		var ninja = Get<Animator>("Ninja");
		// The first tap starts the lock. A tap 0.1 seconds later adds no trigger, but one at 0.15
		// seconds, past an eighth of a second, punches.
		Host.Step(true);
		ninja.lastTrigger = null;
		Host.Run(0.1f);
		Host.Step(true);
		Assert.Null(ninja.lastTrigger);
		Host.Run(0.05f);
		Host.Step(true);
		Assert.Equal("isPunching", ninja.lastTrigger);
	}

	[Theory]
	[InlineData("", 1, false, false)]
	[InlineData("unlockLevel_2_1", 2, true, false)]
	[InlineData("unlockLevel_2_1 unlockLevel_3_2", 3, true, true)]
	public void Unlocks_AddKickWithBackpackAndSlashWithKatana(string saved, int moves, bool backpack, bool katana)
	{
		// The save file holds space-separated unlock keys. An empty file gives 1 move with no
		// backpack; the key unlockLevel_2_1 gives 2 moves and shows the backpack.
		File.WriteAllText(SaveFile, saved);
		Load("Level_02_02");
		var ninja = Get<CSNinjaController>("Ninja");
		Assert.Equal(moves, ninja.moves);
		Assert.Equal(backpack, Get<Renderer>("Backpack").enabled);
		Assert.Equal(katana, Get<Renderer>("Katana").enabled);
		Host.Run(3);
		// Selects the last unlocked move, so 3 moves gives index 2, which the expected-trigger
		// array maps to isSlashing.
		ninja.nextAction = moves - 1;
		Hit("Obstacle 1");
		Assert.Equal(new[] { "isPunching", "isKicking", "isSlashing" }[moves - 1], Get<Animator>("Ninja").lastTrigger);
		Assert.True(Get<ObstacleIndiv>("Obstacle 1").isObjDestroyed);
	}

	[Fact]
	public void Fail_StopsTheRunAndOffersTryAgain()
	{
		Load("Level_01_02");
		Host.news.Clear();
		RunUntilFail();
		Assert.Equal("isFail", Get<Animator>("Ninja").lastTrigger);
		Assert.Equal("isFail", Get<Animator>("Prop 2").lastTrigger);
		Assert.Equal("Fail intro", Get<AudioSource>("Music").clip.name);
		Assert.Contains("one-shot Get hit 0.8", Host.news);
		// The camera's fail trigger appears one frame after the ninja's.
		Host.Step();
		Assert.Equal("isCharFail", Get<Animator>("Camera").lastTrigger);
		Host.Run(0.4f);
		Assert.Equal("Hit floor", Get<AudioSource>("Ninja").clip.name);
		Host.Run(0.9f);
		// At 1.3 seconds after the fail the buttons are still hidden; 0.3 seconds later they show,
		// obstacles have stopped and the sky's scroll speed is 0.
		Assert.False(Shown("Try Again") || Shown("Exit"));
		Assert.Equal("Fail loop", Get<AudioSource>("Music").clip.name);
		float stopped = X("Obstacle 2");
		Host.Run(0.3f);
		Assert.True(Shown("Try Again") && Shown("Exit"));
		Assert.Equal(stopped, X("Obstacle 2"));
		Assert.Equal(0, Get<CSOffsetScroller>("Sky").scrollSpeed);

		// Try Again reloads the same stage with charFail cleared and obstacle 1 back at x = 25.
		Click("Try Again");
		Assert.Equal("Level_01_02", Host.scene);
		Assert.False(Get<CSNinjaController>("Ninja").charFail);
		Assert.Equal(25, X("Obstacle 1"));
	}

	[Theory]
	[InlineData("Level_01_02", 4, "unlockLevel_2_1", "Level_Complete_01_2", true)]
	[InlineData("Level_04_01", 6, "unlockLevel_4_2", "Level_Complete_04_1", false)]
	public void FinalObstacle_SavesUnlockAndLoadsLevelComplete(string stage, int count, string key, string complete, bool busStop)
	{
		Load(stage);
		Host.Run(3);
		for (int i = 1; i <= count; i++)
			Hit($"Obstacle {i}");
		Assert.Contains(key, File.ReadAllText(SaveFile));
		Assert.Equal("isWin", Get<Animator>("Ninja").lastTrigger);
		Assert.Equal("isWin", Get<Animator>("Prop 1").lastTrigger);
		Assert.Equal("isGameWon", Get<Animator>("Fade").lastTrigger);
		// In Level_01_02, Obstacle 2 still exists after every hit; in Level_04_01 it does not.
		Assert.Equal(busStop, GameObject.Find("Obstacle 2") != null);
		// The last obstacle stays still after the win, and the level-complete scene loads within 1
		// second.
		float stopped = X($"Obstacle {count}");
		Host.Run(0.5f);
		Assert.Equal(stopped, X($"Obstacle {count}"));
		Host.Run(0.5f);
		Assert.Equal(complete, Host.scene);
	}

	[Fact]
	public void Training_InstructionsFailCountAndClear()
	{
		Load("Level_01_01");
		// Seven fails in a row: the instructions show on fails 0, 1 and 5. After the seventh fail,
		// Exit returns to FrontEnd and the count resets to 0.
		for (int fails = 0; fails <= 6; fails++)
		{
			Host.Run(1);
			Assert.Equal(fails < 2 || fails == 5, Get<Text>("Instructions").enabled);
			RunUntilFail();
			Host.Run(2);
			Assert.Equal(fails + 1, Get<FailCounter>("failcounter").timesFailed);
			Click(fails < 6 ? "Try Again" : "Exit");
		}
		Assert.Equal("FrontEnd", Host.scene);
		Assert.Equal(0, Get<FailCounter>("failcounter").timesFailed);

		Load("Level_01_01");
		Host.Run(5.8f);
		for (int i = 1; i <= 3; i++)
			Hit($"Obstacle {i}");
		Assert.Contains("unlockLevel_1_2", File.ReadAllText(SaveFile));
		Assert.Equal("isWin", Get<Animator>("Prop 2").lastTrigger);
		float stopped = X("Obstacle 3");
		// One frame after the final hit is enough to stop the obstacles.
		Host.Step();
		Assert.Equal(stopped, X("Obstacle 3"));
		Host.Run(0.5f);
		Assert.Equal("Level_Complete_01", Host.scene);
	}
}

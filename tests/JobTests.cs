/*
 * Drives the game through command lines such as frames, click, walk, touch, break, hurt, grenade
 * and fire. It then checks the engine's level, the draws and sounds it recorded, and fields of
 * scripts. Frames last 1/60 s, so 60 frames is one second, and clicks are GUI points in pixels
 * from the top left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job.
public class JobTests : Play
{
	[Fact]
	public void introChangesBackdropAndStartGameLoadsTheGame()
	{
		// 1000 frames is about 16.7 s; the next 70 are about 1.17 s and the 30 after them half a
		// second.
		run("frames 1000");
		Assert.Equal("title_backdrop1", backdrop());
		run("frames 70");
		Assert.Equal("title_backdrop2", backdrop());
		run("frames 30");
		Assert.Equal("title_backdrop3", backdrop());
		Assert.True(shows("START GAME"));

		run(startGame);
		Assert.Equal(1, Engine.level);
	}

	[Fact]
	public void howToPlayWalksItsPages()
	{
		run(howToPlay);
		Assert.Equal("title_backdrop6", backdrop());
		run("click 500 540"); // NEXT
		Assert.Equal("title_backdrop7", backdrop());
		run("click 350 540"); // NEXT
		Assert.Equal("title_backdrop8", backdrop());
		run("click 500 540"); // PREV
		Assert.Equal("title_backdrop7", backdrop());
		run(exit, "frames 1");
		Assert.Equal("title_backdrop3", backdrop());
		Assert.True(shows("HOW TO PLAY"));
	}

	[Fact]
	public void highScoreUnlocksCheatsThatTheGameReads()
	{
		// A saved best of 3500 unlocks the first two cheats and leaves the last two locked.
		PlayerPrefs.SetInt("Player Score", 3500);
		run(unlockables);
		TitleGUI title = script<TitleGUI>("TitleGUI");
		Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { title.cheat1, title.cheat2, title.cheat3, title.cheat4 });
		Assert.True(shows("EARN HIGH SCORE OF 6000 TO UNLOCK"));

		UnlockableController cheats = script<UnlockableController>("UnlockableController");
		run("click 700 220"); // STRANGE MUSIC: OFF
		Assert.True(cheats.strangeMusic);
		run("click 700 220"); // ON
		Assert.False(cheats.strangeMusic);
		// A third click turns the music cheat on again. The UnlockableController outlives the load
		// of level 1, so the game's first frame plays cheatMusic.
		run("click 700 220", exit, startGame, "frames 1");
		Assert.Equal("cheatMusic", Engine.sounds.Last().clip);
	}

	[Fact]
	public void optionsApplyResolutionQualityAndShowFps()
	{
		run(options, "click 670 210"); // DISPLAY FPS: OFF
		// Two steps of resolution reach 800 x 600, and one quality step left moves from Good to
		// Simple, the entry before it in QualityLevel.
		run("click 840 160", "click 840 160"); // resolution =>
		Assert.True(shows("800 x 600"));
		Assert.True(shows("Good"));
		run("click 500 260"); // quality <=
		Assert.True(shows("Simple"));
		run("click 600 540"); // APPLY
		Assert.Equal((800, 600), (Screen.width, Screen.height));
		Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);

		run(exit, startGame, "frames 1");
		// The stub's frame time is fixed at 1/60 s, so HUD's 1 / Time.deltaTime reads 60.
		Assert.True(shows("FPS: 60"));
	}

	[Fact]
	public void creditsExitAndQuit()
	{
		run(credits);
		Assert.Equal("title_backdrop5", backdrop());
		run(exit);
		Assert.Equal("title_backdrop3", backdrop());
		Assert.False(Engine.quit);
		run(quit);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void gameOverWhenHealthRunsOutThenTryAgainOrMainMenu()
	{
		run(startGame);
		die();
		Assert.Equal(2, Engine.level);
		run("click 400 590"); // Try Again?
		Assert.Equal(1, Engine.level);
		die();
		run("click 900 590"); // Main Menu
		Assert.Equal(0, Engine.level);
	}

	[Fact]
	public void brokenPropsScoreAsOneComboBanked3SecondsAfterTheLastHit()
	{
		run(startGame, "frames 1", "break Wood Box", "frames 120", "break Stone Block", "break Metal Crate", "frames 1");
		ScoreController score = script<ScoreController>("ScoreController");
		// Three hits whose points sum to 60 make the open combo 60 x 3, which is later banked as
		// 180 and saved as the high score.
		Assert.True(shows("COMBO: 60 x 3"));
		// The last hit comes after 121 frames. With 170 more, 171 frames or 2.85 s have passed
		// without a hit, so nothing is banked; 20 more make about 3.18 s, past the 3 s.
		run("frames 170");
		Assert.Equal(0, score.getScore());
		run("frames 20");
		Assert.Equal((10 + 20 + 30) * 3, score.getScore());
		Assert.True(shows("SCORE: 180"));
		Assert.True(shows("HIGH SCORE: 180"));
		Assert.Equal(180, PlayerPrefs.GetInt("Player Score"));
	}

	[Fact]
	public void soundCodesPlayTheirClipsAndMusicFollowsTheCheat()
	{
		run(startGame, "frames 1");
		Assert.Equal("defaultMusic", Engine.sounds.Last().clip);
		int before = Engine.sounds.Count;
		// Sixteen codes, 0 to 15, give the thirteen clips below in order, so three of the codes
		// play nothing.
		for (int code = 0; code <= 15; code++)
		{
			run("sound " + code);
		}
		string[] clips = { "wolfHurtClip", "woodClip", "stoneClip", "ironBreakClip", "ironStopClip", "attackClip", "speedStage1Clip",
			"speedStage2Clip", "speedStage3Clip", "zombieMoanClip", "zombieHitClip", "pigMoanClip", "pigHitClip" };
		Assert.Equal(clips, Engine.sounds.Skip(before).Select(s => s.clip));
		Assert.All(Engine.sounds.Skip(before), s => Assert.Equal(GameObject.Find("Player").transform.position, s.at));

		script<UnlockableController>("UnlockableController").strangeMusic = true;
		before = Engine.sounds.Count;
		run("frames 1");
		Assert.Contains(Engine.sounds.Skip(before), s => s.clip == "cheatMusic");
	}

	[Fact]
	public void speedGaugeTurnsFiveDegreesPerUnitOfSpeed()
	{
		// 0.3 a frame is 18 units a second, and 18 times 5 degrees is the 90 expected.
		run(startGame, "walk 0.3 0 10");
		Assert.Equal(90, Engine.drawn.Single(d => d.text == "texture").angle, 3);
	}

	[Fact]
	public void enemiesMoveByTypeAndContactHurtsAtMostEvery2Seconds()
	{
		run(startGame, "frames 1");
		Vector3 cheater = GameObject.Find("Zombie 0").transform.position;
		float[] before = { distance("Zombie 1"), distance("Zombie 2"), distance("Zombie 3") };
		run("frames 30");
		Assert.NotEqual(cheater, GameObject.Find("Zombie 0").transform.position);
		// The zombies start 35, 45 and 55 from the player. In 30 frames, half a second, Zombie 1
		// closes 4 units, 8 a second, and Zombie 2 closes 5, 10 a second. Zombie 3 keeps its
		// distance but turns to face -z, toward the player.
		Assert.Equal(before[0] - 4, distance("Zombie 1"), 2);
		Assert.Equal(before[1] - 5, distance("Zombie 2"), 2);
		Assert.Equal(before[2], distance("Zombie 3"));
		Assert.Equal(-1, GameObject.Find("Zombie 3").transform.forward.z);

		run("frames 100");
		HUD hud = script<HUD>("Camera");
		run("touch Zombie 0");
		Assert.Equal(12, hud.getHealth());
		run("touch Zombie 0", "touch Zombie 2", "touch Zombie 3");
		Assert.Equal(12, hud.getHealth());
		// Starting from 14 health, Zombie 0's touch took 2. Touching Zombie 0 again, or Zombies 2
		// and 3, took nothing, yet Zombie 1 takes 4 at once.
		run("touch Zombie 1");
		Assert.Equal(8, hud.getHealth());
		// 121 frames is just over 2 s, so Zombie 0 hurts again.
		run("frames 121", "touch Zombie 0");
		Assert.Equal(6, hud.getHealth());
		// touch runs no frame, so the HUD drawn last still shows 8 and not 6.
		Assert.True(shows("HEALTH: 8"));

		run("hurt Zombie 1 5");
		Assert.Equal(15, script<EnemyAI>("Zombie 1").health);
	}

	[Fact]
	public void standardEnemyRunsFromAFastPlayerClose()
	{
		// After 46 frames the player is at x -13.8; Zombie 1 started at x -35.
		run(startGame, "walk -0.3 0 46");
		float x = GameObject.Find("Zombie 1").transform.position.x;
		run("walk -0.3 0 4"); // 18 units a second, and within 15 of it
		Assert.True(GameObject.Find("Zombie 1").transform.position.x < x);
	}

	[Fact]
	public void grenadePushesPropsOutwardAndIsGoneAfterItsGrowth()
	{
		// The grenade appears at the player at the origin, with Wood Box 5 away along x, Stone
		// Block 6 along z and Metal Crate 7 along -x.
		run(startGame, "frames 1", "grenade", "frames 3");
		float near = Vector3.Distance(script<Rigidbody>("Wood Box").velocity, Vector3.zero);
		Assert.True(near > 0);
		Assert.Equal(near, Vector3.Distance(script<Rigidbody>("Stone Block").velocity, Vector3.zero), 3);
		run("frames 7");
		Assert.True(GameObject.Find("Grenade"));
		Assert.True(script<Rigidbody>("Wood Box").velocity.x > 0);
		Assert.True(script<Rigidbody>("Metal Crate").velocity.x < 0);
		Assert.Equal(Vector3.zero, script<Rigidbody>("Player").velocity);
		run("frames 10");
		Assert.False(GameObject.Find("Grenade"));
	}

	[Fact]
	public void projectileFiredAfter5SecondsExplodesGrowingAndGoesAfterItsBlast()
	{
		// 40 steps of 0.1 leave the player at x 4, next to Wood Box at x 5, and 300 frames pass
		// before firing.
		run(startGame, "walk 0.1 0 40", "frames 300", "fire", "frames 290");
		// Nothing is pushed 290 frames, about 4.83 s, after firing, but by 310 frames, about 5.17
		// s, Wood Box moves in +x.
		Assert.Equal(Vector3.zero, script<Rigidbody>("Wood Box").velocity);
		run("frames 20");
		Assert.True(script<Rigidbody>("Wood Box").velocity.x > 0);
		Assert.True(GameObject.Find("Projectile"));
		run("frames 20");
		Assert.True(script<Rigidbody>("Stone Block").velocity.z > 0);
		Assert.False(GameObject.Find("Projectile"));
	}
}

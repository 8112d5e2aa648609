/*
 * Drives the game through the shared command runner, with title clicks, frame steps, touches and
 * tallies, and checks scoring, the saved high score, end-of-stage bonuses, unlockable toggles and
 * how long a projectile stays.
 */
using System;
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void pointsGoByTheFirstMaterialFoundThenTheKind()
	{
		run(startGame, "frames 1");
		ScoreController score = script<ScoreController>("ScoreController");
		string[] names = { "Wood Fence", "STONE PLANK", "Metal Box", "Iron Tomb", "Stone Coffin", "Zombie", "Barrel", "Wooden Zombie", "Rock" };
		// Expected points, index for index with names; the last two score 0 but still raise the
		// multiplier by one, so nine calls leave it at 9.
		int[] points = { 1, 2, 30, 30, 20, 50, 40, 0, 0 };
		for (int i = 0; i < names.Length; i++)
		{
			int before = score.getPoints();
			score.addPoints(names[i]);
			Assert.Equal(before + points[i], score.getPoints());
		}
		Assert.Equal(names.Length, score.getMultiplier());
	}

	[Fact]
	public void aLowerGameKeepsTheSavedHighScore()
	{
		PlayerPrefs.SetInt("Player Score", 3500);
		run(startGame, "frames 5");
		Assert.Equal(3500, PlayerPrefs.GetInt("Player Score"));
		Assert.True(shows("HIGH SCORE: 3500"));
	}

	[Fact]
	public void tallyPaysTimeAndHealthBonusesOnlyAtTheirThresholds()
	{
		run(startGame, "tally", "frames 1");
		HUD hud = script<HUD>("Camera");
		ScoreController score = script<ScoreController>("ScoreController");
		// Time left times 10, plus 1000, plus the starting health of 14 times 10, plus 1000; the
		// sum is rounded up.
		float bonus = hud.getTime() * 10 + 1000 + 14 * 10 + 1000;
		Assert.Equal((int)Math.Ceiling(bonus), score.getPoints());
		Assert.Equal(1, score.getMultiplier());

		// Past the stage time, which stops at 0, with health below full.
		run("frames 190", "touch Zombie 1", "frames 11000");
		Assert.Equal(0, hud.getTime());
		run("tally", "frames 1");
		// One zombie touch leaves 10 health, so with time at 0 and health below 14 neither 1000
		// bonus is paid: 10 * 10 = 100.
		Assert.Equal(10 * 10, score.getPoints());
	}

	[Fact]
	public void godModeKeepsHealth()
	{
		PlayerPrefs.SetInt("Player Score", 10000);
		// With the saved score at 10000, the click at 700 340 switches god mode on before the game
		// starts.
		run(unlockables, "click 700 340", exit, startGame, "frames 150", "touch Zombie 1");
		Assert.Equal(14, script<HUD>("Camera").getHealth());
	}

	[Fact]
	public void titleLoadedAgainStartsItsChoicesOff()
	{
		PlayerPrefs.SetInt("Player Score", 3500);
		run(unlockables, "click 700 220", exit, startGame);
		die();
		run("click 900 590", "frames 1"); // Main Menu
		// Loading the title again must leave exactly one controller, with strange music off until
		// it is clicked again.
		UnlockableController cheats = Assert.Single(UnityEngine.Object.FindObjectsOfType<UnlockableController>());
		Assert.False(cheats.strangeMusic);
		run(unlockables, "click 700 220");
		Assert.True(cheats.strangeMusic);
	}

	[Fact]
	public void projectileFiredInTheFirst5SecondsStaysUntilSetToClone()
	{
		// The shot is fired within the first 5 seconds, and the box still has no velocity 400
		// frames later.
		run(startGame, "walk 0.1 0 40", "fire", "frames 400");
		Assert.Equal(Vector3.zero, script<Rigidbody>("Wood Box").velocity);
		run("touch Projectile", "frames 1");
		Assert.True(GameObject.Find("Projectile"));
		script<projectileAttack>("Projectile").setToClone(true);
		run("touch Projectile", "frames 1");
		Assert.False(GameObject.Find("Projectile"));
	}
}

using UnityEngine;

/// <summary>
/// Builds the game's levels as its scenes hold them: 0 the title, 1 the game, 2 game over. Art and clips
/// are blank placeholders named after the field they fill.
/// </summary>
public static class Levels
{
	public static void register()
	{
		Engine.register(0, title);
		Engine.register(1, game);
		Engine.register(2, gameOver);
	}

	static void title()
	{
		new GameObject("UnlockableController").AddComponent<UnlockableController>();
		GameObject menu = new GameObject("TitleGUI");
		menu.AddComponent<AudioSource>().clip = new AudioClip("click");
		add<TitleGUI>(menu);
	}

	static void game()
	{
		new GameObject("Terrain").tag = "Terrain";

		GameObject player = body("Player", 0, 0);
		player.tag = "Player";
		player.AddComponent<tpController>();

		GameObject cam = new GameObject("Camera");
		cam.AddComponent<HUD>();
		cam.AddComponent<AudioSource>();
		add<SpeedGauge>(cam).target = player;

		add<SoundControl>(new GameObject("SoundController"));
		new GameObject("ScoreController").AddComponent<ScoreController>();

		// Each type where its own branch runs: 0 under 30 from the player, 1 under 40, 2 under 50, 3 between 50 and 60.
		enemy(0, 10, 20, 0);
		enemy(1, 20, -35, 0);
		enemy(2, 30, 0, 45);
		enemy(3, 40, 0, 55);

		body("Wood Box", 5, 0);
		body("Stone Block", 0, 6);
		body("Metal Crate", -7, 0);
	}

	static void gameOver()
	{
		GameObject screen = new GameObject("GameOver");
		screen.AddComponent<AudioSource>().clip = new AudioClip("click");
		add<GameOver>(screen);
	}

	//An object with a collider and a rigidbody, at x, z.
	static GameObject body(string name, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		go.AddComponent<Collider>();
		go.AddComponent<Rigidbody>();
		return go;
	}

	static void enemy(int type, float health, float x, float z)
	{
		EnemyAI ai = body("Zombie " + type, x, z).AddComponent<EnemyAI>();
		ai._type = type;
		ai.health = health;
	}

	//Adds the script with each empty texture and clip field filled by a placeholder named after it.
	static T add<T>(GameObject go) where T : Component, new()
	{
		T script = go.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture2D))
			{
				field.SetValue(script, new Texture2D(field.Name));
			}

			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(script, new AudioClip(field.Name));
			}
		}
		return script;
	}
}

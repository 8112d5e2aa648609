/*
 * Turns each typed command into engine actions and answers with a report of the last frame. start
 * resets the engine, registers the levels and loads the title without running a frame. run parses
 * one line, acts on the scene and appends the report. Only frames, click and walk advance time, so
 * the drawn lines show the effects of other commands only after a later frame. Two static counters
 * let report print the level only when it changes and each sound only once.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part of each typed command, then tells what the last frame showed.
/// </summary>
public static class Commands
{
	private static int shownLevel;
	private static int soundsShown;

	//Starts the game over at the title.
	public static string start()
	{
		Engine.reset();
		Levels.register();
		Engine.loadLevel(0);
		shownLevel = -1;
		soundsShown = 0;
		return report();
	}

	//Runs one command line; NAME is the rest of the line.
	public static string run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
		{
			return "";
		}

		// The line is trimmed first so that it begins with the first word; for example "touch
		// Zombie 0" gives the name "Zombie 0".
		string name = line.Trim().Substring(word[0].Length).Trim();
		string told = "";
		switch (word[0])
		{
			case "frames":
				// A missing or non-numeric count throws here, and Program prints the message and
				// reads on.
				int frames = int.Parse(word[1]);
				for (int i = 0; i < frames; i++)
				{
					Engine.frame();
				}
				break;

			case "click":
				Engine.click(float.Parse(word[1]), float.Parse(word[2]));
				break;

			case "walk":
				Vector3 step = new Vector3(float.Parse(word[1]), 0, float.Parse(word[2]));
				int steps = int.Parse(word[3]);
				// The player moves before each frame so that tpController sees the step: 0.3 a
				// frame at 60 frames a second is 18 units a second.
				for (int i = 0; i < steps; i++)
				{
					find("Player").transform.position += step;
					Engine.frame();
				}
				break;

			case "grenade":
				GameObject grenade = new GameObject("Grenade");
				grenade.transform.position = find("Player").transform.position;
				grenade.AddComponent<AoERange>();
				break;

			case "fire":
				GameObject shot = new GameObject("Projectile");
				shot.transform.position = find("Player").transform.position;
				shot.AddComponent<Collider>();
				shot.AddComponent<Rigidbody>();
				shot.AddComponent<projectileAttack>();
				break;

			case "touch":
				GameObject other = find(name);
				Collision contact = new Collision(find("Player").GetComponent<Collider>());
				other.SendMessage("OnCollisionEnter", contact);
				other.SendMessage("OnCollisionStay", contact);
				other.SendMessage("OnCollisionExit", contact);
				break;

			case "break":
				// The prop is found first, so an unknown name throws before any points are added.
				GameObject prop = find(name);
				find("ScoreController").GetComponent<ScoreController>().addPoints(name);
				UnityEngine.Object.Destroy(prop);
				break;

			case "hurt":
				// The last word is the damage: "hurt Zombie 1 5" has name "Zombie 1 5", which
				// loses the "5" and is trimmed to "Zombie 1".
				name = name.Substring(0, name.Length - word[word.Length - 1].Length).Trim();
				EnemyAI enemy = find(name).GetComponent<EnemyAI>();
				enemy.reduceHealth(float.Parse(word[word.Length - 1]));
				told = name + " health " + enemy.health + "\n";
				break;

			case "sound":
				find("SoundController").GetComponent<SoundControl>().playSound(float.Parse(word[1]), find("Player").transform.position);
				break;

			case "tally":
				find("ScoreController").GetComponent<ScoreController>().tallyFinal = true;
				break;

			default:
				return "unknown command: " + line + "\n";
		}

		return told + report();
	}

	static GameObject find(string name)
	{
		GameObject go = GameObject.Find(name);
		// GameObject.Find gives null when no object has the name, and the message of this
		// exception is what Program prints.
		if (!go)
		{
			throw new ArgumentException("no object named " + name);
		}
		return go;
	}

	//The level when one was loaded, what the last frame drew, the sounds since the last report and the bodies.
	public static string report()
	{
		StringBuilder text = new StringBuilder();
		if (Engine.level != shownLevel)
		{
			shownLevel = Engine.level;
			text.AppendLine("level " + shownLevel);
		}

		foreach (var drawn in Engine.drawn)
		{
			text.AppendLine(drawn.kind + " " + drawn.rect + " " + drawn.text + (drawn.angle != 0 ? " turned " + drawn.angle : ""));
		}

		// Only sounds after soundsShown are printed, one line per clip in order of first play,
		// with the last position and a count when there is more than one play; three plays of a
		// clip print "x3".
		foreach (var played in Engine.sounds.Skip(soundsShown).GroupBy(s => s.clip))
		{
			text.AppendLine("sound " + played.Key + " at " + played.Last().at + (played.Count() > 1 ? " x" + played.Count() : ""));
		}
		soundsShown = Engine.sounds.Count;

		foreach (Rigidbody body in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
		{
			text.AppendLine("body " + body.name + " at " + body.transform.position + " moving " + body.velocity);
		}
		return text.ToString();
	}
}

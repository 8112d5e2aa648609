using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the levels through the example's commands, from the title on.
/// </summary>
public abstract class Play
{
	protected const string startGame = "click 600 390";
	protected const string howToPlay = "click 600 440";
	protected const string unlockables = "click 600 490";
	protected const string options = "click 600 540";
	protected const string credits = "click 600 590";
	protected const string quit = "click 600 640";
	protected const string exit = "click 1000 540";

	protected Play()
	{
		Console.SetError(TextWriter.Null); // the engine's log
		Commands.start();
	}

	protected static void run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Commands.run(line);
		}
	}

	//Whether the last frame drew a label, button or texture with this text or name.
	protected static bool shows(string text)
	{
		return Engine.drawn.Any(d => d.text == text);
	}

	protected static T script<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string backdrop()
	{
		return script<TitleGUI>("TitleGUI").title_backdrop1.name;
	}

	protected static float distance(string name)
	{
		return Vector3.Distance(GameObject.Find(name).transform.position, GameObject.Find("Player").transform.position);
	}

	//Contact with the standard enemy every 2 s until health runs out.
	protected static void die()
	{
		for (int i = 0; i < 4; i++)
		{
			run("frames 130", "touch Zombie 1");
		}
		run("frames 1");
	}
}

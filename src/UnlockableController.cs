using UnityEngine;

/// <summary>
/// Carries the cheats and options chosen on the title menu into the game level.
/// </summary>
public class UnlockableController : MonoBehaviour {
	public bool textureSwap;
	public bool strangeMusic;
	public bool unlimitedAmmo;
	public bool godMode;
	public bool displayFPS;

	// The controller whose choices are in force.
	private static UnlockableController current;

	//Outlives level loads; a title loaded again replaces the kept one, so every choice starts off.
	void Awake()
	{
		if (current)
		{
			Destroy(current.gameObject);
		}

		current = this;
		DontDestroyOnLoad(gameObject);
	}

	//Gets whether the strange music cheat is on.
	public bool getMusicCheat()
	{
		return strangeMusic;
	}
}

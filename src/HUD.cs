using UnityEngine;

/// <summary>
/// Keeps the player's health and the time left in the stage, and draws them with the score.
/// </summary>
public class HUD : MonoBehaviour {
	public float startTime = 180f;
	private float timeLeft;
	// ScoreController.finalAdd pays its full health bonus at 14.
	private int health = 14;

	private ScoreController scoreCont;
	private UnlockableController cheatController;

	void Start()
	{
		timeLeft = startTime;
		scoreCont = GameObject.Find("ScoreController").GetComponent<ScoreController>();
		cheatController = GameObject.Find("UnlockableController").GetComponent<UnlockableController>();
	}

	//Counts the stage time down, stopping at 0.
	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft < 0)
		{
			timeLeft = 0;
		}
	}

	//Gets the health the player has left.
	public int getHealth()
	{
		return health;
	}

	//Gets the seconds left in the stage.
	public float getTime()
	{
		return timeLeft;
	}

	//Takes damage unless god mode is on; at 0 health the game is over.
	public void reduceHealth(int dmg)
	{
		if (cheatController.godMode)
		{
			return;
		}

		health -= dmg;
		if (health <= 0)
		{
			// Level 2 is the game over screen.
			Application.LoadLevel(2);
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect(20, 20, 300, 40), "HEALTH: " + health);
		GUI.Label(new Rect(20, 60, 300, 40), "TIME: " + timeLeft.ToString("0"));
		GUI.Label(new Rect(20, 100, 300, 40), "SCORE: " + scoreCont.getScore());
		GUI.Label(new Rect(20, 140, 300, 40), "HIGH SCORE: " + scoreCont.getHighScore());

		// The open combo, banked once no hit comes for 3 seconds.
		if (scoreCont.getMultiplier() > 0)
		{
			GUI.Label(new Rect(520, 20, 350, 40), "COMBO: " + scoreCont.getPoints() + " x " + scoreCont.getMultiplier());
		}

		if (cheatController.displayFPS)
		{
			GUI.Label(new Rect(Screen.width - 200, 20, 200, 40), "FPS: " + (1 / Time.deltaTime).ToString("0"));
		}
	}
}

using UnityEngine;


/// <summary>
/// Keeps the running score, the saved high score and a combo whose points are multiplied by the
/// number of hits before being banked.
/// </summary>
public class ScoreController : MonoBehaviour
{
	private int highScore;
	private int score;
	private int points = 0;
	private int multiplier = 0;
	private float mulTimer = 0f;
	private bool isCombo = false;
	private bool hasTallied = false;

	public bool tallyFinal = false;
	
	private HUD theHUD;

	//Gets the score controlled by the player.
	public int getScore()
	{
		return score;
	}

	//Gets the cumulative high score of the player.
	public int getHighScore()
	{
        return highScore;
	}

	//Gets the amount of points stored in the combo
    public int getPoints()
    {
        return points;
    }

	//Gets the multiplier of the combo.
    public int getMultiplier()
    {
        return multiplier;
    }
	
	//Gets the HUD and High Score.
	void Start()
	{
		// Reads back the high score that Update saves under the same key.
		highScore = PlayerPrefs.GetInt("Player Score");
		theHUD = GameObject.Find("Camera").GetComponent<HUD>();
		if (!theHUD)
		{
			Debug.LogWarning("No HUD found in Score Controller");
		}


	}
	
	//Checks for any changes in score and announces combo.
	void Update()
	{
		//Check high score
		if (score > highScore)
		{
			highScore = score;
		}

		PlayerPrefs.SetInt("Player Score", highScore);

		if (points != 0)
		{
            isCombo = true;
		}

		// A combo stays open while hits keep arriving less than 3 seconds apart; addPoints resets
		// the timer on every hit.
		if (isCombo && Time.time - mulTimer > 3)
		{
			// Example: three hits worth 10, 20 and 50 bank 80 * 3 = 240 points.
			score += (points*multiplier);
			points = 0;
			multiplier = 0;
			isCombo = false;
		}
		
		// Runs the stage-end tally once per request, since tallyFinal is cleared here after
		// finalAdd.
		if (tallyFinal && !hasTallied)
		{
			finalAdd();
			tallyFinal = false;
			hasTallied = false;
		}
	}

	//Adds points based on what is destroyed.
	public void addPoints(string name)
	{
		// Matching is case-insensitive and by substring, so the first material found decides the
		// tier.
		name = name.ToLower();
		mulTimer = Time.time;
		// Every call counts toward the multiplier, even for names that score no points.
		multiplier++;
		int i;
		if (name.Contains("wood"))
		{
			i = 0;
		}

		else if (name.Contains("stone"))
		{
			i = 1;
		}

		else if (name.Contains("metal") || name.Contains("iron"))
		{
			i = 2;
		}

		else
		{
			// Anything not wood, stone or metal falls through to the enemy table.
			i = 3;
		}
		
		switch (i)
		{
			//For wooden objects
			case 0:
				if (name.Contains("fence") || name.Contains("plank"))
				{
					points += 1;
				}
				
				if (name.Contains("box") || name.Contains("block") || name.Contains("crate"))
				{
					points += 10;
				}
				
				if(name.Contains("coffin") || name.Contains("tomb"))
				{
					points += 10;
				}
				
			break;
			
			//For stone objects
			case 1:
				if (name.Contains("fence") || name.Contains("plank"))
				{
					points += 2;
				}
				
				if (name.Contains("box") || name.Contains("block") || name.Contains("crate"))
				{
					points += 20;
				}
				
				if (name.Contains("coffin") || name.Contains("tomb"))
				{
					points += 20;
				}
			
			break;

			//For metal objects
			case 2:
				if (name.Contains("fence") || name.Contains("plank"))
				{
					points += 3;
				}
				
				if (name.Contains("box") || name.Contains("block") || name.Contains("crate"))
				{
					points += 30;
				}
				
				if (name.Contains("coffin") || name.Contains("tomb"))
				{
					points += 30;
				}
			
			break;

			//For enemies
			case 3:
				if (name.Contains("zombie"))
				{
					points += 50;
				}

				if (name.Contains("barrel"))
				{
					points += 40;
				}

			break;

		}
		
	}

	//Adds the final amount of points scored at the end of a stage
	public void finalAdd()
	{
		// The remaining time and the health from the HUD both feed the bonus, so this needs a HUD
		// found in Start.
		float timeBonus = theHUD.getTime();
		float finalBonus = 0;
		hasTallied = true;
		// The bonus joins the open combo and gets the multiplier too, paid out once 3 seconds pass
		// with no hit.
		isCombo = true;
		multiplier++;

		// Example: 130 seconds left and 14 health give 1300 + 1000 + 140 + 1000 = 3440.
		finalBonus += timeBonus * 10;
		if (timeBonus >= 130)
		{
			finalBonus += 1000;
		}

		finalBonus += (theHUD.getHealth()*10);
		if (theHUD.getHealth() == 14)
		{
			finalBonus += 1000;
		}



		// Adds one per whole unit, so a fractional bonus rounds up: 3440.5 adds 3441.
		for (int i=0; i<finalBonus; i++)
		{
			points += 1;
		}
		

	}

}

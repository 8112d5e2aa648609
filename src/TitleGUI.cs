/*
 * Runs the title menu entirely inside OnGUI as a state machine keyed on screen: 0 intro, 1 main
 * menu, 2 unlockables, 3 options, 4 credits, 5 how-to-play pages. The image drawn behind the menu
 * is always whatever texture sits in title_backdrop1, so changing screens means copying another
 * backdrop into that field. The unlockables screen compares the high score that ScoreController
 * stores under "Player Score" with fixed thresholds and pushes each cheat choice to
 * UnlockableController. The options screen changes resolution and quality only when APPLY is
 * pressed.
 */
using UnityEngine;

public class TitleGUI : MonoBehaviour {
	public Texture2D cursorImage;
	
	public GUISkin gSkin;
	
	/// <summary>
	/// Holds the first intro image and also serves as the slot that OnGUI draws. Assigning another
	/// backdrop to it changes the picture, and the how-to-play pages work out which page is showing
	/// by comparing this reference.
	/// </summary>
	public Texture2D title_backdrop1;
	public Texture2D title_backdrop2;
	public Texture2D title_backdrop3;
	public Texture2D title_backdrop4;
	public Texture2D title_backdrop5;
	public Texture2D title_backdrop6;
	public Texture2D title_backdrop7;
	public Texture2D title_backdrop8;
	
	/// <summary>
	/// Grows by 0.01 on each OnGUI call rather than by elapsed time, so the intro's length depends
	/// on how often OnGUI runs. Reaching 10.6 takes about 1060 calls.
	/// </summary>
	private float introTimer;
	
	private bool isLoading;
	private int screen;
	/// <summary>
	/// Starts at 0, which shows no label and makes APPLY leave the resolution alone. The first
	/// "=&gt;" press sets it to 1, while "&lt;=" does nothing from 0.
	/// </summary>
	private int res; //Resolution setting 
	/// <summary>
	/// Remains 0 until the first OnGUI call maps the current quality level to a value from 1 to 6.
	/// </summary>
	private int quality;
	private int highscore;
	
	//Cheat Options
	public int cheat1;
	/// <summary>
	/// Each cheat value means 0 locked, 1 unlocked but off, or 2 on. Because the fields are public,
	/// they can be preset in the inspector.
	/// </summary>
	public int cheat2;
	public int cheat3;
	public int cheat4;

    /// <summary>
    /// Uses 0 for off and 1 for on, and mirrors displayFPS on the UnlockableController.
    /// </summary>
    public int fps_on;
	
	UnlockableController cheatController;
	
	void Start()
	{
        cheatController = GameObject.Find("UnlockableController").GetComponent<UnlockableController>();
		// Read only once, so a higher score saved while this screen is loaded is not seen until
		// Start runs again.
		highscore = PlayerPrefs.GetInt("Player Score");
        Screen.showCursor = false;
	}

	void OnGUI()
	{
        // Set again on every call so the system pointer stays hidden behind the drawn cursor.
        Screen.showCursor = false;   
        // If the current level matches none of these, quality stays 0 and the check repeats on the
        // next call.
        if (quality == 0)
		{
            if (QualitySettings.currentLevel == QualityLevel.Fastest)
			{
				quality = 1;
			}
			
            if (QualitySettings.currentLevel == QualityLevel.Fast)
			{
				quality = 2;
			}
			
            if (QualitySettings.currentLevel == QualityLevel.Simple)
			{
				quality = 3;
			}
			
            if (QualitySettings.currentLevel == QualityLevel.Good)
			{
				quality = 4;
			}
			
            if (QualitySettings.currentLevel == QualityLevel.Fantastic)
			{
				quality = 5;
			}
			
            if (QualitySettings.currentLevel == QualityLevel.Beautiful)
			{
				quality = 6;
			}
		}
		
		if (gSkin)
		{
			GUI.skin = gSkin;
		}
		
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		
		// Drawn first as a full-screen label so every button drawn after it appears on top.
		GUIStyle mBackdrop = new GUIStyle();
		mBackdrop.normal.background = title_backdrop1;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, mBackdrop);
		
		if (screen == 0)
		{
			introTimer += 0.01f;
			if (introTimer > 10.6)
			{
				title_backdrop1 = title_backdrop2;
			}
			
			// Both checks run in the same call, so past 10.8 the third backdrop replaces the
			// second and the intro ends. Between 10.6 and 10.8 the second backdrop shows.
			if (introTimer > 10.8)
			{
				title_backdrop1 = title_backdrop3;
				screen = 1;
			}
		}
		
		// The menu buttons also appear during the intro. Choosing one moves screen away from 0,
		// which stops the intro timer. All rectangles use fixed pixel positions.
		if (screen == 0 || screen == 1)
		{
			if (GUI.Button(new Rect(520, 370, 350, 40), "START GAME"))
			{
				// Loads scene index 1. Every audio.Play call here needs an AudioSource on this
				// object.
				Application.LoadLevel(1);
				audio.Play();
			}	
			
			if (GUI.Button(new Rect(520, 420, 350, 40), "HOW TO PLAY"))
			{
				screen = 5;
				title_backdrop1 = title_backdrop6;
				audio.Play();
			}
			
			if (GUI.Button(new Rect(520, 470, 350, 40), "UNLOCKABLES"))
			{
				screen = 2;
				title_backdrop1 = title_backdrop4;
				audio.Play();
			}
			
			if (GUI.Button (new Rect(520, 520, 350, 40), "OPTIONS"))
			{
				screen = 3;
				title_backdrop1 = title_backdrop4;
				audio.Play();
			}
			
			if (GUI.Button (new Rect(520, 570, 350, 40), "CREDITS"))
			{
				screen = 4;
				title_backdrop1 = title_backdrop5;
				audio.Play();
			}
			
			if (GUI.Button (new Rect(520, 620, 350, 40), "QUIT"))
			{
				Application.Quit();
				audio.Play();
			}
		}
		
		if (screen == 4)
		{
			if (GUI.Button (new Rect(800, 520, 350, 40), "EXIT"))
			{
				screen = 1;
				title_backdrop1 = title_backdrop3;
				audio.Play();
			}
		}
		
        if (screen == 5)
        {
            if (GUI.Button(new Rect(800, 520, 350, 40), "EXIT"))
			{
				screen = 1;
				title_backdrop1 = title_backdrop3;
				audio.Play();
			}
			
			// The pages run in the order 6, 7, 8 and are told apart only by which texture is in
			// title_backdrop1. NEXT moves one page forward and PREV one page back.
			if (title_backdrop1 == title_backdrop6)
			{
				if (GUI.Button (new Rect(400, 520, 350, 40), "NEXT"))
				{
					title_backdrop1 = title_backdrop7;
					audio.Play();
				}
			}
			
			if (title_backdrop1 == title_backdrop7)
			{
				if (GUI.Button (new Rect(300, 520, 100, 40), "NEXT"))
				{
					title_backdrop1 = title_backdrop8;
					audio.Play();
				}
				
				if (GUI.Button(new Rect(400, 520, 100, 40), "PREV"))
				{
					title_backdrop1 = title_backdrop6;
					audio.Play();
				}
			}
			
			if (title_backdrop1 == title_backdrop8)
			{
				if (GUI.Button (new Rect(400, 520, 350, 40), "PREV"))
				{
					title_backdrop1 = title_backdrop7;
					audio.Play();
				}	
			}
        }
		
		if (screen == 2)
		{
			GUI.Label(new Rect(520, 30, 350, 40), "UNLOCKABLES");
			//Update unlockables from the high score.
			if (highscore >= 1000 && cheat1 == 0)
			{
				cheat1 = 1;
			}
			
			if (highscore >= 3000 && cheat2 == 0)
			{
				cheat2 = 1;
			}
			
			if (highscore >= 6000 && cheat3 == 0)
			{
				cheat3 = 1;
			}

            if (highscore >= 10000 && cheat4 == 0)
			{
				cheat4 = 1;
			}
			
			//Cheat 1: Pink Werewolf
			if (cheat1 == 0)
			{
				GUI.Label(new Rect(120, 140, 350, 40), "LOCKED");
				GUI.Label(new Rect(520, 140, 750, 40), "EARN HIGH SCORE OF 1000 TO UNLOCK");
			}
			
			// The button's label shows the current state. Clicking OFF sets the value to 2 and
			// enables the matching controller flag, and clicking ON reverses both.
			if (cheat1 == 1)
			{
				GUI.Label(new Rect(120, 140, 350, 40), "PINK WEREWOLF");

				if (GUI.Button(new Rect (600, 140, 200, 40), "OFF"))
				{
					cheat1 = 2;
					audio.Play();
					cheatController.textureSwap= true;
				}
			}
			
			if (cheat1 == 2)
			{
				GUI.Label(new Rect(120, 140, 350, 40), "PINK WEREWOLF");
				
				if (GUI.Button(new Rect (600, 140, 200, 40), "ON"))
				{
					cheat1 = 1;
                    audio.Play();
					cheatController.textureSwap= false;
				}
			}
			
			//Cheat 2: Strange Music Cheat
			if (cheat2 == 0)
			{
				GUI.Label(new Rect(120, 200, 350, 40), "LOCKED");
				GUI.Label(new Rect(520, 200, 750, 40), "EARN HIGH SCORE OF 3000 TO UNLOCK");
			}
			
			if (cheat2 == 1)
			{
				GUI.Label(new Rect(120, 200, 350, 40), "STRANGE MUSIC");

				if (GUI.Button(new Rect (600, 200, 200, 40), "OFF"))
				{
					cheat2 = 2;
					audio.Play();
					cheatController.strangeMusic = true;
				}
			}
			
			if (cheat2 == 2)
			{
				GUI.Label(new Rect(120, 200, 350, 40), "STRANGE MUSIC");

				if (GUI.Button(new Rect (600, 200, 200, 40), "ON"))
				{
					cheat2 = 1;
                    audio.Play();
					cheatController.strangeMusic = false;
				}
			}
			
			//Cheat 3: Unlimited Ammo
			if (cheat3 == 0)
			{
				GUI.Label(new Rect(120, 260, 350, 40), "LOCKED");
				GUI.Label(new Rect(520, 260, 750, 40), "EARN HIGH SCORE OF 6000 TO UNLOCK");
			}
			
			if (cheat3 == 1)
			{
				GUI.Label(new Rect(120, 260, 350, 40), "INFINITE AMMO");
				
				if (GUI.Button(new Rect (600, 260, 200, 40), "OFF"))
				{
					cheat3 = 2;
					audio.Play();
					cheatController.unlimitedAmmo = true;
				}
			}
			
			if (cheat3 == 2)
			{
				GUI.Label(new Rect(120, 260, 350, 40), "INFINITE AMMO");
				
				if (GUI.Button(new Rect (600, 260, 200, 40), "ON"))
				{
					cheat3 = 1;
                    audio.Play();
					cheatController.unlimitedAmmo = false;
				}
			}

            //Cheat 4: God Mode
			if (cheat4 == 0)
			{
				GUI.Label(new Rect(120, 320, 350, 40), "LOCKED");
				GUI.Label(new Rect(520, 320, 850, 40), "EARN HIGH SCORE OF 10000 TO UNLOCK");
			}
			
			if (cheat4 == 1)
			{
				GUI.Label(new Rect(120, 320, 350, 40), "WOLF GOD MODE");

				if (GUI.Button(new Rect (600, 320, 200, 40), "OFF"))
				{
					cheat4 = 2;
					audio.Play();
					cheatController.godMode = true;
				}
			}
			
			if (cheat4 == 2)
			{
				GUI.Label(new Rect(120, 320, 350, 40), "WOLF GOD MODE");

				if (GUI.Button(new Rect (600, 320, 200, 40), "ON"))
				{
					cheat4 = 1;
                    audio.Play();
					cheatController.godMode = false;
				}
			}
			
			
			if (GUI.Button (new Rect(800, 520, 350, 40), "EXIT"))
			{
				screen = 1;
				title_backdrop1 = title_backdrop3;
				audio.Play();
			}
		}
		
		//Options Menu
		if (screen == 3)
		{
			GUI.Label(new Rect(520, 30, 350, 40), "OPTIONS");
            
            GUI.Label(new Rect(120, 190, 350, 40), "DISPLAY FPS:");
			// The two blocks swap on each click, so only one button is visible at any time.
			if (fps_on == 0)
			{
				if (GUI.Button (new Rect(570, 190, 200, 40), "OFF"))
				{
					fps_on = 1;
					audio.Play();
                    cheatController.displayFPS = true;
				}
			}
			
			if (fps_on == 1)
			{
				if (GUI.Button (new Rect(570, 190, 200, 40), "ON"))
				{
					fps_on = 0;
					audio.Play();
                    cheatController.displayFPS = false;
				}
			}
			
			
			GUI.Label(new Rect(120, 140, 350, 40), "RESOLUTION:");
			
			if (GUI.Button (new Rect(400, 140, 200, 40), "<="))
			{
				// Clamped to the range 1 to 9. Each value lines up with one label below and one
				// SetResolution call in APPLY.
				if (res > 1)
				{
					res--;
				}
				audio.Play();
			}
			
			if (GUI.Button (new Rect(740, 140, 200, 40), "=>"))
			{
				if (res < 9)
				{
					res ++;
				}
				
				audio.Play();
			}
			
			if (res == 1)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "640 x 480");
			}
			
			if (res == 2)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "800 x 600");
			}
			
			if (res == 3)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1024 x 768");
			}
			
			if (res == 4)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1152 x 864");
			}
			
			if (res == 5)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1280 x 720");
			}
			
			if (res == 6)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1360 x 1024");
			}
			
			if (res == 7)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1400 x 900");
			}
			
			if (res == 8)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1600 x 1200");
			}
			
			if (res == 9)
			{
				GUI.Label(new Rect(560, 140, 350, 40), "1680 x 1050");
			}
			
			GUI.Label(new Rect(120, 240, 350, 40), "QUALITY:");
			
			if (GUI.Button(new Rect(400, 240, 200, 40), "<="))
			{
				// Clamped to the range 1 to 6, in the same order as the mapping done at the start
				// of OnGUI.
				if (quality > 1)
				{
					quality--;
				}
				
				audio.Play();
			}
			
			if (GUI.Button(new Rect(740, 240, 200, 40), "=>"))
			{
				if (quality < 6)
				{
					quality++;
				}
				
				audio.Play();
			}
			
			// Each label names the level that APPLY sets for the same index.
			if (quality == 1)
			{
				GUI.Label(new Rect(610, 240, 350, 40), "Fastest");
			}
			
			if (quality == 2)
			{
				GUI.Label(new Rect(610, 240, 350, 40), "Fast");
			}
			
			if (quality == 3)
			{
				GUI.Label(new Rect(610, 240, 350, 40), "Simple");
			}
			
			if (quality == 4)
			{
				GUI.Label(new Rect(610, 240, 350, 40), "Good");
			}
			
			if (quality == 5)
			{
				GUI.Label(new Rect(610, 240, 350, 40), "Fantastic");
			}
			
			if (quality == 6)
			{
				GUI.Label(new Rect(610, 240, 350, 40), "Beautiful");
			}
			
			// Applies the chosen resolution in fullscreen with a 60 Hz refresh, then the chosen
			// quality level. A setting left at 0 is skipped.
			if (GUI.Button (new Rect(520, 520, 350, 40), "APPLY"))
			{
				if (res == 1)
				{
					Screen.SetResolution(640, 480, true, 60);
				}
				
				if (res == 2)
				{
					Screen.SetResolution(800, 600, true, 60);
				}
				
				if (res == 3)
				{
					Screen.SetResolution(1024, 768, true, 60);
				}
				
				if (res == 4)
				{
					Screen.SetResolution(1152, 864, true, 60);
				}
				
				if (res == 5)
				{
					Screen.SetResolution(1280, 720, true, 60);
				}
				
				if (res == 6)
				{
					Screen.SetResolution(1360, 1024, true, 60);
				}
				
				if (res == 7)
				{
					Screen.SetResolution(1400, 900, true, 60);
				}
				
				if (res == 8)
				{
					Screen.SetResolution(1600, 1200, true, 60);
				}
				
				if (res == 9)
				{
					Screen.SetResolution(1680, 1050, true, 60);
				}
				
				if (quality == 1)
				{
					QualitySettings.currentLevel = QualityLevel.Fastest;
				}
				
				if (quality == 2)
				{
					QualitySettings.currentLevel = QualityLevel.Fast;
				}
				
				if (quality == 3)
				{
					QualitySettings.currentLevel = QualityLevel.Simple;
				}
				
				if (quality == 4)
				{
					QualitySettings.currentLevel = QualityLevel.Good;
				}
				
				if (quality == 5)
				{
					QualitySettings.currentLevel = QualityLevel.Fantastic;
				}
				
				if (quality == 6)
				{
					QualitySettings.currentLevel = QualityLevel.Beautiful;
				}
				
				audio.Play();
			}
			
			// Goes back to the main menu and restores the third backdrop, just like the other EXIT
			// buttons.
			if (GUI.Button (new Rect(800, 520, 350, 40), "EXIT"))
			{
				screen = 1;
				title_backdrop1 = title_backdrop3;
				audio.Play();
			}
		}
		// Draws the cursor as a texture on the mouse pointer.
        Vector3 curPos = Input.mousePosition;
        // GUI coordinates count y downward while Input.mousePosition counts it upward, so y is
        // flipped. On a 768-pixel-high screen, a mouse y of 100 draws at 668. The cursor image is
        // drawn at a quarter of its texture size and last, so it sits on top.
        Rect pos = new Rect(curPos.x, Screen.height - curPos.y, cursorImage.width / 4, cursorImage.height / 4);
        GUI.Label(pos, cursorImage);
	}
}

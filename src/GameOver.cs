using UnityEngine;

//function for controlling the game over screen and respective gui
public class GameOver : MonoBehaviour {
	
	public Texture2D bkg;
	public GUISkin gSkin;
    public Texture2D cursorImage;

    void OnGUI()
    {
        // Hides the system cursor so only the scaled cursorImage drawn last shows.
        Screen.showCursor = false;
        GUI.skin = gSkin;

        GUIStyle gameStyle = new GUIStyle();
        gameStyle.normal.background = bkg;

        // Drawn first so the buttons and cursor appear on top of the background.
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, gameStyle);

        if (GUI.Button(new Rect(320, 570, 350, 40), "Try Again?"))
        { //if the try again button is pressed, reload the level
            // Level 1 is the game scene and level 0 the main menu; changing the build order breaks
            // both buttons.
            Application.LoadLevel(1);
            audio.Play();
        }
        if (GUI.Button(new Rect(820, 570, 350, 40), "Main Menu"))
        { //if the main menu button is pressed, go back to main menu
            Application.LoadLevel(0);
            audio.Play();
        }

        Vector3 mPos = Input.mousePosition;
        // GUI y runs downward while mouse y runs upward, so it is flipped; the cursor is drawn at
        // a quarter of its texture size.
        Rect pos = new Rect(mPos.x, Screen.height - mPos.y, cursorImage.width / 4, cursorImage.height / 4);

        GUI.Label(pos, cursorImage);
    }
}

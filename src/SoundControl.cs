/*
 * Plays the background music on the audio source of the object named "Camera" and plays one-shot
 * sound effects for other scripts. Start picks the default or the cheat track from the
 * UnlockableController's music flag, and Update swaps tracks whenever that flag no longer matches
 * the clip that is loaded. playSound turns a numeric code into a clip and plays it at a world
 * position. Start must find objects named "Camera" and "UnlockableController" before Update can
 * run without errors.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

    public AudioClip woodClip; //0
    public AudioClip stoneClip;
    public AudioClip ironStopClip;
    public AudioClip ironBreakClip; //3
    public AudioClip wolfHurtClip; //4
    public AudioClip fireballLaunchClip; //5
    public AudioClip fireballSplashClip;

    public AudioClip howlClip; //7
    public AudioClip defaultMusic; 
    public AudioClip cheatMusic;
    public AudioClip attackClip; //10

    public AudioClip speedStage1Clip; //11
    public AudioClip speedStage2Clip;
    public AudioClip speedStage3Clip;

    public AudioClip zombieMoanClip; //14
    public AudioClip zombieHitClip;
    public AudioClip pigMoanClip;
    public AudioClip pigHitClip;

    /// <summary>
    /// Found by name in Start. Its AudioSource carries the music, so both Start and Update depend
    /// on it.
    /// </summary>
    GameObject cam;
    /// <summary>
    /// Set only in a frame where Update swapped tracks, and cleared again later in that same frame
    /// after the log message.
    /// </summary>
    bool changed = false;

    UnlockableController cheatController;


    void Start()
    {
        cam = GameObject.Find("Camera");
        cheatController = GameObject.Find("UnlockableController").GetComponent<UnlockableController>();
        //Check cameras.
        if (!cam)
        {
            Debug.LogWarning("No camera Found!");
        }

        //Initial loading of song.
        if (!cheatController.getMusicCheat())
        {
            cam.audio.clip = defaultMusic;
        }
        else
        {
            cam.audio.clip = cheatMusic;
        }

        cam.audio.Play();

    }

    /// <summary>
    /// The clip is compared with the cheat flag on every frame, but a swap and restart happen only
    /// when the loaded clip belongs to the other setting. This keeps the music from restarting each
    /// frame. If the clip is neither music track, neither branch runs.
    /// </summary>
    void Update()
    {
        //Switches the music clip if the player enables or disables the music cheat.
        if (!cheatController.getMusicCheat() && cam.audio.clip == cheatMusic)
        {
            changed = true;
            cam.audio.clip = defaultMusic;
            cam.audio.Play();
        }

        else if (cheatController.getMusicCheat() && cam.audio.clip == defaultMusic)
        {
            changed = true;
            cam.audio.clip = cheatMusic;
            cam.audio.Play();
        }

        if (changed)
        {
            Debug.Log("CHANGED MUSIC!");
            cam.audio.Play();
            changed = false;
        }
    }

    /// <summary>
    /// clipNum is a float compared with whole numbers. Codes 0 to 8 and 11 to 14 each select one
    /// clip, and any other value, such as 9, 10 or 2.5, plays nothing. For example, playSound(12,
    /// pos) plays zombieHitClip at pos through a temporary source that PlayClipAtPoint creates.
    /// </summary>
    public void playSound(float clipNum, Vector3 loc)
    {
        if (clipNum == 0)
        {
            AudioSource.PlayClipAtPoint(wolfHurtClip, loc);
        }
        else if (clipNum == 1)
        {
            AudioSource.PlayClipAtPoint(woodClip, loc);
        }
        else if (clipNum == 2)
        {
            AudioSource.PlayClipAtPoint(stoneClip, loc);
        }
        else if (clipNum == 3)
        {
            AudioSource.PlayClipAtPoint(ironBreakClip, loc);
        }
        else if (clipNum == 4)
        {
            AudioSource.PlayClipAtPoint(ironStopClip, loc);
        }

        else if (clipNum == 5)
        {
            AudioSource.PlayClipAtPoint(attackClip, loc);
        }
        else if (clipNum == 6)
        {
            AudioSource.PlayClipAtPoint(speedStage1Clip, loc);
        }
        else if (clipNum == 7)
        {
            AudioSource.PlayClipAtPoint(speedStage2Clip, loc);
        }
        else if (clipNum == 8)
        {
            AudioSource.PlayClipAtPoint(speedStage3Clip, loc);
        }

        else if (clipNum == 11)
        {
            AudioSource.PlayClipAtPoint(zombieMoanClip, loc);
        }
        else if (clipNum == 12)
        {
            AudioSource.PlayClipAtPoint(zombieHitClip, loc);
        }
        else if (clipNum == 13)
        {
            AudioSource.PlayClipAtPoint(pigMoanClip, loc);
        }
        else if (clipNum == 14)
        {
            AudioSource.PlayClipAtPoint(pigHitClip, loc);
        }
    }
}

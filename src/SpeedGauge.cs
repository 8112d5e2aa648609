/*
 * Draws a texture in the lower right of the screen and rotates it in step with the target's
 * tpController speed. Update turns the speed into an angle. OnGUI rotates the GUI matrix about the
 * texture's centre, draws the texture, and restores the matrix.
 */
using UnityEngine;

public class SpeedGauge : MonoBehaviour
{
	
    public Texture2D texture;
    private float angle;
    public GameObject target;
    private tpController cont;

    private Rect rect;
    private Vector2 pivot;
    private Vector2 size = new Vector2(128, 128);
    private Vector2 pos = new Vector2(0, 0);

    void Start()
    {
        UpdateSettings();
        cont = target.GetComponent<tpController>();
    }


    void Update()
    {
        // Each unit of speed adds 5 degrees, so a speed of 18 turns the texture 90 degrees.
        angle = cont.getSpeed() * 5;
    }

    void UpdateSettings()
    {
        pos = new Vector2(Screen.width*0.9f, Screen.height*0.87f);
        rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
    }

    void OnGUI()
    {
        if (Application.isEditor)
        {
            UpdateSettings();
        }

        Matrix4x4 oldMat = GUI.matrix;
        GUIUtility.RotateAroundPivot(angle, pivot);
        GUI.DrawTexture(rect, texture);

        // Restoring the matrix keeps the rotation from affecting any GUI drawn after this.
        GUI.matrix = oldMat;

    }

}

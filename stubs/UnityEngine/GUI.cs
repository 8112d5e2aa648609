// Stand-in for the engine's immediate GUI: nothing is drawn; each frame's labels, buttons and textures are
// recorded in Engine.drawn, and a click is seen by the first button of the frame whose rect holds it.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(string name, int width = 64, int height = 64) { this.name = name; this.width = width; this.height = height; }
    }

    public class GUISkin : Object
    {
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix;

        static void draw(string kind, Rect rect, string text) { Engine.drawn.Add((kind, rect, text, matrix.angle)); }

        public static void Label(Rect position, string text) { draw("label", position, text); }
        public static void Label(Rect position, Texture2D image) { draw("texture", position, image ? image.name : null); }
        public static void DrawTexture(Rect position, Texture2D image) { Label(position, image); }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (style.normal.background) Label(position, style.normal.background);
            if (text != "") Label(position, text);
        }

        public static bool Button(Rect position, string text)
        {
            draw("button", position, text);
            if (Engine.clickAt == null || !position.contains(Engine.clickAt.Value)) return false;
            Engine.clickAt = null; // used
            return true;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle };
        }
    }
}

// Stand-in for Unity's immediate-mode GUI and Gizmos (GUILayout, GUIStyle, Gizmos): nothing is drawn; styles and the gizmo colour are held;
// a host presses a button or types into a text field by Press/Type, taken by the next OnGUI pass.
namespace UnityEngine
{
    public class GUIStyle
    {
        public GUIStyle() { }

        /// <summary>A style named after a built-in skin style.</summary>
        public GUIStyle(string styleName)
        {
            name = styleName;
        }

        public string name { get; set; }
        public int fontSize { get; set; }
    }

    public static class GUILayout
    {
        static readonly System.Collections.Generic.HashSet<string> s_pressed = new System.Collections.Generic.HashSet<string>();
        static string s_typed;

        /// <summary>The host presses the button with this label: its next draw returns true.</summary>
        public static void Press(string label)
        {
            s_pressed.Add(label);
        }

        /// <summary>The host types this text: the next text field drawn returns it.</summary>
        public static void Type(string text)
        {
            s_typed = text;
        }

        public static void Label(string text, GUIStyle style = null)
        {
        }

        public static bool Button(string text)
        {
            return s_pressed.Remove(text);
        }

        public static string TextField(string text)
        {
            string typed = s_typed ?? text;
            s_typed = null;
            return typed;
        }

        public static void Space(float pixels)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}

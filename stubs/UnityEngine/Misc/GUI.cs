// Stand-in for Unity's immediate-mode GUI and Gizmos (GUILayout, GUIStyle, Gizmos): nothing is drawn; styles and the gizmo colour are held.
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
        public static void Label(string text, GUIStyle style)
        {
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

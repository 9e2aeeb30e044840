// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUILayoutUtility, GUIStyle, GUIContent): nothing drawn, no input.
namespace UnityEngine
{
    public class GUIContent
    {
        public static GUIContent none => new GUIContent();

        public string text = "";

        public GUIContent()
        {
        }

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public static GUIStyle none => new GUIStyle();

        public TextAnchor alignment;
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawTexture(Rect position, Texture image)
        {
        }

        public static void Label(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
        }

        // There is no pointer in immediate mode here: never clicked.
        public static bool Button(Rect position, GUIContent content, GUIStyle style) => false;

        public static bool Button(Rect position, string text) => false;
    }

    public static class GUILayout
    {
        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void Space(float pixels)
        {
        }

        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();

        public static GUILayoutOption Height(float height) => new GUILayoutOption();

        public static GUILayoutOption Width(float width) => new GUILayoutOption();
    }

    public static class GUILayoutUtility
    {
        /// <summary>
        /// Always a zero-size rect at the origin; Unity's GetRect reserves space in the current
        /// layout and returns where that space lies.
        /// </summary>
        public static Rect GetRect(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => new Rect(0f, 0f, 0f, 0f);
    }
}

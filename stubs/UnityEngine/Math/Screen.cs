// Stand-in for UnityEngine.Screen (a portrait phone screen; the host may set its size).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420f;
    }
}

// Stand-in for UnityEngine.Input (keyboard polling; there is no keyboard, so nothing is ever pressed).
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => false;
    }
}

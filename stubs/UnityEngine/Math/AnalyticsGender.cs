// Stand-in for UnityEngine.Analytics.Gender (player gender values of the engine's analytics).
namespace UnityEngine.Analytics
{
    public enum Gender
    {
        Male = 0,
        Female = 1,
        Unknown = 2
    }
}

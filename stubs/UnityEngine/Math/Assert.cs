// Stand-in for UnityEngine.Assertions (src only imports the namespace; no assertion is called yet).
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

namespace Pelsara.Framework.Enums
{
    public static class EnumRandomExtensions
    {
        /// <summary>
        /// One item of the set, picked at random.
        /// </summary>
        public static T Random<T>(this Enum<T> values) where T : EnumItem
        {
            return values[UnityEngine.Random.Range(0, values.Count)];
        }
    }
}

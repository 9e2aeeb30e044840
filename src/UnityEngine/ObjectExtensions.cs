namespace UnityEngine
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// Plain reference test: true for an object that Unity has destroyed (which compares equal
		/// to null) as long as the reference itself is set.
		/// </summary>
		public static bool IsNotNull(this Object obj)
		{
			return !ReferenceEquals(obj, null);
		}
	}
}

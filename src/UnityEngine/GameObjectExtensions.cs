namespace UnityEngine
{
	public static class GameObjectExtensions
	{
		/// <summary>
		/// The object's component of type T, added first when it has none.
		/// </summary>
		public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
		{
			T component = gameObject.GetComponent<T>();
			if (component == null)
			{
				component = gameObject.AddComponent<T>();
			}
			return component;
		}

		/// <summary>
		/// True for a prefab asset, which lies in no scene.
		/// </summary>
		public static bool IsPrefab(this GameObject gameObject)
		{
			return !gameObject.scene.IsValid();
		}

		/// <summary>
		/// Puts the object and all its children, inactive ones too, on the layer.
		/// </summary>
		public static void SetLayerRecursive(this GameObject gameObject, int layer)
		{
			foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
			{
				child.gameObject.layer = layer;
			}
		}
	}
}

namespace UnityEngine
{
	public static class ComponentExtensions
	{
		/// <summary>
		/// A copy of the template's object under the same parent, placed after its other children.
		/// </summary>
		public static T InstantiateAsSibling<T>(this T template) where T : Component
		{
			T instance = Object.Instantiate(template, template.transform.parent, false);
			instance.transform.SetAsLastSibling();
			return instance;
		}
	}
}

namespace UnityEngine
{
	public static class RectTransformExtensions
	{
		/// <summary>
		/// Where the target shows, in the rect's local space: a UI target by its own position, any
		/// other as a world object seen through the main camera.
		/// </summary>
		public static Vector2 ToLocalPosition(this RectTransform rectTransform, Transform target)
		{
			if (target is RectTransform)
			{
				return rectTransform.InverseTransformPoint(target.position);
			}

			return rectTransform.ToLocalPosition(target.position);
		}

		/// <summary>
		/// A world point, placed where the main camera shows it on the rect's canvas.
		/// </summary>
		public static Vector2 ToLocalPosition(this RectTransform rectTransform, Vector3 worldPosition)
		{
			Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPosition);
			Canvas canvas = rectTransform.GetComponentInParent<Canvas>();
			Camera uiCamera = canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
			Vector2 localPosition;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, uiCamera, out localPosition);
			return localPosition;
		}
	}
}

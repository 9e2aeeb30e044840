namespace UnityEngine
{
	public static class AlphaExtensions
	{
		/// <summary>
		/// Sets only the alpha of the sprite's colour.
		/// </summary>
		public static void SetAlpha(this SpriteRenderer spriteRenderer, float alpha)
		{
			Color color = spriteRenderer.color;
			color.a = alpha;
			spriteRenderer.color = color;
		}

		/// <summary>
		/// Sets only the alpha of the graphic's colour.
		/// </summary>
		public static void SetAlpha(this UI.Graphic graphic, float alpha)
		{
			Color color = graphic.color;
			color.a = alpha;
			graphic.color = color;
		}
	}
}

using UnityEngine;

namespace Flash
{
	/// <summary>
	/// A named look for runs of formatted text: colour, glow, size and font style.
	/// </summary>
	public class Style
	{
		public Color Color { get; set; }

		public Color GlowColor { get; set; }

		public int FontSize { get; set; }

		public FontStyle FontStyle { get; set; }

		/// <summary>
		/// White plain text of 12 points without glow.
		/// </summary>
		public static Style GenerateDefaultStyle()
		{
			Style style = new Style();
			style.Color = Color.white;
			style.GlowColor = Color.clear;
			style.FontSize = 12;
			style.FontStyle = FontStyle.Normal;
			return style;
		}
	}
}

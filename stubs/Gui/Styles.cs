// Stand-in for Unity's GUI styling types: GUIStyle, GUIStyleState, GUISkin, GUIContent, RectOffset, TextAnchor, ScaleMode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class RectOffset
	{
		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class GUIContent
	{
		public string text { get; set; }
		public Texture image { get; set; }
		public string tooltip { get; set; }

		public GUIContent() : this(string.Empty, null, string.Empty) { }
		public GUIContent(string text) : this(text, null, string.Empty) { }
		public GUIContent(Texture image) : this(string.Empty, image, string.Empty) { }
		public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }
		public GUIContent(Texture image, string tooltip) : this(string.Empty, image, tooltip) { }
		public GUIContent(string text, Texture image, string tooltip)
		{
			this.text = text ?? string.Empty;
			this.image = image;
			this.tooltip = tooltip ?? string.Empty;
		}
	}

	public class GUIStyle
	{
		public string name { get; set; } = string.Empty;
		public GUIStyleState normal { get; } = new GUIStyleState();
		public GUIStyleState hover { get; } = new GUIStyleState();
		public GUIStyleState onHover { get; } = new GUIStyleState();
		public RectOffset border { get; } = new RectOffset();
		public RectOffset padding { get; } = new RectOffset();
		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }

		public GUIStyle() { }

		internal GUIStyle(string nom, TextAnchor alignement, int marge) : this()
		{
			name = nom;
			alignment = alignement;
			padding.left = padding.right = padding.top = padding.bottom = marge;
		}

		/// Plain text metric: each character is half the font size wide, each line 1.2 font sizes high (size 0 = 14).
		public Vector2 CalcSize(GUIContent content)
		{
			// Unity measures the text with the style's font and its glyph sizes; this stub ignores
			// the font and treats every character the same.
			float taille = fontSize > 0 ? fontSize : 14;
			float l = 0, h = 0;
			string texte = content == null ? string.Empty : content.text ?? string.Empty;
			if (texte.Length > 0)
			{
				string[] lignes = texte.Split('\n');
				foreach (string ligne in lignes)
					l = System.Math.Max(l, ligne.Length * taille * 0.5f);
				h = lignes.Length * taille * 1.2f;
			}
			if (content != null && content.image != null)
			{
				l += content.image.width;
				h = System.Math.Max(h, content.image.height);
			}
			return new Vector2(l + padding.left + padding.right, h + padding.top + padding.bottom);
		}

		/// A style named by a string is looked up in the current GUI.skin.
		public static implicit operator GUIStyle(string str)
		{
			return GUI.skin.GetStyle(str);
		}
	}

	public class GUISkin : Object
	{
		private static readonly HashSet<string> dejaSignales = new HashSet<string>();

		public GUIStyle box { get; set; } = new GUIStyle("box", TextAnchor.UpperCenter, 4);
		public GUIStyle button { get; set; } = new GUIStyle("button", TextAnchor.MiddleCenter, 4);
		public GUIStyle label { get; set; } = new GUIStyle("label", TextAnchor.UpperLeft, 0);
		public GUIStyle textField { get; set; } = new GUIStyle("textfield", TextAnchor.UpperLeft, 3);
		public GUIStyle horizontalSlider { get; set; } = new GUIStyle("horizontalslider", TextAnchor.UpperLeft, 0);
		public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle("horizontalsliderthumb", TextAnchor.UpperLeft, 0);
		public GUIStyle scrollView { get; set; } = new GUIStyle("scrollview", TextAnchor.UpperLeft, 0);
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

		public GUISkin() { }

		/// The style of that name (case ignored) among the built-in and custom styles, or null.
		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { box, button, label, textField, horizontalSlider, horizontalSliderThumb, scrollView })
				if (s != null && string.Equals(s.name, styleName, System.StringComparison.OrdinalIgnoreCase))
					return s;
			if (customStyles != null)
				foreach (GUIStyle s in customStyles)
					if (s != null && string.Equals(s.name, styleName, System.StringComparison.OrdinalIgnoreCase))
						return s;
			return null;
		}

		/// As FindStyle, but a missing style is reported (once per name) and replaced by an empty style.
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s != null)
				return s;
			if (dejaSignales.Add(name + "/" + styleName))
				Debug.Log("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle { name = styleName ?? string.Empty };
		}
	}
}

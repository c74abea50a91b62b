// Stand-in for Unity's immediate-mode GUI: GUI, GUILayout, GUILayoutOption, and GUIHote, the host's side of it
// (runs the OnGUI passes of a frame and keeps the record of what the last Repaint drew, as the "screen").
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		/// A group, area or scroll view: offset of its content and clip, in GUI coordinates (before the matrix).
		private struct Cadre { public float dx, dy, x0, y0, x1, y1; }

		private static readonly List<Cadre> cadres = new List<Cadre>();
		private static readonly Cadre racine = new Cadre { x0 = -1e9f, y0 = -1e9f, x1 = 1e9f, y1 = 1e9f };
		private static readonly Event aucun = new Event { type = EventType.Layout };
		private static readonly Dictionary<string, int> noms = new Dictionary<string, int>();
		private static GUISkin peau, defaut;
		private static string infobulle = string.Empty, nomSuivant;
		internal static int ids, clavier, chaud;

		public static Matrix4x4 matrix { get; set; } = Identite();
		public static Color color { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		/// The tooltip of the last control drawn so far in this OnGUI call that lies under the mouse.
		public static string tooltip { get { return infobulle; } }
		/// null gives back the default skin.
		public static GUISkin skin
		{
			get { return peau ?? (defaut ?? (defaut = new GUISkin { name = "GameSkin" })); }
			set { peau = value; }
		}

		// ---- controls ----

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, new GUIContent(image), style); }

		/// True in the MouseDown pass whose click falls in the button (which then takes the event).
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			content = content ?? new GUIContent();
			Noter("Button", position, content, style);
			Event e = Ev;
			if (enabled && e.type == EventType.MouseDown && SourisSur(position))
			{
				e.Use();
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Noter("Label", position, new GUIContent(text), style); }

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image, scaleMode, alphaBlend, 0f); }

		/// ScaleToFit shrinks the rect to the image's aspect (given, or width/height of the image), centred.
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (Ev.type != EventType.Repaint) return;
			float a = imageAspect;
			if (a == 0f && image != null && image.height > 0) a = (float)image.width / image.height;
			if (scaleMode == ScaleMode.ScaleToFit && a > 0f && position.width > 0f && position.height > 0f)
			{
				if (a > position.width / position.height)
				{
					float h = position.width / a;
					position = new Rect(position.x, position.y + (position.height - h) / 2f, position.width, h);
				}
				else
				{
					float l = position.height * a;
					position = new Rect(position.x + (position.width - l) / 2f, position.y, l, position.height);
				}
			}
			Noter("DrawTexture", position, new GUIContent(image), null);
		}

		/// A click or drag in the bar sets the value from the mouse's place along it.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			int id = ++ids;
			Event e = Ev;
			if (enabled && ((e.type == EventType.MouseDown && SourisSur(position)) || (e.type == EventType.MouseDrag && chaud == id)))
			{
				chaud = id;
				float x0, y0, x1, y1;
				Ecran(position, out x0, out y0, out x1, out y1);
				float t = x1 > x0 ? Math.Max(0f, Math.Min(1f, (e.ex - x0) / (x1 - x0))) : 0f;
				value = leftValue + t * (rightValue - leftValue);
				e.Use();
			}
			else if (e.type == EventType.MouseUp && chaud == id)
			{
				chaud = 0;
				e.Use();
			}
			value = Math.Max(Math.Min(leftValue, rightValue), Math.Min(Math.Max(leftValue, rightValue), value));
			Noter("HorizontalSlider", position, new GUIContent(value.ToString("0.###", CultureInfo.InvariantCulture)), slider);
			return value;
		}

		/// Takes the typed characters (Backspace removes one) while it has keyboard focus; a click in it gives focus, elsewhere takes it away.
		public static string TextField(Rect position, string text, int maxLength)
		{
			int id = ++ids;
			if (nomSuivant != null)
			{
				noms[nomSuivant] = id;
				nomSuivant = null;
			}
			text = text ?? string.Empty;
			Event e = Ev;
			if (e.type == EventType.MouseDown)
			{
				if (enabled && SourisSur(position)) { clavier = id; e.Use(); }
				else if (clavier == id) clavier = 0;
			}
			else if (e.type == EventType.KeyDown && clavier == id && enabled)
			{
				if (e.keyCode == KeyCode.Backspace)
				{
					if (text.Length > 0) text = text.Substring(0, text.Length - 1);
					e.Use();
				}
				else if (e.character >= ' ')
				{
					if (maxLength <= 0 || text.Length < maxLength) text += e.character;
					e.Use();
				}
			}
			Noter("TextField", position, new GUIContent(text), skin.textField);
			return text;
		}

		public static void SetNextControlName(string name) { nomSuivant = name; }

		/// Gives keyboard focus to the control named so by SetNextControlName (none if no such name).
		public static void FocusControl(string name)
		{
			int id;
			clavier = name != null && noms.TryGetValue(name, out id) ? id : 0;
		}

		// ---- groups ----

		public static void BeginGroup(Rect position) { Pousser(position, 0f, 0f); }
		public static void EndGroup() { Tirer(); }

		/// The view shows viewRect from scrollPosition (kept within the view) inside position; no scroll bars are drawn.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			float sx = Math.Max(0f, Math.Min(scrollPosition.x, viewRect.width - position.width));
			float sy = Math.Max(0f, Math.Min(scrollPosition.y, viewRect.height - position.height));
			Pousser(position, -sx - viewRect.x, -sy - viewRect.y);
			return new Vector2(sx, sy);
		}

		public static void EndScrollView() { Tirer(); }

		// ---- internals ----

		private static Event Ev { get { return Event.current ?? aucun; } }
		private static Cadre Haut { get { return cadres.Count > 0 ? cadres[cadres.Count - 1] : racine; } }

		private static Matrix4x4 Identite() { return Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(1f, 1f, 1f)); }

		internal static void Pousser(Rect r, float decalX, float decalY)
		{
			Cadre p = Haut;
			float x = p.dx + r.x, y = p.dy + r.y;
			cadres.Add(new Cadre
			{
				dx = x + decalX, dy = y + decalY,
				x0 = Math.Max(p.x0, x), y0 = Math.Max(p.y0, y), x1 = Math.Min(p.x1, x + r.width), y1 = Math.Min(p.y1, y + r.height)
			});
		}

		internal static void Tirer()
		{
			if (cadres.Count > 0) cadres.RemoveAt(cadres.Count - 1);
		}

		/// Screen rect (top-left pixels) of a GUI-space box, through GUI.matrix.
		private static void Transformer(float gx0, float gy0, float gx1, float gy1, out float x0, out float y0, out float x1, out float y1)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(gx0, gy0, 0f)), b = matrix.MultiplyPoint3x4(new Vector3(gx1, gy1, 0f));
			x0 = Math.Min(a.x, b.x); x1 = Math.Max(a.x, b.x); y0 = Math.Min(a.y, b.y); y1 = Math.Max(a.y, b.y);
		}

		/// Screen rect of the visible part of r (clipped by the groups); false when nothing of it is left.
		private static bool Ecran(Rect r, out float x0, out float y0, out float x1, out float y1)
		{
			Cadre c = Haut;
			Transformer(c.dx + r.x, c.dy + r.y, c.dx + r.x + r.width, c.dy + r.y + r.height, out x0, out y0, out x1, out y1);
			float cx0, cy0, cx1, cy1;
			Transformer(c.x0, c.y0, c.x1, c.y1, out cx0, out cy0, out cx1, out cy1);
			x0 = Math.Max(x0, cx0); y0 = Math.Max(y0, cy0); x1 = Math.Min(x1, cx1); y1 = Math.Min(y1, cy1);
			return x0 < x1 && y0 < y1;
		}

		/// Whether the current event's mouse point falls in the visible part of r.
		private static bool SourisSur(Rect r)
		{
			Event e = Ev;
			float x0, y0, x1, y1;
			return Ecran(r, out x0, out y0, out x1, out y1) && e.ex >= x0 && e.ex < x1 && e.ey >= y0 && e.ey < y1;
		}

		/// Sets the tooltip if the mouse is over the control, and in the Repaint pass adds the control to the record.
		internal static void Noter(string genre, Rect r, GUIContent c, GUIStyle style)
		{
			if (c.tooltip.Length > 0 && SourisSur(r)) infobulle = c.tooltip;
			float x0, y0, x1, y1;
			if (Ev.type != EventType.Repaint || !GUIHote.enregistre || !Ecran(r, out x0, out y0, out x1, out y1)) return;
			GUIHote.Dernier.Add(new GUIHote.Trace
			{
				Kind = genre, Rect = new Rect(x0, y0, x1 - x0, y1 - y0), Texte = c.text,
				Texture = c.image != null ? c.image.name : null, Tooltip = c.tooltip, Style = style != null ? style.name : null
			});
		}

		/// The state Unity sets at the start of each OnGUI call.
		internal static void Reinitialiser()
		{
			matrix = Identite();
			color = Color.white;
			enabled = true;
			depth = 0;
			peau = null;
			infobulle = string.Empty;
			nomSuivant = null;
			cadres.Clear();
		}
	}

	public sealed class GUILayoutOption
	{
		private GUILayoutOption() { }
	}

	/// Areas place GUI calls inside them like groups; the project lays nothing out automatically, so
	/// vertical blocks and flexible spaces only keep their nesting.
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { GUI.Pousser(screenRect, 0f, 0f); }

		public static void BeginArea(Rect screenRect, GUIStyle style)
		{
			if (style != null) GUI.Noter("Box", screenRect, new GUIContent(style.normal.background), style);
			GUI.Pousser(screenRect, 0f, 0f);
		}

		public static void EndArea() { GUI.Tirer(); }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
	}

	/// The host's side of the GUI (internal).
	internal static class GUIHote
	{
		internal sealed class Trace
		{
			public string Kind, Texte, Texture, Tooltip, Style;
			public Rect Rect;
			public override string ToString()
			{
				return Kind + " [" + Rect.x + "," + Rect.y + " " + Rect.width + "x" + Rect.height + "]"
					+ (string.IsNullOrEmpty(Texte) ? "" : " \"" + Texte + "\"") + (Texture == null ? "" : " tex=" + Texture)
					+ (string.IsNullOrEmpty(Tooltip) ? "" : " tip=" + Tooltip) + (string.IsNullOrEmpty(Style) ? "" : " style=" + Style);
			}
		}

		/// What the last Repaint pass drew, in drawing order.
		internal static readonly List<Trace> Dernier = new List<Trace>();
		internal static bool enregistre;

		/// One frame of GUI: one pass per input event of the frame, in order, then the Repaint pass that makes the record.
		/// appelerOnGUI calls every enabled behaviour's OnGUI (wrapping each in DebutAppel() if it can).
		internal static void Passes(Action appelerOnGUI)
		{
			foreach (Event e in Input.evenements.ToArray())
			{
				Event.current = e.Copie();
				GUI.ids = 0;
				GUI.Reinitialiser();
				appelerOnGUI();
			}
			Dernier.Clear();
			float x, y;
			Input.Souris(out x, out y);
			Event.current = new Event { type = EventType.Repaint, ex = x, ey = y };
			GUI.ids = 0;
			GUI.Reinitialiser();
			enregistre = true;
			try { appelerOnGUI(); }
			finally { enregistre = false; }
		}

		/// Resets matrix, color, enabled, skin, depth, tooltip and groups, as Unity does before each behaviour's OnGUI.
		internal static void DebutAppel() { GUI.Reinitialiser(); }

		/// No record, no focus, no control held, no current event.
		internal static void Reinitialiser()
		{
			Dernier.Clear();
			GUI.ids = GUI.clavier = GUI.chaud = 0;
			GUI.Reinitialiser();
			Event.current = null;
		}
	}
}

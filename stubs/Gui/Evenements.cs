// Stand-in for Unity's input event types: Event, EventType, KeyCode (keyboard and mouse codes, with Unity's values and input names).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only some of Unity's event types are here. Types such as MouseMove and ScrollWheel are
	/// missing, so the host never produces them and game code cannot name them.
	/// </summary>
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12 }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
		Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		RightAlt = 307, LeftAlt = 308, RightCommand = 309, LeftCommand = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
		Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		/// <summary>
		/// The list stops at Mouse6. Unity goes on with joystick button codes, which this stub
		/// lacks.
		/// </summary>
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}

	public sealed class Event
	{
		private static Dictionary<string, KeyCode> parNom;

		public static Event current { get; set; }

		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
		public char character { get; set; }
		public int button { get; set; }
		/// Where the event happened, in screen pixels from the top-left corner (before GUI.matrix and groups).
		internal float ex, ey;

		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag; } }

		/// Marks the event as taken by a control: later controls see EventType.Used.
		public void Use() { type = EventType.Used; }

		internal Event Copie() { return (Event)MemberwiseClone(); }

		/// A key-down event from a key name as Input uses them ("return", "a", "f1", "[enter]", ...).
		public static Event KeyboardEvent(string key)
		{
			// The modifier prefixes are stripped and ignored. Unity reads &, ^, % and # as Alt,
			// Control, Command and Shift, but events here carry no modifiers.
			string nom = (key ?? string.Empty).TrimStart('&', '^', '%', '#');
			KeyCode k = NomVersTouche(nom);
			if (k == KeyCode.None && nom.Length > 0)
				throw new ArgumentException("Unable to find key name that matches '" + nom + "'");
			return new Event { type = EventType.KeyDown, keyCode = k, character = nom.Length == 1 ? nom[0] : '\0' };
		}

		public override bool Equals(object obj)
		{
			Event e = obj as Event;
			if (e == null || e.type != type) return false;
			if (ReferenceEquals(e, this)) return true;
			if (isKey) return e.keyCode == keyCode;
			if (isMouse) return e.ex == ex && e.ey == ey;
			return false;
		}

		public override int GetHashCode() { return isKey ? (int)keyCode : (int)type; }

		public override string ToString() { return "Event:" + type + (isKey ? " " + keyCode : string.Empty); }

		/// Unity's input name of a key: "a", "1", "[1]", "up", "page up", "left shift", "f1", "enter" (keypad), "mouse 0" ...
		internal static string NomDeTouche(KeyCode k)
		{
			int v = (int)k;
			if (v > 32 && v < 127) return ((char)v).ToString();
			if (k >= KeyCode.Keypad0 && k <= KeyCode.Keypad9) return "[" + (v - 256) + "]";
			if (k >= KeyCode.Mouse0) return "mouse " + (v - 323);
			switch (k)
			{
				case KeyCode.KeypadPeriod: return "[.]";
				case KeyCode.KeypadDivide: return "[/]";
				case KeyCode.KeypadMultiply: return "[*]";
				case KeyCode.KeypadMinus: return "[-]";
				case KeyCode.KeypadPlus: return "[+]";
				case KeyCode.KeypadEnter: return "enter";
				case KeyCode.KeypadEquals: return "equals";
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.RightArrow: return "right";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.PageUp: return "page up";
				case KeyCode.PageDown: return "page down";
				case KeyCode.CapsLock: return "caps lock";
				case KeyCode.ScrollLock: return "scroll lock";
				case KeyCode.RightControl: return "right ctrl";
				case KeyCode.LeftControl: return "left ctrl";
				case KeyCode.RightCommand: return "right cmd";
				case KeyCode.LeftCommand: return "left cmd";
				case KeyCode.LeftWindows: return "left super";
				case KeyCode.RightWindows: return "right super";
				case KeyCode.AltGr: return "alt gr";
				case KeyCode.Print: return "print screen";
				case KeyCode.SysReq: return "sys req";
			}
			string n = k.ToString();
			if (n.StartsWith("Right") || n.StartsWith("Left")) return n.StartsWith("Right") ? "right " + n.Substring(5).ToLowerInvariant() : "left " + n.Substring(4).ToLowerInvariant();
			return n.ToLowerInvariant();
		}

		/// The key of an input name (see NomDeTouche), also the keyboard-event spellings "pgup", "pgdown", "[enter]"; None if unknown.
		internal static KeyCode NomVersTouche(string nom)
		{
			if (parNom == null)
			{
				var d = new Dictionary<string, KeyCode> { { "pgup", KeyCode.PageUp }, { "pgdown", KeyCode.PageDown }, { "[enter]", KeyCode.KeypadEnter }, { "[equals]", KeyCode.KeypadEquals } };
				foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
					if (k != KeyCode.None) d[NomDeTouche(k)] = k;
				parNom = d;
			}
			KeyCode r;
			return nom != null && parNom.TryGetValue(nom.ToLowerInvariant(), out r) ? r : KeyCode.None;
		}

		/// The character a key types (letters in lower case), '\0' for keys that type none.
		internal static char CaractereDe(KeyCode k)
		{
			int v = (int)k;
			if (v >= 32 && v < 127) return (char)v;
			if (k >= KeyCode.Keypad0 && k <= KeyCode.Keypad9) return (char)('0' + v - 256);
			if (k == KeyCode.Return || k == KeyCode.KeypadEnter) return '\n';
			if (k == KeyCode.Backspace) return '\b';
			if (k == KeyCode.Tab) return '\t';
			return '\0';
		}
	}
}

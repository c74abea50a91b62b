// Stand-in for Unity's Input, Screen, Resolution, QualitySettings and PlayerPrefs; the host feeds Input through the internal members.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Input
	{
		private static float sx, sy;
		private static readonly bool[] tenu = new bool[7], bas = new bool[7], haut = new bool[7];
		private static readonly HashSet<KeyCode> touches = new HashSet<KeyCode>(), touchesBas = new HashSet<KeyCode>(), touchesHaut = new HashSet<KeyCode>();
		private static readonly List<KeyCode> touchesARelacher = new List<KeyCode>();
		private static readonly List<int> boutonsARelacher = new List<int>();
		private static string saisie = string.Empty;
		/// This frame's input events, in order, for GUIHote.Passes.
		internal static readonly List<Event> evenements = new List<Event>();

		/// Mouse position in pixels, origin bottom-left, y up.
		public static Vector3 mousePosition { get { return new Vector3(sx, Screen.height - sy, 0f); } }
		public static string inputString { get { return saisie; } }
		public static bool anyKey { get { return touches.Count > 0 || Array.IndexOf(tenu, true) >= 0; } }
		public static bool anyKeyDown { get { return touchesBas.Count > 0 || Array.IndexOf(bas, true) >= 0; } }

		public static bool GetKey(KeyCode key) { return key >= KeyCode.Mouse0 ? GetMouseButton(key - KeyCode.Mouse0) : touches.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return key >= KeyCode.Mouse0 ? GetMouseButtonDown(key - KeyCode.Mouse0) : touchesBas.Contains(key); }
		private static bool GetKeyUp(KeyCode key) { return key >= KeyCode.Mouse0 ? GetMouseButtonUp(key - KeyCode.Mouse0) : touchesHaut.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(ToucheNommee(name)); }

		public static bool GetMouseButton(int button) { return BoutonValide(button) && tenu[button]; }
		public static bool GetMouseButtonDown(int button) { return BoutonValide(button) && bas[button]; }
		public static bool GetMouseButtonUp(int button) { return BoutonValide(button) && haut[button]; }

		/// Unity's default input buttons: Fire1 = left mouse or left ctrl, Fire2 = right mouse or left alt, Fire3 = middle or left shift.
		public static bool GetButtonDown(string buttonName) { return Bouton(buttonName, GetMouseButtonDown, GetKeyDown); }
		public static bool GetButtonUp(string buttonName) { return Bouton(buttonName, GetMouseButtonUp, GetKeyUp); }

		private static bool Bouton(string nom, Func<int, bool> souris, Func<KeyCode, bool> cle)
		{
			switch (nom)
			{
				case "Fire1": return souris(0) || cle(KeyCode.LeftControl);
				case "Fire2": return souris(1) || cle(KeyCode.LeftAlt);
				case "Fire3": return souris(2) || cle(KeyCode.LeftShift);
				case "Jump": return cle(KeyCode.Space);
				case "Submit": return cle(KeyCode.Return) || cle(KeyCode.KeypadEnter) || cle(KeyCode.Space);
				case "Cancel": return cle(KeyCode.Escape);
			}
			throw new ArgumentException("Input Button " + nom + " is not setup.");
		}

		private static bool BoutonValide(int b)
		{
			if (b < 0 || b >= tenu.Length) throw new ArgumentException("Invalid mouse button index.");
			return true;
		}

		private static KeyCode ToucheNommee(string nom)
		{
			KeyCode k = Event.NomVersTouche(nom);
			if (k == KeyCode.None) throw new ArgumentException("Input Key named: " + nom + " is unknown");
			return k;
		}

		// ---- host side ----

		/// The key of a Unity key name ("space", "f1", "a") or KeyCode name ("Space", "F1"); None if neither.
		internal static KeyCode CleParNom(string nom)
		{
			KeyCode k = Event.NomVersTouche(nom);
			if (k == KeyCode.None && !Enum.TryParse(nom, true, out k)) k = KeyCode.None;
			return k;
		}

		/// Mouse to (x, y) in screen pixels from the top-left (GUI coordinates); a drag event if a button is held.
		internal static void BougerSouris(float x, float y)
		{
			sx = x; sy = y;
			for (int b = 0; b < tenu.Length; b++)
				if (tenu[b]) { Ajouter(EventType.MouseDrag, KeyCode.None, '\0', b); break; }
		}

		internal static void AppuyerBouton(int b)
		{
			if (tenu[b]) return;
			tenu[b] = bas[b] = true;
			Ajouter(EventType.MouseDown, KeyCode.None, '\0', b);
		}

		internal static void RelacherBouton(int b)
		{
			if (!tenu[b]) return;
			tenu[b] = false; haut[b] = true;
			Ajouter(EventType.MouseUp, KeyCode.None, '\0', b);
		}

		/// A click: button down this frame, up the next frame.
		internal static void Cliquer(int b)
		{
			AppuyerBouton(b);
			boutonsARelacher.Add(b);
		}

		/// A key press: down and held this frame, up the next frame; it types its character, if any.
		internal static void AppuyerTouche(KeyCode k) { AppuyerTouche(k, Event.CaractereDe(k)); }

		private static void AppuyerTouche(KeyCode k, char c)
		{
			if (k != KeyCode.None && touches.Add(k))
			{
				touchesBas.Add(k);
				touchesARelacher.Add(k);
			}
			if (c != '\0') saisie += c;
			Ajouter(EventType.KeyDown, k, c, 0);
		}

		/// Types text: one key press per character ('\b' is Backspace, '\n' is Return).
		internal static void Taper(string texte)
		{
			foreach (char c in texte)
			{
				KeyCode k = c == '\b' ? KeyCode.Backspace : c == '\n' ? KeyCode.Return : c > ' ' && c < 127 ? (KeyCode)char.ToLowerInvariant(c) : c == ' ' ? KeyCode.Space : KeyCode.None;
				AppuyerTouche(k, c);
			}
		}

		/// End of frame: the Down/Up flags, typed text and events are spent; presses of this frame are released for the next one.
		internal static void FinImage()
		{
			Array.Clear(bas, 0, bas.Length);
			Array.Clear(haut, 0, haut.Length);
			touchesBas.Clear(); touchesHaut.Clear(); evenements.Clear();
			saisie = string.Empty;
			foreach (KeyCode k in touchesARelacher)
			{
				touches.Remove(k);
				touchesHaut.Add(k);
				Ajouter(EventType.KeyUp, k, '\0', 0);
			}
			touchesARelacher.Clear();
			foreach (int b in boutonsARelacher) RelacherBouton(b);
			boutonsARelacher.Clear();
		}

		/// Nothing held or pressed, mouse at the top-left corner; screen and quality back to their defaults.
		internal static void Reinitialiser()
		{
			sx = sy = 0f;
			Array.Clear(tenu, 0, tenu.Length); Array.Clear(bas, 0, bas.Length); Array.Clear(haut, 0, haut.Length);
			touches.Clear(); touchesBas.Clear(); touchesHaut.Clear(); touchesARelacher.Clear(); boutonsARelacher.Clear(); evenements.Clear();
			saisie = string.Empty;
			Screen.SetResolution(1280, 720, true);
			QualitySettings.SetQualityLevel(3);
		}

		/// The current mouse position in top-left screen pixels.
		internal static void Souris(out float x, out float y) { x = sx; y = sy; }

		private static void Ajouter(EventType t, KeyCode k, char c, int b)
		{
			evenements.Add(new Event { type = t, keyCode = k, character = c, button = b, ex = sx, ey = sy });
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public static class Screen
	{
		private static int largeur = 1280, hauteur = 720;
		private static readonly int[] modes = { 800, 600, 1024, 768, 1280, 720, 1280, 1024, 1366, 768, 1600, 900, 1920, 1080 };

		public static int width { get { return largeur; } }
		public static int height { get { return hauteur; } }
		public static bool showCursor { get; set; } = true;

		public static Resolution currentResolution { get { return new Resolution { width = largeur, height = hauteur, refreshRate = 60 }; } }

		/// The full-screen modes offered, smallest first.
		public static Resolution[] resolutions
		{
			get
			{
				var r = new Resolution[modes.Length / 2];
				for (int i = 0; i < r.Length; i++) r[i] = new Resolution { width = modes[2 * i], height = modes[2 * i + 1], refreshRate = 60 };
				return r;
			}
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			largeur = width; hauteur = height;
		}
	}

	public static class QualitySettings
	{
		private static int niveau = 3;
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return niveau; }
		public static void SetQualityLevel(int index) { niveau = Math.Max(0, Math.Min(index, names.Length - 1)); }
	}

	/// Kept in <JEU_DONNEES or ./donnees>/PlayerPrefs.txt, one "key<TAB>value" a line; read on first use, written on each Set.
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> valeurs;
		private static string lu;

		private static Dictionary<string, int> Valeurs()
		{
			string f = Path.Combine(Application.dossierDonnees, "PlayerPrefs.txt");
			if (f != lu)
			{
				lu = f;
				valeurs = new Dictionary<string, int>();
				if (File.Exists(f))
					foreach (string ligne in File.ReadAllLines(f))
					{
						int t = ligne.LastIndexOf('\t'), v;
						if (t > 0 && int.TryParse(ligne.Substring(t + 1), out v)) valeurs[Uri.UnescapeDataString(ligne.Substring(0, t))] = v;
					}
			}
			return valeurs;
		}

		public static int GetInt(string key)
		{
			int v;
			return Valeurs().TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			Valeurs()[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(lu));
			var lignes = new List<string>();
			foreach (var kv in valeurs) lignes.Add(Uri.EscapeDataString(kv.Key) + "\t" + kv.Value);
			File.WriteAllLines(lu, lignes);
		}
	}
}

// Stand-in for Unity's player loop and runtime services: Time, Application, Debug, Resources, coroutines
// (YieldInstruction, WaitForSeconds, Coroutine), and the internal host API (Hote) the start program drives.
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float secondes;
		public WaitForSeconds(float seconds) { secondes = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour proprio;
		internal readonly Stack<IEnumerator> pile = new Stack<IEnumerator>();
		internal bool fini;
		internal double reveil;
		internal Coroutine attendue;
		internal int imageDepart;
	}

	public static class Time
	{
		internal const double pas = 0.02, marge = 1e-5; // times are kept in double, compared with a small margin
		internal static double temps, tempsFixe, reel, chargementNiveau;
		internal static bool enFixe;
		internal static int images;
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime => (float)(enFixe ? pas : pas * timeScale);
		public static float time => (float)temps;
		public static float fixedTime => (float)tempsFixe;
		public static float realtimeSinceStartup => (float)reel;
		public static float timeSinceLevelLoad => (float)(temps - chargementNiveau);
	}

	public static class Debug
	{
		internal static bool modeDebug;
		public static bool isDebugBuild => modeDebug;
		public static void Log(object message) => Hote.journal.Add(message?.ToString() ?? "Null");
		internal static void LogWarning(object message) => Hote.journal.Add("Warning: " + message);
		internal static void LogError(object message) => Hote.journal.Add("Error: " + message);
		internal static void LogException(Exception exception) => Hote.journal.Add("Exception: " + exception);
	}

	public static class Application
	{
		/// The machine's language, as Unity reads it. A test that needs another sets this field.
		internal static SystemLanguage langue = LangueDeLaMachine();
		/// The current UI culture's language by its English name; Unknown when the enumeration has none, as for the
		/// invariant culture.
		static SystemLanguage LangueDeLaMachine()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			if (!culture.IsNeutralCulture) culture = culture.Parent;
			return Enum.TryParse(culture.EnglishName, out SystemLanguage langue) ? langue : SystemLanguage.Unknown;
		}
		/// The data folder of the saves and prefs: the environment variable JEU_DONNEES, else ./donnees.
		internal static string dossierDonnees
		{
			get { string d = Environment.GetEnvironmentVariable("JEU_DONNEES"); return string.IsNullOrEmpty(d) ? Path.Combine(Directory.GetCurrentDirectory(), "donnees") : d; }
		}
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage => langue;
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Hote.scenes.Length) { Debug.LogError($"Level {index} couldn't be loaded because it has not been added to the build settings."); return; }
			Hote.sceneDemandee = Hote.scenes[index];
		}
		public static void LoadLevel(string name)
		{
			if (!CanStreamedLevelBeLoaded(name)) { Debug.LogError($"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			Hote.sceneDemandee = name;
		}
		public static bool CanStreamedLevelBeLoaded(string levelName) => Array.IndexOf(Hote.scenes, levelName) >= 0;
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
		public static void Quit() => Hote.quitter = true;
	}

	public static class Resources
	{
		/// The folder `Resources` next to the running assembly (src copies src/Resources/** there).
		internal static string dossier = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<(string, Type), Object> charges = new Dictionary<(string, Type), Object>();
		static readonly string[] extensionsTexte = { ".txt", ".csv", ".bytes", ".xml" };

		public static Object Load(string path) => Load(path, null);
		public static Object Load(string path, Type systemTypeInstance)
		{
			var cle = (path, systemTypeInstance);
			if (charges.TryGetValue(cle, out Object o) && o) return o;
			return charges[cle] = Charger(path, systemTypeInstance);
		}

		static Object Charger(string chemin, Type type)
		{
			if (string.IsNullOrEmpty(chemin)) return null; // nothing is stored at an empty path
			string fichier = Path.Combine(dossier, chemin.Replace('/', Path.DirectorySeparatorChar));
			bool toutType = type == null || type == typeof(Object);
			if ((toutType || type == typeof(GameObject)) && File.Exists(fichier + ".prefab"))
				return ChargerPrefab(chemin, File.ReadAllText(fichier + ".prefab"));
			if (toutType || type == typeof(TextAsset))
				foreach (string ext in extensionsTexte)
					if (File.Exists(fichier + ext)) return new TextAsset { nom = Path.GetFileName(chemin), contenu = File.ReadAllText(fichier + ext) };
			// A prefab without a file is an effect (its art is absent): a blank asset object named like the file.
			if (type == typeof(GameObject)) return new GameObject(Path.GetFileName(chemin), true);
			if (type == typeof(TextAsset) || (type != null && typeof(Component).IsAssignableFrom(type))) return null;
			// Missing art: a blank placeholder of the requested type (an untyped load is taken for a texture).
			Type t = toutType ? typeof(Texture2D) : type;
			if (t.IsAbstract || !typeof(Object).IsAssignableFrom(t)) return null;
			var placeholder = (Object)Activator.CreateInstance(t, true);
			placeholder.nom = chemin;
			return placeholder;
		}

		/// A prefab file (plain text `<path>.prefab`, see Prefabs.cs) read into an asset object.
		static GameObject ChargerPrefab(string chemin, string texte) => Prefabs.Lire(chemin, texte);
	}

	/// The host's side of the engine: the scene table, scene loading and the frame.
	internal static class Hote
	{
		internal static readonly List<GameObject> objets = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<string> journal = new List<string>();
		static readonly List<MonoBehaviour> aEveiller = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double quand)> aDetruire = new List<(Object, double)>();
		internal static int suspendreAwake;

		/// Build order (Unity's build settings) and the builder of a scene's objects by name.
		internal static string[] scenes = new string[0];
		internal static Action<string> construireScene;
		internal static string sceneDemandee;
		internal static bool quitter;
		internal static int chargements; // scenes loaded so far
		/// Physics step after each FixedUpdate (rigidbodies, triggers).
		internal static Action etapePhysique = Physique.Etape;

		static readonly Dictionary<string, Type> typesParNom = new Dictionary<string, Type>();
		internal static Type TypeParNom(string nom)
		{
			if (typesParNom.TryGetValue(nom, out Type t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				t = types.FirstOrDefault(x => x.Name == nom && typeof(Component).IsAssignableFrom(x));
				if (t != null) break;
			}
			return typesParNom[nom] = t;
		}

		// ----- Awake -----
		internal static void DemanderAwake(MonoBehaviour mb)
		{
			if (!mb.eveille && !mb.go.estAsset && mb.go.activeInHierarchy && !aEveiller.Contains(mb)) aEveiller.Add(mb);
		}
		internal static void AwakeEnAttente()
		{
			while (suspendreAwake == 0 && aEveiller.Count > 0)
			{
				MonoBehaviour mb = aEveiller[0];
				aEveiller.RemoveAt(0);
				if (mb.eveille || mb.detruit || !mb.go.activeInHierarchy) continue;
				mb.eveille = true;
				Appeler(mb, "Awake");
			}
		}

		static void Appeler(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = Messages.Methode(mb.GetType(), message, args.Length);
			if (m != null) Messages.Appeler(mb, m, args.Length == 0 ? null : args);
		}
		static bool Actif(MonoBehaviour mb) => !mb.detruit && mb.actif && mb.go.activeInHierarchy;
		static void Diffuser(string message)
		{
			foreach (MonoBehaviour mb in scripts.ToArray()) if (mb.demarre && Actif(mb)) Appeler(mb, message);
		}

		// ----- scenes -----
		/// Destroys every object not kept by DontDestroyOnLoad, builds the named scene, then sends OnLevelWasLoaded.
		internal static void ChargerScene(string nom)
		{
			sceneDemandee = null;
			foreach (GameObject g in objets.ToArray())
				if (!g.detruit && g.tr.parent == null && !g.garde) DetruireMaintenant(g);
			Application.loadedLevel = Array.IndexOf(scenes, nom);
			Application.loadedLevelName = nom;
			chargements++;
			Time.chargementNiveau = Time.temps;
			suspendreAwake++;
			try { construireScene?.Invoke(nom); }
			finally { suspendreAwake--; }
			AwakeEnAttente();
			foreach (MonoBehaviour mb in scripts.ToArray()) if (Actif(mb)) Appeler(mb, "OnLevelWasLoaded", Application.loadedLevel);
		}

		// ----- the frame -----
		internal static void Image()
		{
			if (sceneDemandee != null) ChargerScene(sceneDemandee);
			Time.images++;
			Time.temps += Time.pas * Time.timeScale;
			Time.reel += Time.pas;
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (mb.eveille && !mb.demarre && Actif(mb)) { mb.demarre = true; Appeler(mb, "Start"); }
			while (Time.tempsFixe + Time.pas <= Time.temps + Time.marge)
			{
				Time.tempsFixe += Time.pas;
				Time.enFixe = true;
				try { Diffuser("FixedUpdate"); etapePhysique?.Invoke(); }
				finally { Time.enFixe = false; }
			}
			Diffuser("Update");
			AvancerCoroutines();
			Diffuser("LateUpdate");
			DetruireEchus(); // as Unity: what the scripts destroyed is gone before the frame is drawn
			GUIHote.Passes(AppelerOnGUI);
			Input.FinImage();
			DetruireEchus();
		}

		static void DetruireEchus()
		{
			foreach (var d in aDetruire.ToArray())
				if (d.quand <= Time.temps + Time.marge) { aDetruire.Remove(d); DetruireMaintenant(d.obj); }
		}

		/// Every running script's OnGUI, each from a fresh GUI state with its own GUI.depth (kept from its last call):
		/// in an input pass the lowest depth goes first (it takes the event), in the Repaint pass it is drawn last (on top).
		static void AppelerOnGUI()
		{
			bool dessin = Event.current != null && Event.current.type == EventType.Repaint;
			var actifs = scripts.Where(mb => mb.demarre && Actif(mb) && Messages.Methode(mb.GetType(), "OnGUI", 0) != null);
			foreach (MonoBehaviour mb in (dessin ? actifs.OrderByDescending(mb => mb.profondeurGUI) : actifs.OrderBy(mb => mb.profondeurGUI)).ToArray())
			{
				if (!Actif(mb)) continue;
				GUIHote.DebutAppel();
				GUI.depth = mb.profondeurGUI;
				Messages.Appeler(mb, Messages.Methode(mb.GetType(), "OnGUI", 0), null);
				mb.profondeurGUI = GUI.depth;
			}
		}

		/// Back to a blank engine (for in-process runs): every object destroyed, kept ones too, and time, input,
		/// GUI, log, scene and coroutine state cleared. The game's own statics are not touched.
		internal static void Reinitialiser()
		{
			foreach (GameObject g in objets.ToArray()) if (!g.detruit && g.tr.parent == null) DetruireMaintenant(g);
			objets.Clear(); scripts.Clear(); aEveiller.Clear(); coroutines.Clear(); aDetruire.Clear(); journal.Clear();
			suspendreAwake = 0; sceneDemandee = null; quitter = false; chargements = 0;
			Time.temps = Time.tempsFixe = Time.reel = Time.chargementNiveau = 0; Time.images = 0; Time.timeScale = 1f; Time.enFixe = false;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			Input.Reinitialiser();
			GUIHote.Reinitialiser();
		}

		// ----- destroy -----
		internal static void Detruire(Object obj, float delai)
		{
			if (!ReferenceEquals(obj, null)) aDetruire.Add((obj, Time.temps + delai));
		}
		internal static void DetruireMaintenant(Object o)
		{
			if (o.detruit) return;
			if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			if (o is GameObject g)
			{
				var tous = g.tr.Descendants().ToArray();
				foreach (Transform t in tous)
					foreach (MonoBehaviour mb in t.go.composants.OfType<MonoBehaviour>().ToArray())
						if (mb.eveille && !mb.detruit) Appeler(mb, "OnDestroy");
				g.tr.DefinirParent(null);
				foreach (Transform t in tous)
				{
					t.go.detruit = true;
					objets.Remove(t.go);
					foreach (Component c in t.go.composants) { c.detruit = true; if (c is MonoBehaviour mb) scripts.Remove(mb); }
				}
				return;
			}
			if (o is Component comp)
			{
				if (comp is MonoBehaviour mb) { if (mb.eveille) Appeler(mb, "OnDestroy"); scripts.Remove(mb); }
				comp.detruit = true;
				comp.go?.composants.Remove(comp);
				return;
			}
			o.detruit = true;
		}

		// ----- coroutines -----
		internal static Coroutine LancerCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
				return null;
			}
			var c = new Coroutine { proprio = mb, imageDepart = Time.images };
			c.pile.Push(routine);
			coroutines.Add(c);
			Avancer(c);
			return c;
		}

		/// Runs the coroutine up to its next yield; nested enumerators run inside it.
		static void Avancer(Coroutine c)
		{
			while (true)
			{
				IEnumerator e = c.pile.Peek();
				bool suite;
				try { suite = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); c.fini = true; return; }
				if (!suite)
				{
					c.pile.Pop();
					if (c.pile.Count == 0) { c.fini = true; return; }
					continue;
				}
				switch (e.Current)
				{
					case IEnumerator imbrique: c.pile.Push(imbrique); continue;
					case Coroutine autre: c.attendue = autre; return;
					case WaitForSeconds w: c.reveil = Time.temps + w.secondes; return;
					default: return; // null or any other value: one frame
				}
			}
		}

		static void AvancerCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.fini) continue;
				if (!c.proprio || !c.proprio.go.activeInHierarchy) { c.fini = true; continue; }
				if (c.imageDepart == Time.images || c.reveil > Time.temps + Time.marge) continue;
				if (c.attendue != null) { if (!c.attendue.fini) continue; c.attendue = null; }
				Avancer(c);
			}
			// A coroutine waiting for one that ended in this pass goes on in the same frame.
			for (bool encore = true; encore;)
			{
				encore = false;
				foreach (Coroutine c in coroutines.ToArray())
					if (!c.fini && c.attendue != null && c.attendue.fini && c.proprio) { c.attendue = null; Avancer(c); encore = true; }
			}
			coroutines.RemoveAll(c => c.fini);
		}

		internal static void ArreterCoroutines(GameObject g)
		{
			var dedans = new HashSet<GameObject>(g.tr.Descendants().Select(t => t.go));
			foreach (Coroutine c in coroutines) if (dedans.Contains(c.proprio.go)) c.fini = true;
		}

		internal static void ArreterCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines) if (c.proprio == mb) c.fini = true;
		}
	}
}

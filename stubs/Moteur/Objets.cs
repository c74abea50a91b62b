// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, and their attributes and enums.
#pragma warning disable SYSLIB0050 // IsNotSerialized / IsSerializable: Unity's serialisation rules
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum Space { World = 0, Self = 1 }
	public enum DepthTextureMode { None = 0, Depth = 1 }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		static int prochainId = 1;
		internal string nom = "";
		internal int id = prochainId++;
		internal bool detruit;

		public string name
		{
			get => this is Component c && !ReferenceEquals(c.go, null) ? c.go.nom : nom;
			set { if (this is Component c && !ReferenceEquals(c.go, null)) c.go.nom = value; else nom = value; }
		}
		public int GetInstanceID() => id;
		public override string ToString() => $"{name} ({GetType().Name})";

		static bool Vivant(Object o) => !ReferenceEquals(o, null) && !o.detruit;
		public static implicit operator bool(Object exists) => Vivant(exists);
		public static bool operator ==(Object x, Object y)
		{
			bool vx = Vivant(x), vy = Vivant(y);
			if (!vx || !vy) return vx == vy;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) => !(x == y);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && !Vivant(this);
		public override int GetHashCode() => id;

		public static void Destroy(Object obj) => Hote.Detruire(obj, 0f);
		public static void Destroy(Object obj, float t) => Hote.Detruire(obj, t);
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.go;
			if (go) go.transform.racine.go.garde = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var res = new List<Object>();
			foreach (GameObject go in Hote.objets.ToArray())
			{
				if (go.detruit || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) res.Add(go);
				foreach (Component c in go.composants) if (type.IsInstanceOfType(c) && !c.detruit) res.Add(c);
			}
			return res.ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if (source == null)
			{
				// An asset: a shallow copy is enough for the placeholder assets.
				var copie = (Object)original.MemberwiseClone();
				copie.id = prochainId++;
				copie.nom = original.nom + "(Clone)";
				return copie;
			}
			var table = new Dictionary<Object, Object>();
			GameObject racine;
			Hote.suspendreAwake++;
			try
			{
				racine = Copie.Hierarchie(source, table);
				racine.transform.parent = null;
				racine.transform.position = position;
				racine.transform.rotation = rotation;
				racine.nom = source.nom + "(Clone)";
			}
			finally { Hote.suspendreAwake--; }
			Hote.AwakeEnAttente();
			return original is Component ? table[original] : racine;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> composants = new List<Component>();
		internal Transform tr;
		internal bool actifSoi = true;
		internal bool garde;      // DontDestroyOnLoad
		internal bool estAsset;   // loaded prefab: not in the scene, never updated nor found
		string etiquette = "Untagged";
		int couche;

		internal GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			nom = name;
			estAsset = asset;
			tr = new Transform();
			tr.go = this;
			composants.Add(tr);
			if (!asset) Hote.objets.Add(this);
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is stored as the tag here, while Unity throws when the tag is not defined in
		/// its tag list.
		/// </summary>
		public string tag { get => etiquette; set => etiquette = value; }
		/// <summary>
		/// Any int is stored as the layer here, while Unity rejects a value outside 0 to 31 with an
		/// error.
		/// </summary>
		public int layer { get => couche; set => couche = value; }
		/// <summary>
		/// A tag that is not defined just gives false here, while Unity also logs an error for it.
		/// </summary>
		public bool CompareTag(string tag) => etiquette == tag;
		internal bool activeSelf => actifSoi;
		internal bool activeInHierarchy => actifSoi && (tr.parent == null || tr.parent.go.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public Renderer renderer => GetComponent<Renderer>();

		public void SetActive(bool value)
		{
			if (actifSoi == value) return;
			bool avant = activeInHierarchy;
			actifSoi = value;
			bool apres = activeInHierarchy;
			if (avant && !apres) Hote.ArreterCoroutines(this);
			if (!avant && apres) { foreach (var mb in GetComponentsInChildren<MonoBehaviour>()) Hote.DemanderAwake(mb); Hote.AwakeEnAttente(); }
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in tr.Descendants().ToArray()) t.go.SetActive(state);
		}

		// ----- components -----
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			composants.Add(c);
			if (c is MonoBehaviour mb && !estAsset) { Hote.scripts.Add(mb); Hote.DemanderAwake(mb); Hote.AwakeEnAttente(); }
			return c;
		}
		public Component AddComponent(string className)
		{
			Type t = Hote.TypeParNom(className);
			if (t == null) { Debug.LogError($"Can't add script behaviour {className}. The script class can't be found."); return null; }
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in composants) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type)
		{
			foreach (Component c in composants)
				for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}
		public Component GetComponentInChildren(Type type)
		{
			foreach (Transform t in tr.Descendants())
			{
				if (!t.go.activeInHierarchy) continue;
				Component c = t.go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var res = new List<T>();
			foreach (Transform t in tr.Descendants())
				if (t.go.activeInHierarchy) res.AddRange(t.go.composants.OfType<T>());
			return res.ToArray();
		}

		// ----- messages -----
		public void SendMessage(string methodName) => Messages.Envoyer(this, methodName, null, false, SendMessageOptions.RequireReceiver, false);
		public void SendMessage(string methodName, object value) => Messages.Envoyer(this, methodName, value, true, SendMessageOptions.RequireReceiver, false);
		public void SendMessage(string methodName, SendMessageOptions options) => Messages.Envoyer(this, methodName, null, false, options, false);
		public void BroadcastMessage(string methodName) => Messages.Envoyer(this, methodName, null, false, SendMessageOptions.RequireReceiver, true);
		public void BroadcastMessage(string methodName, object parameter) => Messages.Envoyer(this, methodName, parameter, true, SendMessageOptions.RequireReceiver, true);
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => Messages.Envoyer(this, methodName, parameter, true, options, true);

		// ----- static lookups (active objects of the loaded scenes) -----
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] morceaux = name.Split('/');
			bool absolu = name.StartsWith("/");
			if (absolu) morceaux = morceaux.Skip(1).ToArray();
			foreach (GameObject go in Hote.objets)
			{
				if (go.detruit || !go.activeInHierarchy || go.nom != morceaux[morceaux.Length - 1]) continue;
				Transform t = go.tr;
				bool ok = true;
				for (int i = morceaux.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.go.nom == morceaux[i];
				}
				if (ok && (!absolu || t.parent == null)) return go;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, while Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Hote.objets.Where(g => !g.detruit && g.etiquette == tag && g.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.tr;
		public bool CompareTag(string tag) => go.CompareTag(tag);
		public bool active { get => go.active; set => go.active = value; }

		public Renderer renderer => go.GetComponent<Renderer>();
		public AudioSource audio => go.GetComponent<AudioSource>();
		public Rigidbody rigidbody => go.GetComponent<Rigidbody>();
		public Collider collider => go.GetComponent<Collider>();
		public Animation animation => go.GetComponent<Animation>();
		public GUIText guiText => go.GetComponent<GUIText>();
		public Camera camera => go.GetComponent<Camera>();
		public ParticleEmitter particleEmitter => go.GetComponent<ParticleEmitter>();

		public Component GetComponent(Type type) => go.GetComponent(type);

		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
	}

	public class Behaviour : Component
	{
		internal bool actif = true;
		/// <summary>
		/// The setter only stores the flag, while Unity also calls OnEnable or OnDisable when the
		/// value changes on an active object.
		/// </summary>
		public bool enabled { get => actif; set => actif = value; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool eveille, demarre;
		internal int profondeurGUI; // its GUI.depth, kept from its last OnGUI call
		public MonoBehaviour() { }

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Hote.LancerCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Hote.LancerCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public void StopAllCoroutines() => Hote.ArreterCoroutines(this);
		internal Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Methode(GetType(), methodName, value != null ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null));
		}
	}

	/// SendMessage / BroadcastMessage and the engine's messages (Awake, Update, ...): reflection on the runtime type, cached.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
		const BindingFlags Drapeaux = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// First method of that name with `nbArgs` parameters (-1: 0 or 1), searched from the runtime type up.
		internal static MethodInfo Methode(Type type, string nom, int nbArgs)
		{
			var cle = (type, nom, nbArgs);
			if (cache.TryGetValue(cle, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(Drapeaux).FirstOrDefault(x => x.Name == nom && !x.IsGenericMethod &&
					(nbArgs < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == nbArgs));
			return cache[cle] = m;
		}

		/// Calls the message on the script; an IEnumerator result is started as a coroutine. Exceptions are logged.
		internal static bool Appeler(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(mb, args);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
			catch (ArgumentException ex) { Debug.LogException(ex); }
			return true;
		}

		internal static void Envoyer(GameObject go, string nom, object valeur, bool avecValeur, SendMessageOptions options, bool diffuser)
		{
			bool recu = false;
			IEnumerable<GameObject> cibles = diffuser ? go.transform.Descendants().Select(t => t.go) : new[] { go };
			foreach (GameObject cible in cibles.ToArray())
			{
				if (!cible.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in cible.composants.OfType<MonoBehaviour>().ToArray())
				{
					MethodInfo m = Methode(mb.GetType(), nom, -1);
					if (m == null) continue;
					recu = true;
					var ps = m.GetParameters();
					if (ps.Length == 0) { Appeler(mb, m, null); continue; }
					Type pt = ps[0].ParameterType;
					object arg = avecValeur ? valeur : null;
					if (arg == null ? pt.IsValueType : !pt.IsInstanceOfType(arg))
					{
						// Unity does not convert the argument: it reports the mismatch and calls nothing.
						Debug.LogError($"Failed to call function {nom} of class {mb.GetType().Name}\n" +
							(avecValeur ? $"Calling function {nom} with a parameter of type {arg?.GetType().Name ?? "null"} but the function requires {pt.Name}."
								: $"Calling function {nom} with no parameters but the function requires 1."));
						continue;
					}
					Appeler(mb, m, new[] { arg });
				}
			}
			if (!recu && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {nom} has no receiver!");
		}
	}

	/// Instantiate's copy: the hierarchy, then every component's serialised fields, with references into the copied
	/// hierarchy pointing at the copy (as Unity's serialisation does).
	internal static class Copie
	{
		const BindingFlags Champs = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject Hierarchie(GameObject source, Dictionary<Object, Object> table)
		{
			var paires = new List<(Component, Component)>();
			GameObject racine = CopierObjet(source, null, table, paires);
			foreach (var (orig, copie) in paires) CopierChamps(orig, copie, table);
			return racine;
		}

		static GameObject CopierObjet(GameObject g, Transform parent, Dictionary<Object, Object> table, List<(Component, Component)> paires)
		{
			var c = new GameObject(g.nom) { tag = g.tag, layer = g.layer };
			c.actifSoi = g.actifSoi;
			table[g] = c;
			table[g.tr] = c.tr;
			c.tr.DefinirParent(parent);
			c.tr.localPosition = g.tr.localPosition;
			c.tr.localRotation = g.tr.localRotation;
			c.tr.localScale = g.tr.localScale;
			foreach (Component comp in g.composants)
			{
				if (comp is Transform) continue;
				var nc = (Component)Activator.CreateInstance(comp.GetType(), true);
				nc.go = c;
				c.composants.Add(nc);
				table[comp] = nc;
				paires.Add((comp, nc));
			}
			foreach (Transform enfant in g.tr.enfants.ToArray()) CopierObjet(enfant.go, c.tr, table, paires);
			// Scripts enter the scene only once the whole copy exists.
			foreach (var mb in c.composants.OfType<MonoBehaviour>()) { Hote.scripts.Add(mb); Hote.DemanderAwake(mb); }
			return c;
		}

		static void CopierChamps(Component orig, Component copie, Dictionary<Object, Object> table)
		{
			if (orig is Behaviour b) ((Behaviour)copie).actif = b.actif;
			for (Type t = orig.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool moteur = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(Champs))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!moteur && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!moteur && !Serialisable(f.FieldType)) continue;
					f.SetValue(copie, Valeur(f.GetValue(orig), table));
				}
			}
		}

		static bool Serialisable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Serialisable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialisable(t.GetGenericArguments()[0]);
			// A [Serializable] plain class counts here only when it has no namespace, while Unity
			// serialises such classes in any namespace, so Instantiate leaves script fields of
			// namespaced types uncopied.
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.Assembly == typeof(Object).Assembly && t.IsValueType) || (t.IsSerializable && !t.IsGenericType && t.Namespace == null);
		}

		static object Valeur(object v, Dictionary<Object, Object> table, int profondeur = 0)
		{
			switch (v)
			{
				// A null field stays null in the copy, while Unity's serialiser gives a null field
				// of a plain [Serializable] class a new instance and a null array or List an empty
				// one.
				case null: return null;
				case Object o: return table.TryGetValue(o, out Object n) ? n : o;
				case string _: return v;
				case Array a:
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(Valeur(a.GetValue(i), table, profondeur), i);
					return na;
				case IList l when v.GetType().IsGenericType:
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (object x in l) nl.Add(Valeur(x, table, profondeur));
					return nl;
			}
			Type t = v.GetType();
			if (t.IsValueType || profondeur >= 7) return v; // Unity too stops nesting plain classes at depth 7
			// A [Serializable] plain class: copied by value, field by field.
			object copie = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (Type u = t; u != null && u != typeof(object); u = u.BaseType)
				foreach (FieldInfo f in u.GetFields(Champs))
					if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && Serialisable(f.FieldType))
						f.SetValue(copie, Valeur(f.GetValue(v), table, profondeur + 1));
			return copie;
		}
	}
}

// Stands in for the save-game plug-in's LevelSerializer. A save is one file under <data folder>/Sauvegardes
// (data folder: environment variable JEU_DONNEES, default "donnees" in the current directory), listed per
// player, newest first. Its data is a JSON snapshot of the serializable fields (public or [SerializeField]:
// numbers, bools, strings, enums, arrays and lists of them, [Serializable] classes and structs with all their
// fields) of every active MonoBehaviour, keyed by object path and component type. LoadNow puts them back on
// the objects of the current scene with the same path, adding the component if missing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using UnityEngine;

public static class LevelSerializer
{
	public class SaveEntry
	{
		public string Name;
		public DateTime When;
		public string Data;
		internal string fichier;

		public string Caption { get { return Name + " - " + When.ToString("g"); } }

		public void Delete()
		{
			if (File.Exists(fichier)) File.Delete(fichier);
		}
	}

	// The saves of one player, read from the data folder at each look-up (empty for an unknown player).
	public class Index
	{
		public List<SaveEntry> this[string joueur]
		{
			get
			{
				List<SaveEntry> liste = new List<SaveEntry>();
				if (!Directory.Exists(Dossier)) return liste;
				foreach (string f in Directory.GetFiles(Dossier, "*.sav"))
				{
					string[] champs = JsonSerializer.Deserialize<string[]>(File.ReadAllText(f));
					if (champs[0] == joueur)
						liste.Add(new SaveEntry { Name = champs[1], When = DateTime.Parse(champs[2], null, System.Globalization.DateTimeStyles.RoundtripKind), Data = champs[3], fichier = f });
				}
				return liste.OrderByDescending(e => e.When).ThenByDescending(e => e.fichier, StringComparer.Ordinal).ToList();
			}
		}
	}

	public static readonly Index SavedGames = new Index();

	public static string PlayerName { get; set; } = string.Empty;

	public static bool IsDeserializing { get; private set; }

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
	static readonly object Omis = new object();
	static int compteur;

	static string Dossier
	{
		get { return Path.Combine(Application.dossierDonnees, "Sauvegardes"); }
	}

	public static void SaveGame(string name)
	{
		JsonArray objets = new JsonArray();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MonoBehaviour c = (MonoBehaviour)o;
			JsonObject champs = new JsonObject();
			foreach (FieldInfo f in Champs(c.GetType(), true))
			{
				object valeur = VersJson(f.GetValue(c), f.FieldType, new List<object>());
				if (valeur != Omis) champs[f.Name] = (JsonNode)valeur;
			}
			objets.Add(new JsonObject { ["chemin"] = Chemin(c.transform), ["type"] = c.GetType().AssemblyQualifiedName, ["champs"] = champs });
		}
		DateTime quand = DateTime.Now;
		Directory.CreateDirectory(Dossier);
		string fichier = Path.Combine(Dossier, quand.Ticks.ToString("D20") + "-" + (compteur++).ToString("D4") + ".sav");
		File.WriteAllText(fichier, JsonSerializer.Serialize(new[] { PlayerName, name, quand.ToString("o"), objets.ToJsonString() }));
	}

	public static void LoadNow(string data)
	{
		IsDeserializing = true;
		try
		{
			Dictionary<string, GameObject> parChemin = new Dictionary<string, GameObject>();
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
				parChemin[Chemin((Transform)o)] = ((Transform)o).gameObject;
			foreach (JsonNode objet in JsonNode.Parse(data).AsArray())
			{
				GameObject go;
				Type type = Type.GetType((string)objet["type"]);
				if (type == null || !parChemin.TryGetValue((string)objet["chemin"], out go)) continue;
				Component c = go.GetComponent(type);
				if (!c) c = go.AddComponent(type);
				Remplir(c, objet["champs"].AsObject(), type, true);
			}
		}
		finally
		{
			IsDeserializing = false;
		}
	}

	static string Chemin(Transform t)
	{
		return t.parent ? Chemin(t.parent) + "/" + t.name : t.name;
	}

	// The saved fields of a type: for a component, the public or [SerializeField] ones of the project's
	// classes; for a plain [Serializable] class or a struct, all of them (as the BinaryFormatter does).
	static IEnumerable<FieldInfo> Champs(Type t, bool composant)
	{
		for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsDefined(typeof(NonSerializedAttribute), false) && (!composant || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) && Supporte(f.FieldType))
					yield return f;
	}

	static bool EstFeuille(Type t)
	{
		return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);
	}

	static bool Supporte(Type t)
	{
		if (EstFeuille(t)) return true;
		if (t.IsArray && t.GetArrayRank() != 1) return false;
		if (Element(t) != null) return Supporte(Element(t));
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) || t.IsPointer || t == typeof(IntPtr) || typeof(Delegate).IsAssignableFrom(t)) return false;
		return t.IsValueType || (t.IsClass && !t.IsAbstract && t != typeof(object) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(t));
	}

	// The element type of an array or a List<T>, else null.
	static Type Element(Type t)
	{
		if (t.IsArray) return t.GetElementType();
		return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
	}

	// A value as JSON, or Omis for an object already being written (a cycle): the field is then left out.
	static object VersJson(object v, Type t, List<object> enCours)
	{
		if (v == null) return null;
		if (EstFeuille(t)) return JsonSerializer.SerializeToNode(v, t, options);
		if (!t.IsValueType && enCours.Any(e => ReferenceEquals(e, v))) return Omis;
		enCours.Add(v);
		JsonNode resultat;
		Type element = Element(t);
		if (element != null)
		{
			JsonArray tableau = new JsonArray();
			foreach (object e in (IList)v)
			{
				object j = VersJson(e, element, enCours);
				tableau.Add(j == Omis ? null : (JsonNode)j);
			}
			resultat = tableau;
		}
		else
		{
			JsonObject objet = new JsonObject();
			foreach (FieldInfo f in Champs(v.GetType(), false))
			{
				object j = VersJson(f.GetValue(v), f.FieldType, enCours);
				if (j != Omis) objet[f.Name] = (JsonNode)j;
			}
			resultat = objet;
		}
		enCours.RemoveAt(enCours.Count - 1);
		return resultat;
	}

	// The value read back; an object already in place (same type) is filled in place, so that the fields
	// the snapshot leaves out (art references...) are kept.
	static object DepuisJson(JsonNode n, Type t, object existant)
	{
		if (n == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		if (EstFeuille(t)) return n.Deserialize(t, options);
		Type element = Element(t);
		if (element != null)
		{
			JsonArray tableau = n.AsArray();
			IList ancien = existant as IList;
			IList liste = t.IsArray ? System.Array.CreateInstance(element, tableau.Count) : (IList)Activator.CreateInstance(t);
			for (int i = 0; i < tableau.Count; i++)
			{
				object e = DepuisJson(tableau[i], element, ancien != null && i < ancien.Count ? ancien[i] : null);
				if (t.IsArray) liste[i] = e; else liste.Add(e);
			}
			return liste;
		}
		object objet = existant != null && t.IsInstanceOfType(existant) ? existant : RuntimeHelpers.GetUninitializedObject(t);
		Remplir(objet, n.AsObject(), objet.GetType(), false);
		return objet;
	}

	static void Remplir(object cible, JsonObject champs, Type t, bool composant)
	{
		foreach (FieldInfo f in Champs(t, composant))
		{
			JsonNode valeur;
			if (champs.TryGetPropertyValue(f.Name, out valeur))
				f.SetValue(cible, DepuisJson(valeur, f.FieldType, f.GetValue(cible)));
		}
	}
}

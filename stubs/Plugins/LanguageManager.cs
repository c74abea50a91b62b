// Stands in for the localisation plug-in's LanguageManager component: texts per language read from
// Resources/Langues/<code>.txt (lines "key=value"), localised art loaded from Resources/Langues/<code>/<key>
// (blank placeholders while the art is absent). The language and its texts are shared by every instance,
// so the component on the object "Trad" and LanguageManager.Instance agree.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
	static LanguageManager instance;
	static string langue = "fr";
	static Dictionary<string, string> textes;
	static readonly Dictionary<string, GameObject> prefabsVides = new Dictionary<string, GameObject>();

	public static LanguageManager Instance
	{
		get
		{
			if (!instance)
			{
				Object[] trouves = FindObjectsOfType(typeof(LanguageManager));
				if (trouves.Length > 0)
					instance = (LanguageManager)trouves[0];
				else
				{
					GameObject objet = new GameObject("LanguageManager");
					instance = (LanguageManager)objet.AddComponent(typeof(LanguageManager));
					DontDestroyOnLoad(objet);
				}
			}
			return instance;
		}
	}

	// Code of the current language ("fr", "en").
	public string language { get { return langue; } }

	void Awake()
	{
		if (!instance) instance = this;
	}

	public void ChangeLanguage(string languageName)
	{
		Dictionary<string, string> lus = Lire(languageName);
		if (lus == null)
		{
			Debug.Log("LanguageManager: no texts for language " + languageName);
			return;
		}
		langue = languageName;
		textes = lus;
	}

	// The code of the engine's system language ("fr" for French).
	public string GetSystemLanguage()
	{
		string nom = Application.systemLanguage.ToString();
		foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			if (c.EnglishName == nom) return c.TwoLetterISOLanguageName;
		return nom == "French" ? "fr" : "en";
	}

	// The text of the key in the current language; the key itself when it has none.
	public string GetTextValue(string key)
	{
		if (textes == null) textes = Lire(langue) ?? new Dictionary<string, string>();
		string valeur;
		return key != null && textes.TryGetValue(key, out valeur) ? valeur : key;
	}

	public Texture GetTexture(string key)
	{
		return Resources.Load("Langues/" + langue + "/" + key, typeof(Texture2D)) as Texture;
	}

	// The prefab file if there is one, else a blank prefab (an asset object, outside the scene) named after the key.
	public GameObject GetPrefab(string key)
	{
		GameObject prefab = Resources.Load("Langues/" + langue + "/" + key, typeof(GameObject)) as GameObject;
		if (prefab) return prefab;
		if (!prefabsVides.TryGetValue(key, out prefab)) prefabsVides[key] = prefab = new GameObject(key, true);
		return prefab;
	}

	static Dictionary<string, string> Lire(string code)
	{
		TextAsset fichier = Resources.Load("Langues/" + code, typeof(TextAsset)) as TextAsset;
		if (!fichier) return null;
		Dictionary<string, string> lus = new Dictionary<string, string>();
		foreach (string ligne in fichier.text.Split('\n'))
		{
			int egal = ligne.IndexOf('=');
			if (egal > 0) lus[ligne.Substring(0, egal).Trim()] = ligne.Substring(egal + 1).TrimEnd('\r');
		}
		return lus;
	}
}

// La table des scenes : ce que les reglages de build de Unity et les scenes du projet (absentes) donnaient.
// Chaque scene est une methode marquee [Scene("nom")] qui cree ses objets nommes, leurs tags, les scripts du
// projet et les valeurs d'inspecteur sans lesquelles ils ne tournent pas. Les autres fichiers de Demarrage
// ajoutent leurs scenes a cette classe partielle.
#pragma warning disable SYSLIB0050 // IsNotSerialized: Unity's serialisation rules
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class TableDesScenes
{
	/// Ordre de build (ce qu'atteint LoadLevel(index) et LoadLevel(loadedLevel + 1)), tire des scripts :
	/// - 0 : l'ecran de demarrage ; SplashToLevel1 charge "Main menu 2" par son nom apres quelques secondes.
	/// - les scenes chargees seulement par leur nom (options, credits, ecrans strategiques, combats des iles) avant le menu ;
	/// - "Main menu 2" : MenuPrincipal lance une nouvelle partie par LoadLevel(loadedLevel + 1), donc juste apres :
	/// - la BD d'introduction, ou GenerateurDeDebutDePartie cree l'univers avant tout combat ; sa derniere page passe
	///   a + 1, Espace saute a "THE DARK PEAK 1" (AffichageBDs) : le tutoriel de combat est donc le but de la chaine ;
	/// - "THE DARK PEAK 1" ne peut etre qu'en dernier : sa seule issue est la victoire, qui conquiert l'ile de depart
	///   (Ile.Conquete en tient compte) et charge la carte (Nexus.ActiverVictoire) ; sa defaite n'a pas de Continuer ;
	/// - la suite avant lui avance par + 1 : THE DARK PEAK 2 (sceaux detruits, DestructionDesChaines), THE DARK PEAK 3
	///   (Orcara lance ensuite la BD 2, DeplacementBebettes.LancerBD2), la BD 2 par son ecran de chargement (Chargement,
	///   qui ajoute la langue) et dont la fin charge par son nom le premier combat (TDP BLUE THE DARK PEAK), qui charge
	///   "Video" par son nom (MissionTDPblue, Nexus) ; la video passe a + 1 : les diapositives (CliquerPourSuivant), + 1 ;
	/// - apres la chaine, les scenes chargees par leur nom seulement (BD de conquete, derniere ile, BD finale, ecrans de
	///   fin de la demo, lanceur des developpeurs) : ScenesHistoire.cs.
	internal static readonly string[] Ordre =
	[
		"Splash", CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS, CONSTANTES.NOMSCENECREDITS,
		CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, CONSTANTES.NOMSCENEECRANSTRATEGIQUEEVOS, CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES, CONSTANTES.NOMSCENEPREPARATIONATTAQUE,
		.. ScenesDesIles(), // les scenes de combat, une par ile (ScenesBataille.cs), chargees par leur nom
		CONSTANTES.NOMSCENEMENU, "BDIntro", .. ChaineNouvellePartie(),
		.. ScenesParNom(),
	];

	/// Les styles que le code demande par leur nom a un GUISkin (HUDOptions : le curseur de volume).
	static readonly string[] stylesDemandes = { "Slider1", "Slider1Thumb" };

	[AttributeUsage(AttributeTargets.Method)]
	sealed class SceneAttribute : Attribute
	{
		public readonly string nom;
		public SceneAttribute(string nom) { this.nom = nom; }
	}

	/// Branche la table sur le moteur.
	internal static void Installer()
	{
		Hote.scenes = Ordre;
		Hote.construireScene = Construire;
	}

	static void Construire(string nom)
	{
		MethodInfo m = typeof(TableDesScenes).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
			.FirstOrDefault(x => x.GetCustomAttribute<SceneAttribute>()?.nom == nom);
		if (m == null && EstSceneDIle(nom)) Bataille();
		else if (m == null && EstSceneDeBD(nom)) BDDeConquete(nom);
		else if (m == null) Debug.Log("Scene vide : " + nom);
		else m.Invoke(null, null);
	}

	// ----- aides -----

	static GameObject Objet(string nom, string tag = null, Vector3 position = default)
	{
		var go = new GameObject(nom);
		if (tag != null) go.tag = tag;
		go.transform.position = position;
		return go;
	}

	/// AddComponent, puis l'etape generique : tout champ d'asset laisse vide recoit un asset blanc nomme d'apres le champ.
	static T Ajouter<T>(GameObject go) where T : Component
	{
		var c = (T)go.AddComponent(typeof(T));
		Remplir(c);
		return c;
	}

	/// Les champs serialises du script (publics ou [SerializeField]) de type Texture, GUISkin, Font, AudioClip,
	/// Material, GUIStyle, ou tableau de ceux-ci, restes a null : un asset blanc (un tableau d'un element).
	static void Remplir(Component c)
	{
		for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) continue;
				Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (e == typeof(GUIStyle) || typeof(Texture).IsAssignableFrom(e) || e == typeof(GUISkin) || e == typeof(Font) || e == typeof(AudioClip) || e == typeof(Material))
					f.SetValue(c, f.FieldType.IsArray ? Serie(e, f.Name, 1) : Factice(e, f.Name));
			}
	}

	static object Factice(Type t, string nom)
	{
		if (t == typeof(GUIStyle)) return new GUIStyle { name = nom };
		var o = (Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t, true);
		o.name = nom;
		if (o is GUISkin skin) skin.customStyles = stylesDemandes.Select(s => new GUIStyle { name = s }).ToArray();
		return o;
	}

	static Array Serie(Type t, string nom, int n)
	{
		Array a = Array.CreateInstance(t, n);
		for (int i = 0; i < n; i++) a.SetValue(Factice(t, nom + i), i);
		return a;
	}

	static Texture2D[] Images(string nom, int n) => (Texture2D[])Serie(typeof(Texture2D), nom, n);

	/// La camera principale (Camera.main), devant la scene, regardant vers +z.
	static GameObject CameraPrincipale(float recul = 10f)
	{
		GameObject cam = Objet("Main Camera", "MainCamera", new Vector3(0f, 0f, -recul));
		cam.AddComponent(typeof(Camera));
		cam.AddComponent(typeof(AudioListener));
		return cam;
	}

	/// Les objets que le jeu suppose toujours presents, crees une seule fois, au plus tot, puis gardes :
	/// ObjetSonInterface et GUITextPerso se gardent eux-memes (Awake) et n'ont pas de garde contre les doublons ;
	/// Trad porte le gestionnaire de langue, que le plug-in garde d'une scene a l'autre.
	static void Persistants()
	{
		if (!GameObject.Find(CONSTANTES.SONINTERFACE))
		{
			GameObject son = Objet(CONSTANTES.SONINTERFACE);
			son.AddComponent(typeof(AudioSource));
			Ajouter<JouerSonsInterface>(son);
		}
		if (!GameObject.Find(CONSTANTES.GUITEXTPERSO))
		{
			GameObject texte = Objet(CONSTANTES.GUITEXTPERSO);
			texte.AddComponent(typeof(GUIText));
			Ajouter<GUIDialogue>(texte);
		}
		if (!GameObject.Find(CONSTANTES.TRAD))
		{
			GameObject trad = Objet(CONSTANTES.TRAD);
			Ajouter<LanguageManager>(trad);
			Object.DontDestroyOnLoad(trad);
		}
	}
}

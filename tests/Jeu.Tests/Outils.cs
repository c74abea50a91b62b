using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

// The engine and the game hold their state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Moteur
{
	/// A loading context of its own: the game's and the engine's statics start as in a new program.
	sealed class Programme : AssemblyLoadContext
	{
		readonly AssemblyDependencyResolver dependances = new AssemblyDependencyResolver(typeof(Moteur).Assembly.Location);
		public Programme() : base(isCollectible: true) { }
		protected override Assembly Load(AssemblyName nom)
		{
			if (nom.Name.StartsWith("xunit")) return null; // shared, so that failed asserts read as such
			string chemin = dependances.ResolveAssemblyToPath(nom);
			return chemin == null ? null : LoadFromAssemblyPath(chemin);
		}
	}

	/// Runs the calling test (or the named method, public or not) again in a new program and says so; inside it, says false so the test goes on.
	/// Each test begins: if (Moteur.NouveauProgramme(this)) return;
	public static bool NouveauProgramme(object test, [CallerMemberName] string methode = null)
	{
		if (AssemblyLoadContext.GetLoadContext(typeof(Moteur).Assembly) != AssemblyLoadContext.Default) return false;
		var programme = new Programme();
		try
		{
			Type type = programme.LoadFromAssemblyPath(typeof(Moteur).Assembly.Location).GetType(test.GetType().FullName);
			type.GetMethod(methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(type), null);
		}
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		finally { programme.Unload(); }
		return true;
	}

	/// The saves and prefs of this program go to a folder of its own.
	public static void Neuf()
	{
		Environment.SetEnvironmentVariable("JEU_DONNEES", Path.Combine(Path.GetTempPath(), "jeu-tests-" + Guid.NewGuid().ToString("N")));
	}

	/// The game started as Demarrage starts it, on a French machine whatever this one is: scene 0, then the player's commands.
	public static Partie Partie()
	{
		Neuf();
		Application.langue = SystemLanguage.French;
		var partie = new Partie();
		partie.Demarrer();
		return partie;
	}

	/// The preparation screen of an attack on island `attaquee` from the home island 0, in a new world as the map
	/// leaves it; `etat` sets what earlier screens would have (tutorials read, evolutions learnt).
	public static Partie Preparation(int attaquee, Action etat)
	{
		Partie partie = Partie();
		partie.Executer("attendre 3.1");
		NouveauMonde();
		etat();
		Ile.ileActuelle = new Ile(Ile.mesIles[0]);
		Ile.ileAttaquee = new Ile(Ile.mesIles[attaquee]);
		partie.Executer("charger " + CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
		return partie;
	}

	/// The player moves to a free tower slot of the battle, then clicks it (slots 0-2 above the path, 3-5 below).
	public static void CliquerEmplacement(Partie partie, int emplacement)
	{
		string[] emplacements = { "465 241", "640 241", "815 241", "445 354", "640 354", "835 354" };
		partie.Executer("souris " + emplacements[emplacement]);
		partie.Executer("clic " + emplacements[emplacement]);
	}

	/// The commands one after the other.
	public static void Executer(this Partie partie, params string[] commandes)
	{
		foreach (string c in commandes) partie.Executer(c);
	}

	/// A drag with the left button, as a player's: the pointer rests on `de`, the button goes down, the pointer moves
	/// (through `par` if given) to `vers`, where the button comes up.
	public static void Glisser(Partie partie, string de, string vers, string par = null)
	{
		partie.Executer("souris " + de, "appuyer " + de);
		if (par != null) partie.Executer("souris " + par);
		partie.Executer("souris " + vers, "relacher " + vers, "attendre 0.04");
	}

	/// Frames, `pas` seconds at a time, until the condition holds (false after `secondes`).
	public static bool Jusqua(Partie partie, float secondes, Func<bool> condition, float pas = 0.1f)
	{
		for (float t = 0f; t < secondes; t += pas)
		{
			if (condition()) return true;
			partie.Executer("attendre " + pas.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		return condition();
	}

	/// Space until the battle's opening dialogue is gone.
	public static void PasserLeDialogue(Partie partie)
	{
		for (int i = 0; i < 10 && Dialogue.EstDialogueAffiche(); i++) partie.Executer("touche Space", "attendre 0.5");
	}

	/// The enemies of the battle, or those of one prefab.
	public static GameObject[] Ennemis(string nom = null) => LesListesTransScripts.ListeDesEnnemisGO().Where(e => nom == null || e.name == nom + "(Clone)").ToArray();
	public static EnnemiGenerique Script(GameObject ennemi) => (EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique));
	public static GestionDesRessourcesIle Ressources() => (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
	/// The battle's infamy.
	public static int Infamie() => Ressources().GetInfamieActuelle();
	public static Nexus LeNexus() => (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));

	/// A new world, made as a new game makes it: GenerateurDeDebutDePartie in a scene, one frame.
	public static void NouveauMonde(bool demo5 = false)
	{
		var generateur = (GenerateurDeDebutDePartie)new GameObject("Generateur").AddComponent(typeof(GenerateurDeDebutDePartie));
		generateur.demo5niveaux = demo5;
		generateur.jeuComplet = !demo5;
		Hote.AwakeEnAttente();
		Hote.Image();
	}
}

using System;
using System.IO;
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

	/// Runs frames for the given seconds of unscaled time.
	public static void Attendre(float secondes)
	{
		for (int i = 0; i < (int)Math.Round(secondes / 0.02f); i++) Hote.Image();
	}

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

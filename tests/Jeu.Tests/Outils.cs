using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game hold their state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts each test on a fresh engine, with its saves and prefs in a folder of its own.
static class Moteur
{
	public static void Neuf()
	{
		Environment.SetEnvironmentVariable("JEU_DONNEES", Path.Combine(Path.GetTempPath(), "jeu-tests-" + Guid.NewGuid().ToString("N")));
		Hote.Reinitialiser();
	}

	/// Runs frames for the given seconds of unscaled time.
	public static void Attendre(float secondes)
	{
		for (int i = 0; i < (int)System.Math.Round(secondes / 0.02f); i++) Hote.Image();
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

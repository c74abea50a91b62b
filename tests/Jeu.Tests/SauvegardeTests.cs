using UnityEngine;
using Xunit;

public class SauvegardeTests
{
	/// From the menu: Start, a name, Return (BDIntro makes the world), then the options screen of the game.
	static void OptionsDUnePartie(Partie partie)
	{
		foreach (string c in new[] { "clic Start", "taper Bob", "touche Return", "attendre 0.2", "charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS })
			partie.Executer(c);
	}

	/// A click on a row of the save panel: the pointer rests on the row first, as a player's does.
	static string CliquerLigne(Partie partie, int ligne)
	{
		partie.Executer("souris 634 " + (259 + 22 * ligne));
		return partie.Executer("clic Bouton" + ligne);
	}

	[Fact]
	public void SauverPuisChargerDepuisLesOptionsRendLaPartieEtOuvreLaCarte()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		OptionsDUnePartie(partie);
		Ile.mesIles[1].SetConquise(true);
		Ile.mesIles[1].RajouterTour(new GameObject("TourFleche"), new Vector3(1f, 2f, 3f));
		Tours.mesTours[3].SetDisponible(!Tours.mesTours[3].EstDisponible());
		bool disponible = Tours.mesTours[3].EstDisponible();
		Croisade.mesCroisades[1].SetEstVisible(true);
		Joueurs.SetInfamieActuelle(1000);
		Evolution.evolutionMort[2].LancerEvolution(); // costs 400
		Joueurs.SetNombreGraines(3);
		Joueurs.LireTuto(4);
		Joueurs.SetNiveauCroisadeGob(2); // as a won goblin crusade leaves it
		partie.Executer("clic Sauvegarder");
		CliquerLigne(partie, 0);
		partie.Executer("clic Sauvegarder");
		Assert.Contains("\"sav Bob 1 - ", partie.Executer("ecran"));

		// An occupied row asks first: Non keeps the save, Oui replaces it under "<name> <count>".
		CliquerLigne(partie, 0);
		partie.Executer("souris 717 396");
		partie.Executer("clic Non");
		Assert.Contains("\"sav Bob 1 - ", partie.Executer("ecran"));
		CliquerLigne(partie, 0);
		partie.Executer("souris 544 396");
		partie.Executer("clic Oui");
		var saves = LevelSerializer.SavedGames[LevelSerializer.PlayerName];
		Assert.Equal("Bob 1", Assert.Single(saves).Name);

		Moteur.NouveauMonde();
		Joueurs.SetInfamieActuelle(5);
		partie.Executer("clic Charger");
		CliquerLigne(partie, 0);
		Assert.Contains("imageLoading", partie.Executer("ecran")); // the overlay of RecuprerStatiques
		partie.Executer("attendre 0.5");

		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.Equal(600, Joueurs.GetInfamieActuelle());
		Assert.True(Ile.mesIles[1].EstConquise());
		Assert.Equal(new[] { "TourFleche" }, Ile.mesIles[1].GetToursNom());
		Assert.Equal(disponible, Tours.mesTours[3].EstDisponible());
		Assert.True(Croisade.mesCroisades[1].EstVisible());
		Assert.True(Evolution.evolutionMort[2].EstEnTrainDEtreApprise());
		Assert.Equal(3, Joueurs.GetNombreGraines());
		Assert.True(Joueurs.tutosLus[4]);
		Assert.Equal(2, Joueurs.GetNiveauCroisadeGob());
		Assert.NotEmpty(Ile.mesIles[5].GetIlesAccessibles());
	}

	/// Continue is dead without a save; after two saves, a new run of the program continues the newest one,
	/// with the powers, wave dialogues and mode of play that a new game builds.
	[Fact]
	public void ContinuerDansUnNouveauProgrammeChargeLaDerniereSauvegarde()
	{
		if (Moteur.NouveauProgramme(this))
		{
			Moteur.NouveauProgramme(this, nameof(Continuer)); // a second run, same data folder
			return;
		}
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("clic Continue");
		Assert.Equal(CONSTANTES.NOMSCENEMENU, Application.loadedLevelName);

		OptionsDUnePartie(partie);
		Joueurs.SetInfamieActuelle(120);
		partie.Executer("clic Sauvegarder");
		CliquerLigne(partie, 0);
		Joueurs.SetInfamieActuelle(150);
		Ile.mesIles[2].SetConquise(true);
		Evolution.evolutionMort[2].ApprendreEvo();
		partie.Executer("clic Sauvegarder");
		CliquerLigne(partie, 1);
		Assert.Equal(2, LevelSerializer.SavedGames[LevelSerializer.PlayerName].Count);
	}

	internal void Continuer()
	{
		var partie = new Partie();
		partie.Demarrer();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("clic Continue");
		partie.Executer("attendre 0.5");

		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.Equal(150, Joueurs.GetInfamieActuelle());
		Assert.True(Ile.mesIles[2].EstConquise());
		Assert.True(Pouvoir.GetPouvoir(CONSTANTES.POUVOIRATTRITION).EstDisponible());
		Assert.NotNull(Vague.mesVagues[1].GetDialoguesApresVagues());
		Assert.Equal(CONSTANTES.ESTJEUCOMPLET, Joueurs.modeDeJeu);
	}
}

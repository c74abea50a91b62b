using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Moteur;

/// The strategy screens: the map, the evolutions, the seeds, the attack preparation and their tutorials.
public class StrategieTests
{
	// Screen points (1280x720) of the map as it opens on island 0: island 0, island 1, the panel's action button.
	const string Ile0 = "clic 32 257", Ile1 = "clic 435 256", Action = "clic 1159 659";

	/// A new game at the menu; then the state a player would have reached (tutorials done by default), then the map.
	static Partie Carte(Action etat = null, bool tutoriels = false, bool demo5 = false)
	{
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("souris 640 400"); // away from the edges, where the map scrolls
		Moteur.NouveauMonde(demo5);
		if (!tutoriels)
		{
			// As after the first battles' dialogues, which the tutorials wait to see closed
			((GUIDialogue)GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue))).estDialogueDesactive = true;
			EnsembleDesDialogues.JouerDialogue(CONSTANTES.DIALOGUEDEBUT); // the map's opening dialogue
			Evolution.evolutionGuerre[0].ApprendreEvo();
			for (int i = 0; i < CONSTANTES.NOMBREMISSIONS; i++) Joueurs.LireTuto(i);
		}
		etat?.Invoke();
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		partie.Executer("attendre 2");
		return partie;
	}

	static HUDStrategieCarte Hud => (HUDStrategieCarte)GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDStrategieCarte));

	/// Infamy as after spending it: the player's and the copy the strategy screens show.
	static void FixerInfamie(int valeur)
	{
		Joueurs.SetInfamieActuelle(valeur);
		Joueurs.EgaliserInfamies();
	}

	static void Conquerir(params int[] iles)
	{
		foreach (int i in iles) Ile.mesIles[i].SetConquise(true);
	}

	[Fact]
	public void LaCarteMontreUneIleSonPanneauSeFermeEtSousCentInfamieLaPopUpBloque()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => FixerInfamie(50));

		partie.Executer(Ile1);
		string ecran = partie.Executer("ecran");
		Assert.Contains("\"THE HOLY SPIRE\"", ecran);
		Assert.Contains("\"+ 25\"", ecran);
		Assert.Contains("image=etoilesNiveaux1", ecran);
		partie.Executer("clic Annuler");
		Assert.Null(Hud.GetIleSelectionnee());
		partie.Executer(Ile0);
		Assert.Contains("\"0/6\"", partie.Executer("ecran"));
		partie.Executer("touche escape");
		Assert.Null(Hud.GetIleSelectionnee());

		partie.Executer(Ile1);
		partie.Executer(Action);
		Assert.Contains("PopUp100Infa", partie.Executer("ecran"));
		Assert.False(Hud.GetIleAttaqueeSelectionee());
		partie.Executer("clic OK");
		Assert.DoesNotContain("PopUp100Infa", partie.Executer("ecran"));
	}

	/// Each turn adds 8 % of the maximum (16 of 200); the run stops on the turn infamy passes 100.
	[Fact]
	public void EvenementSuivantPasseLesToursJusquAUnEvenement()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => FixerInfamie(50));
		int tour = Joueurs.GetTemps();
		Assert.Contains("\"Assez d'infamie\"", partie.Executer("ecran"));

		partie.Executer("clic PasserTour");
		partie.Executer("attendre 5");
		Assert.Equal(tour + 4, Joueurs.GetTemps());
		Assert.Equal(114, Joueurs.GetInfamieActuelle());
		Assert.False(Hud.passerAuProchainEvennement);
	}

	/// The cheapest evolution not learnt yet (200) is announced as an event; the turn infamy passes its price, the pop-up says so.
	[Fact]
	public void UneEvolutionAbordableSAnnonceEtSaPopUpApparait()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => { Conquerir(1, 2, 3); FixerInfamie(190); });
		Assert.Contains("\"pour une évolution.\"", partie.Executer("ecran"));
		partie.Executer("clic PasserTour");
		partie.Executer("attendre 3");
		Assert.Contains("PopUpEvoPossible", partie.Executer("ecran"));
	}

	[Fact]
	public void UneCibleEtUneIleADefendreMenentALaPreparationEtAnnulerRevientSansTour()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte();
		partie.Executer(Ile1);
		partie.Executer(Action);
		Assert.True(Hud.GetIleAttaqueeSelectionee());
		partie.Executer(Ile0);
		partie.Executer(Action);

		Assert.Equal(CONSTANTES.NOMSCENEPREPARATIONATTAQUE, Application.loadedLevelName);
		Assert.Equal("THE DARK PEAK", Ile.ileActuelle.GetNom());
		Assert.Equal("THE HOLY SPIRE", Ile.ileAttaquee.GetNom());
		int tour = Joueurs.GetTemps();
		partie.Executer("attendre 1");
		partie.Executer("clic AnnulerAttaque");
		partie.Executer("attendre 2");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.Equal(tour, Joueurs.GetTemps());
	}

	/// Conquering island 7 starts the goblin crusade: seen 3 turns ahead, then it forces the defence of its target.
	[Fact]
	public void UneCroisadeSAnnonceArrivePuisForceLaDefense()
	{
		if (Moteur.NouveauProgramme(this)) return;
		UnityEngine.Random.seed = 3;
		Partie partie = Carte(() => { Conquerir(1, 2, 3, 4, 6, 7); Croisade.ALanceCroisade(7); FixerInfamie(250); });

		partie.Executer("clic PasserTour");
		partie.Executer("attendre 3");
		Assert.True(Croisade.mesCroisades[0].EstVisible());
		Assert.Contains("PopUpAttaquePreparre", partie.Executer("ecran"));
		int cible = Croisade.mesCroisades[0].GetIndiceIleAttaquee();
		Assert.True(Ile.mesIles[cible].EstConquise());
		partie.Executer("clic OK");
		Assert.Contains("\"Croisade !\"", partie.Executer("ecran"));

		partie.Executer("clic PasserTour");
		partie.Executer("attendre 3");
		Assert.Contains("PopUpVsEtesAttaques", partie.Executer("ecran"));
		Assert.Equal(Ile.mesIles[cible].GetNom(), Ile.ileActuelle.GetNom());
		Assert.Equal("CroisadeGob", Ile.ileAttaquee.GetVague());
		partie.Executer("clic OK");
		partie.Executer("clic PasserTourCroisade");
		Assert.Equal(CONSTANTES.NOMSCENEPREPARATIONATTAQUE, Application.loadedLevelName);
		partie.Executer("attendre 1");
		Assert.DoesNotContain("AnnulerAttaque", partie.Executer("ecran"));
	}

	/// As the conquest of island 5 (flagged) leaves it: the map locks its buttons and forces the defence against its ambush.
	[Fact]
	public void UneEmbuscadeSuitLaConqueteDUneIleMarquee()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() =>
		{
			Conquerir(1, 2, 3, 4, 5);
			Ile.mesIles[5].SetEstEmbuscadeLancee(true);
			Ile.ileActuelle = new Ile(Ile.mesIles[4]);
			Ile.ileAttaquee = new Ile(Ile.mesIles[5]);
			Ile.embuscade = true;
			Ile.messagesAPasser.Add(CONSTANTES.EMBUSCADE);
		});

		Assert.Contains("PopUpEmbuscade", partie.Executer("ecran"));
		Assert.False(Hud.enableBoutonsHaut);
		Assert.Equal("THE OPIUM DEN", Ile.ileActuelle.GetNom());
		Assert.Equal("Embuscade1", Ile.ileAttaquee.GetVague());
		partie.Executer("clic OK");
		partie.Executer("clic Evolutions");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		partie.Executer("clic PasserTourCroisade");
		Assert.Equal(CONSTANTES.NOMSCENEPREPARATIONATTAQUE, Application.loadedLevelName);
	}

	/// As a lost battle for the last island leaves it: the message, the island lost, the map again, then the defeat screen.
	[Fact]
	public void PerdreLaDerniereIleMeneALaDefaite()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => { Ile.ileAttaquee = new Ile(Ile.mesIles[1]); Ile.mesIles[0].Defaite(); });

		Assert.Contains("PopUpIlePerdue", partie.Executer("ecran"));
		partie.Executer("clic OK");
		string sortie = partie.Executer("attendre 3") + partie.Journal();
		Assert.False(Ile.mesIles[0].EstConquise());
		Assert.Contains("\"" + CONSTANTES.NOMSCENEDEFAITE + "\"", sortie);
	}

	/// Demo 5: five islands; demo 15: island 19 (it never fired: the test repeated demo 5); full game: island 30.
	[Fact]
	public void LesFinsDePartieSuiventLeModeDeJeu()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => Conquerir(1, 2, 3), demo5: true);
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName); // three islands are not enough
		Conquerir(4);
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		Assert.Contains("\"" + CONSTANTES.NOMSCENEVICTOIRE + "\"", partie.Executer("attendre 2") + partie.Journal());

		Joueurs.modeDeJeu = CONSTANTES.ESTDEMO15NIVEAUX;
		Conquerir(19);
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		Assert.Contains("\"" + CONSTANTES.NOMSCENEVICTOIRE + "\"", partie.Executer("attendre 2") + partie.Journal());

		Joueurs.modeDeJeu = CONSTANTES.ESTJEUCOMPLET;
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		Assert.DoesNotContain(CONSTANTES.NOMSCENEBDFINALE, partie.Executer("attendre 2") + partie.Journal());
		Conquerir(30);
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		Assert.Contains("\"" + CONSTANTES.NOMSCENEBDFINALE + "fr\"", partie.Executer("attendre 2") + partie.Journal());
	}

	/// The top buttons: evolutions and options always, seeds only once the player has one.
	[Fact]
	public void LesBoutonsDuHautMenentAuxEvolutionsOptionsEtGrainesSiIlYEnA()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte();
		partie.Executer("clic Graines");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		partie.Executer("clic Evolutions");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUEEVOS, Application.loadedLevelName);
		partie.Executer("clic Options");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS, Application.loadedLevelName);

		Joueurs.GagnerGraine();
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		partie.Executer("attendre 2");
		partie.Executer("clic Graines");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES, Application.loadedLevelName);
	}

	/// An available evolution: its icon, its tooltip, its pop-up (Escape closes it); learning spends infamy, locks the
	/// others, and after its turns on the map the tower is available; one of two prerequisites is not enough.
	[Fact]
	public void ApprendreUneEvolutionDepenseLInfamieEtDonneSaTourApresSesTours()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => { Conquerir(1, 2, 3, 4, 5, 6, 7, 8); FixerInfamie(440); });
		partie.Executer("clic Evolutions");
		string ecran = partie.Executer("ecran");
		Assert.Contains("image=Evolution/Disponible/Epidemie bulle=Epidemie", ecran);
		Assert.Contains("image=Evolution/NonDispo/Transmutation", ecran); // needs Epidemie
		Assert.Contains("image=Evolution/Disponible/Ordalie", ecran); // needs Chatiment, learnt; 400
		partie.Executer("souris 771 236");
		Assert.Contains("image=TooltipsTours/FR/Epidemie", partie.Executer("ecran"));
		partie.Executer("clic Epidemie");
		Assert.Contains("InfosEvos/Tours/FR/Epidemie", partie.Executer("ecran"));
		partie.Executer("touche escape");
		Assert.DoesNotContain("InfosEvos", partie.Executer("ecran"));

		partie.Executer("clic Epidemie");
		partie.Executer("clic Bouton200");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.Equal(240, Joueurs.GetInfamieActuelle());
		Assert.True(Evolution.evolutionPeste[0].EstEnTrainDEtreApprise());
		Evolution.evolutionGuerre[2].LancerEvolution();
		Assert.False(Evolution.evolutionGuerre[2].EstEnTrainDEtreApprise());

		partie.Executer("attendre 2");
		for (int i = 0; i < 3 && Evolution.EstEvoEnCours(); i++) { partie.Executer("clic PasserTour"); partie.Executer("attendre 3"); }
		Assert.True(Evolution.evolutionPeste[0].EstApprise());
		Assert.True(Tours.GetTour(CONSTANTES.TOUREPIDEMIE, 1).EstDisponible());
		Assert.Contains("Messages/" + CONSTANTES.TOUREPIDEMIE, partie.Executer("ecran"));

		Evolution.evolutionFamine[0].ApprendreEvo();
		Evolution.evolutionFamine[1].ApprendreEvo();
		FixerInfamie(800);
		partie.Executer("clic Evolutions");
		Assert.Contains("image=Evolution/NonDispo/Cupidite", partie.Executer("ecran")); // needs Sceau too
	}

	/// A free seed dragged onto a war slot raises the war family's force; dragged back to the reserve, it falls again.
	[Fact]
	public void UneGraineGlisseeSurUnEmplacementDonneDeLaForceASaFamille()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => Joueurs.GagnerGraine());
		partie.Executer("clic Graines");
		Assert.Contains("image=iconeGraine bulle=0", partie.Executer("ecran"));

		Glisser(partie, "1064 112", "344 263");
		Assert.Equal(1, Joueurs.GetForce(CONSTANTES.GUERRE));
		Assert.Contains("image=iconeGraine bulle=HG1", partie.Executer("ecran"));
		Glisser(partie, "344 263", "1064 187");
		Assert.Equal(0, Joueurs.GetForce(CONSTANTES.GUERRE));
		Assert.Contains("image=iconeGraine bulle=1", partie.Executer("ecran"));
	}

	/// A new game's map: the opening dialogue, then the map tutorial up to the first evolution, the evolutions tutorial,
	/// and the second map tutorial up to the first attack; each marked read.
	[Fact]
	public void LesTutorielsDUneNouvellePartieMenentDeLaCarteAuxEvolutionsPuisALAttaque()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(tutoriels: true);
		Assert.Contains("\"Ecran strategique, replique 1\"", partie.Executer("ecran"));
		Assert.True(EnsembleDesDialogues.EstDialogueJoue(CONSTANTES.DIALOGUEDEBUT));
		partie.Executer("touche space", "attendre 5");
		Assert.Contains("image=texturesPopUpFR0 bulle=BoutonOK", partie.Executer("ecran"));
		Assert.False(Hud.enableBoutonsHaut);
		partie.Executer("clic 640 360", "clic 640 360", "clic 640 360", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK");
		FixerInfamie(190); // one turn fills the 200: the page waits for the passing time to stop
		partie.Executer("clic PasserTour", "attendre 0.02");
		Assert.DoesNotContain("texturesPopUpFR8", partie.Executer("ecran"));
		partie.Executer("attendre 3");
		Assert.Equal(200, Joueurs.GetInfamieActuelle());
		partie.Executer("clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONIECRANSTRAT1]);
		Assert.True(Hud.enableBoutonsHaut);

		partie.Executer("clic Evolutions");
		partie.Executer("clic 640 360", "clic 640 360", "clic 640 360", "clic 640 360", "clic 640 360", "clic 640 360", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONEVO]);
		partie.Executer("clic Chatiment", "clic Bouton200");

		partie.Executer("attendre 1", "clic BoutonOK", "clic PasserTour", "attendre 3", "clic OK", "attendre 0.5", "clic BoutonOK");
		Assert.True(Evolution.evolutionGuerre[0].EstApprise());
		for (int i = 0; i < 3; i++) partie.Executer("clic PasserTour", "attendre 3");
		partie.Executer("clic BoutonOK", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK", Ile1, "clic BoutonOK", Action, Ile0, "clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONIECRANSTRAT2]);
		partie.Executer(Action);
		Assert.Equal(CONSTANTES.NOMSCENEPREPARATIONATTAQUE, Application.loadedLevelName);
	}

	/// The crusade tutorials when the goblin crusade shows, then when it arrives; the goblin king's after island 19 (the top bar locked, one page a click).
	[Fact]
	public void LesTutorielsDesCroisadesEtDeLaFinDesGobelins()
	{
		if (Moteur.NouveauProgramme(this)) return;
		UnityEngine.Random.seed = 3;
		Partie partie = Carte(() =>
		{
			Conquerir(1, 2, 3, 4, 6, 7);
			Croisade.ALanceCroisade(7);
			Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE1] = Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE2] = false;
			FixerInfamie(250);
		});
		partie.Executer("clic PasserTour", "attendre 3", "clic OK", "attendre 1.5");
		Assert.Contains("image=texturesPopUpFR0", partie.Executer("ecran"));
		Assert.False(Hud.enableBoutonPasser);
		partie.Executer("clic 640 360", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE1]);
		Assert.True(Hud.enableBoutonPasser);

		partie.Executer("clic PasserTour", "attendre 3", "clic OK", "attendre 1.5");
		Assert.Contains("image=texturesPopUpFR0", partie.Executer("ecran"));
		partie.Executer("clic 640 360", "clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE2]);

		Joueurs.tutosLus[CONSTANTES.MISSIONFINGOB] = false;
		Ile.defaiteActivee = false;
		Conquerir(19);
		partie.Executer("charger " + CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, "attendre 1");
		Assert.False(Hud.enableIles);
		Assert.Contains("Button [971,0 172x71] image=textureBoutonOptionGrise bulle=Options", partie.Executer("ecran")); // the locked top bar
		for (int page = 0; page < 4; page++)
		{
			Assert.Contains("image=texturesPopUpFR" + page, partie.Executer("ecran"));
			partie.Executer("clic 640 360", "attendre 0.3");
		}
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONFINGOB]);
		Assert.True(Hud.enableIles);
	}

	/// With a first seed: the map points to the seeds button, the seeds screen has the player place every free seed.
	[Fact]
	public void LesTutorielsDesGrainesMenentAuxGrainesEtLesFontPoser()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => { Joueurs.GagnerGraine(); Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE2] = false; });
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE1]);
		Assert.False(Hud.enableBoutonPasser);
		partie.Executer("clic Graines");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES, Application.loadedLevelName);

		partie.Executer("attendre 0.1", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK", "clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE2]);
		partie.Executer("clic Carte");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES, Application.loadedLevelName);
		Glisser(partie, "1064 112", "344 263");
		partie.Executer("clic BoutonOK");
		partie.Executer("clic Carte");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
	}

	/// The summary of both islands and the wave; the tower dock by double-click, emptied by double-click, by drag, reset,
	/// then filled by leaving the step; the seed tutorial on the tower step; launching loads the defended island's battle.
	[Fact]
	public void LaPreparationRemplitLesDocksEtLanceLaBatailleDeLIleDefendue()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Carte(() => { Joueurs.GagnerGraine(); Joueurs.PoserGraine(0); Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE3] = false; });
		partie.Executer(Ile1, Action, Ile0, Action, "attendre 1.5");
		string ecran = partie.Executer("ecran");
		Assert.Contains("\"THE DARK PEAK\"", ecran);
		Assert.Contains("\"THE HOLY SPIRE\"", ecran);
		Assert.Contains("image=ImagesIlesChemins/THE DARK PEAK-THE HOLY SPIRE", ecran);
		Assert.Contains("bulle=ennemiInconnu0", ecran);

		partie.Executer("clic SelectionTours");
		Assert.Contains("image=imagesGraines1", partie.Executer("ecran")); // war: one seed
		partie.Executer("attendre 0.1", "clic BoutonOK", "clic BoutonOK");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE3]);
		partie.Executer("clic 269 363", "clic 269 363", "attendre 0.5");
		Assert.Equal(CONSTANTES.TOURPORTEDESAMES, Tours.toursDock[0].GetNomTour());
		partie.Executer("clic 455 675", "clic 455 675", "attendre 0.5");
		Assert.Null(Tours.toursDock[0]);
		Glisser(partie, "498 363", "640 500", "555 675"); // over a slot, dropped beside the docks: nothing docked
		partie.Executer("attendre 0.5");
		Assert.Null(Tours.toursDock[1]);
		Glisser(partie, "498 363", "555 675", "520 400");
		partie.Executer("attendre 0.5");
		Assert.Equal(CONSTANTES.TOURCHATIMENT, Tours.toursDock[1].GetNomTour());
		partie.Executer("clic 645 675", "attendre 0.5");
		Assert.Null(Tours.toursDock[1]);
		partie.Executer("clic Preparation");
		Assert.Equal(2, Tours.toursDock.Count(t => t != null));

		partie.Executer("clic LancerAttaque");
		Assert.Equal("THE DARK PEAK", Application.loadedLevelName);
		Assert.NotNull(Pouvoir.pouvoirsDock[0]);
	}
}

using System.Linq;
using UnityEngine;
using Xunit;
using static Moteur;

/// The story: the new-game chain, the battle tutorial, the comics after a conquest, the final level, the demo's end screens.
public class HistoireTests
{
	/// The menu with the French flag chosen, a name typed, Return: the opening comic.
	static Partie NouvellePartie()
	{
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("clic Start");
		partie.Executer("taper Bob");
		partie.Executer("touche Return");
		return partie;
	}

	/// The battle after the launcher's preparation screen, the two towers by the path, Play, the closing dialogue, Continuer.
	static void GagnerLaBataille(Partie partie)
	{
		partie.Executer("clic LancerAttaque", "souris 640 450", "attendre 0.5", "touche F1", "souris 465 241", "clic 465 241",
			"souris 640 241", "clic 640 241", "touche Space", "attendre 45", "touche Space", "attendre 1", "touche Space", "attendre 1",
			"touche Space", "attendre 4", "clic Continuer", "attendre 1");
	}

	/// New game: the opening comic (pages forward and back) on a fresh world, the seals broken with the Necrolithe, the
	/// cut-scene, the loading screen and the second comic in the player's language, the first combat and its scripted
	/// wave, the video skipped, the slides, the battle tutorial played to its victory: the map of a fresh world, only the
	/// home island conquered.
	[Fact]
	public void LaNouvellePartieEnchaineLesScenesDeLHistoire()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = NouvellePartie();
		Assert.Equal("BDIntro", Application.loadedLevelName);
		Assert.True(Ile.mesIles[0].EstConquise() && !Ile.mesIles[1].EstConquise());
		Assert.Equal(CONSTANTES.INFAMIEDEDEPART, Joueurs.GetInfamieActuelle());
		partie.Executer("attendre 1", "clic 640 360", "attendre 1", "clicdroit 640 360", "attendre 1");
		Assert.Contains("BDIntroFR0", partie.Executer("ecran"));
		partie.Executer("clic 640 360", "attendre 1", "clic 640 360", "attendre 1", "clic 640 360", "attendre 1", "clic 640 360", "attendre 1");

		Assert.Equal(CONSTANTES.NOMSCENETHEDARKPEAK2, Application.loadedLevelName);
		Assert.True(Demo.estPremierNiveau);
		partie.Executer("clic Necrolithe", "souris 455 294", "clicdroit 455 294", "attendre 12.5", "souris 640 294", "clicdroit 640 294",
			"attendre 12.5", "souris 824 294", "clicdroit 824 294", "attendre 1");
		Assert.Contains("\"3\"", partie.Executer("ecran"));
		partie.Executer("attendre 3");
		Assert.Equal(CONSTANTES.NOMSCENETHEDARKPEAK3, Application.loadedLevelName);
		Assert.Equal(20, Joueurs.GetInfamieActuelle());

		Assert.NotNull(GameObject.Find(CONSTANTES.NOMORCARA));
		Assert.Null(GameObject.Find("EmplacementDetour"));
		string suite = partie.Executer("attendre 20");
		Assert.Equal("BD2fr", Application.loadedLevelName);
		Assert.Contains("ChargementBD2", suite);
		partie.Executer("attendre 1", "touche Space");
		Assert.Equal(CONSTANTES.PREMIERNIVEAUCOMBAT, Application.loadedLevelName);

		for (int i = 0; i < 7; i++) partie.Executer("attendre 0.5", "clic 640 360");
		partie.Executer("attendre 3");
		Assert.True(Ennemis().Length > 0);
		partie.Executer("attendre 30");
		Assert.Equal("Video", Application.loadedLevelName);
		partie.Executer("touche Escape", "touche a", "touche a", "touche a");
		Assert.Equal(CONSTANTES.NOMSCENETHEDARKPEAK1, Application.loadedLevelName);
		Assert.Contains("texturesPopUpFR0", partie.Executer("ecran"));

		// The tutorial on the 20 infamy the seals left: no Necrolithe, so the first red humanoid reaches the nexus and
		// the tutorial starts again at the tree pop-up with the starting infamy.
		// The tree quest with the camera moved up to it; the nexus pop-up holds the camera on the nexus.
		partie.Executer("attendre 1", "clic BoutonOK", "attendre 0.5", "clic BoutonOK", "attendre 0.5", "clic BoutonOK", "attendre 0.5",
			"souris 640 3", "attendre 4", "souris 640 400", "attendre 0.5");
		Assert.True(GameObject.Find(CONSTANTES.CAMERA).transform.position.z >= 222f);
		partie.Executer("clic BoutonOK", "attendre 0.5");
		Assert.Equal(61.5f, GameObject.Find(CONSTANTES.CAMERA).transform.position.z, 2);
		partie.Executer("clic BoutonOK", "attendre 0.5", "clic BoutonOK", "attendre 36");
		string ecran = partie.Executer("ecran");
		Assert.Contains("texturesPopUpFR3", ecran);
		Assert.Contains("\"110 / 180\"", ecran);
		// Again to the wave; the camera back over the path; a kill, its soul picked up in the frozen game, then the
		// three humanoids of the next quest and their souls.
		partie.Executer("clic BoutonOK", "attendre 0.5", "clic BoutonOK", "attendre 0.5", "clic BoutonOK", "souris 640 717", "attendre 1",
			"souris 640 400", "attendre 15", "clic Necrolithe", "souris 34 298", "clicdroit 34 298", "souris 640 500", "attendre 1.5");
		Assert.Equal(0f, Time.timeScale);
		partie.Executer("clic BoutonOK", "attendre 0.5", "souris 17 300", "attendre 0.5", "clic BoutonOK", "souris 640 500", "attendre 11");
		Tuer(partie, 111);
		partie.Executer("attendre 11");
		Tuer(partie, 180);
		Assert.DoesNotContain("texturesPopUpFR9", partie.Executer("ecran")); // the quest counts its own three kills
		partie.Executer("attendre 11");
		Tuer(partie, 266);
		ecran = partie.Executer("ecran");
		Assert.Contains("texturesPopUpFR9", ecran);
		Assert.Contains("\"150 / 180\"", ecran);
		// The pop-ups to the blue path, two towers, Play, the real wave of the second portal, the victory.
		partie.Executer("clic BoutonOK", "attendre 0.5", "clic BoutonOK", "attendre 0.5", "clic BoutonOK", "attendre 0.5", "clic BoutonOK",
			"attendre 0.5", "clic Tour0", "souris 315 235", "clic 315 235", "attendre 2", "clic BoutonOK", "attendre 0.5", "clic Tour0",
			"souris 271 366", "clic 271 366", "attendre 2");
		Assert.Contains("texturesPopUpFR13", partie.Executer("ecran"));
		partie.Executer("clic PlayPause", "attendre 4", "clic BoutonOK", "attendre 31", "clic Continuer", "attendre 1");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.True(Ile.mesIles[0].EstConquise() && Ile.mesIles.Skip(1).All(ile => !ile.EstConquise()));
		Assert.True(Joueurs.tutosLus[0] && !Demo.estPremierNiveau);
	}

	/// A Necrolithe on the humanoid at x on the path, then the mouse over its soul.
	static void Tuer(Partie partie, int x) =>
		partie.Executer("clicdroit " + x + " 297", "attendre 0.3", "souris " + (x - 15) + " 299", "attendre 1", "souris 640 500");

	/// Space skips the opening comic straight to the battle tutorial, which is still a first level.
	[Fact]
	public void EspacePasseLaBDDOuvertureJusquAuTutorielDeCombat()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = NouvellePartie();
		partie.Executer("attendre 1", "touche Space", "attendre 1");
		Assert.Equal(CONSTANTES.NOMSCENETHEDARKPEAK1, Application.loadedLevelName);
		Assert.True(Demo.estPremierNiveau);
	}

	/// The launcher sets its state and opens the preparation screen; the won battle conquers THE HOLY SPIRE, whose comic
	/// plays (pages, then Space: the map); a second conquest of it from the same island goes straight to the map.
	[Fact]
	public void UneConqueteJoueSaBDUneSeuleFois()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1", "charger ChoisirNiveauEtVague", "attendre 5.2");
		Assert.Equal(CONSTANTES.NOMSCENEPREPARATIONATTAQUE, Application.loadedLevelName);
		Assert.Equal("THE HOLY SPIRE", Ile.ileAttaquee.GetNom());
		Assert.Equal(150, Joueurs.GetInfamieActuelle());
		Assert.Equal(2, Joueurs.GetNombreGraines());
		Assert.False(Joueurs.tutosLus[CONSTANTES.MISSIONBOSS]);

		GagnerLaBataille(partie);
		Assert.Equal("BDIle1fr", Application.loadedLevelName);
		Assert.True(Ile.mesIles[1].EstConquise());
		partie.Executer("clic 640 360", "attendre 1");
		Assert.Contains("BDIle1frFR1", partie.Executer("ecran"));
		partie.Executer("touche Space", "attendre 1");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);

		Ile.ileActuelle = new Ile(Ile.mesIles[0]);
		Ile.ileAttaquee = new Ile(Ile.mesIles[1]);
		partie.Executer("charger " + CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
		GagnerLaBataille(partie);
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
	}

	/// The final level: three phases chained by their nexus tags, the boss pop-up that pauses the game until OK, the
	/// final comic (the scene name the map uses too), then the credits.
	[Fact]
	public void LaDerniereIleFinitSurLaBDFinale()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1", "charger ChoisirNiveauEtVague Cathedrale", "attendre 5.2", "clic LancerAttaque", "attendre 1");
		Assert.Equal("THE BRIGHT CATHEDRAL", Application.loadedLevelName);
		for (int i = 0; i < 3; i++) partie.Executer("touche Space", "attendre 1");
		partie.Executer("touche Space", "attendre 30", "clic Continuer", "attendre 1");
		Assert.Equal("THE BRIGHT CATHEDRAL 1", Application.loadedLevelName);
		partie.Executer("touche Space", "attendre 40", "clic Continuer", "attendre 1");
		Assert.Equal("THE BRIGHT CATHEDRAL 2", Application.loadedLevelName);
		partie.Executer("touche Space", "attendre 4");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("BoutonOK", partie.Executer("ecran"));
		partie.Executer("clic BoutonOK", "attendre 40");
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONBOSS]);
		for (int i = 0; i < 3; i++) partie.Executer("touche Space", "attendre 1");
		partie.Executer("attendre 3", "clic Continuer", "attendre 1");
		Assert.Equal(CONSTANTES.NOMSCENEBDFINALE + "fr", Application.loadedLevelName);
		partie.Executer("touche Space", "attendre 1");
		Assert.Equal(CONSTANTES.NOMSCENECREDITS, Application.loadedLevelName);
	}

	/// The demo's end screen (victory and defeat run one script): any key prints the studio's address and goes back to the menu.
	[Fact]
	public void LesEcransDeFinOuvrentLAdresseEtRamenentAuMenu()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1", "charger " + CONSTANTES.NOMSCENEVICTOIRE, "attendre 0.5");
		Assert.Contains("EcranVictoireEN", partie.Executer("ecran"));
		partie.Journal();
		partie.Executer("touche a");
		Assert.Equal(CONSTANTES.NOMSCENEMENU, Application.loadedLevelName);
		Assert.Contains("OpenURL: http://www.gamestudio.example", partie.Journal());
	}
}

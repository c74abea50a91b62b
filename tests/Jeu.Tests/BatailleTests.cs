using System.Linq;
using UnityEngine;
using Xunit;
using static Moteur;

/// The battle: from the preparation screen's launch to the end screens and back to the map.
public class BatailleTests
{
	/// A new world, the map's choice (attack `attaquee` from the home island 0, tutorials before
	/// the battle read, in English or as the menu's France flag leaves it), then the preparation screen's launch, the mouse resting mid-screen.
	static Partie Bataille(int attaquee, bool tutoBatailleLu = true, bool francais = false)
	{
		Partie partie = Moteur.Preparation(attaquee, () =>
		{
			if (francais) LanguageManager.Instance.ChangeLanguage("fr");
			Joueurs.tutosLus[CONSTANTES.MISSIONPREPA] = true;
			Joueurs.tutosLus[CONSTANTES.MISSIONIG2] = tutoBatailleLu;
		});
		Assert.Contains("THE DARK PEAK", partie.Executer("clic LancerAttaque"));
		partie.Executer("souris 640 450");
		partie.Executer("attendre 0.5");
		return partie;
	}


	/// Two towers beside the path, Play: the music changes to the battle's, the wave leaves the portal after its delays and walks to the
	/// nexus; the towers kill two units, the third hurts the nexus; the closing dialogue, the victory
	/// screen, Continuer: the island is conquered, the towers are remembered and stand again in the
	/// next battle on the home island; a magic island's battle opens on its own music.
	[Fact]
	public void UneVagueVaJusquALaVictoireEtLesToursRestent()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(1);
		partie.Executer("touche F1");
		CliquerEmplacement(partie, 0);
		CliquerEmplacement(partie, 1);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Length);

		AudioSource musique = (AudioSource)GameObject.Find("Musique").GetComponent(typeof(AudioSource));
		Assert.Equal("musiqueJeuAvantPlay", musique.clip.name);
		partie.Executer("touche Space");
		Assert.Empty(Ennemis());
		Assert.StartsWith("musiqueJeuBase", musique.clip.name);
		partie.Executer("attendre 2.1");
		GameObject premier = Ennemis().Single();
		Assert.InRange(premier.transform.position.x, -100f, -97f);
		partie.Executer("attendre 3");
		Assert.Equal(3, Ennemis().Length);
		Assert.True(premier.transform.position.x > -80f);
		Assert.Contains("textureVieFull", partie.Executer("ecran"));
		Assert.Contains("Inquisiteur", Joueurs.GetEnnemisVus());

		partie.Executer("attendre 40");
		Assert.Equal(18f, LeNexus().vie);
		Assert.Contains("Island 1, ending", partie.Executer("ecran"));
		for (int i = 0; i < 3; i++) { partie.Executer("touche Space"); partie.Executer("attendre 1"); }
		partie.Executer("attendre 3");
		string fin = partie.Executer("ecran");
		Assert.Contains("FondVictoire", fin);
		Assert.Contains("\"18 / 20\"", fin);

		partie.Executer("clic Continuer");
		partie.Executer("attendre 1");
		partie.Executer("touche Space"); // the comic of the conquered island, skipped
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.True(Ile.mesIles[1].EstConquise());
		Assert.Equal(new[] { "Tour_portedesames_niveau1", "Tour_portedesames_niveau1" }, Ile.mesIles[0].GetToursNom());

		Ile.ileActuelle = new Ile(Ile.mesIles[0]);
		Ile.ileAttaquee = new Ile(Ile.mesIles[2]);
		partie.Executer("charger " + CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
		partie.Executer("clic LancerAttaque");
		partie.Executer("attendre 1");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Length);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag(CONSTANTES.TAGEMPLACEMENTTOUR).Length);

		Ile.ileActuelle = new Ile(Ile.mesIles[34]);
		partie.Executer("charger " + CONSTANTES.NOMSCENEPREPARATIONATTAQUE, "clic LancerAttaque", "attendre 1");
		Assert.Equal("QUIET HAVEN", Application.loadedLevelName);
		Assert.Equal("musiqueJeuAvantPlayMagique", ((AudioSource)GameObject.Find("Musique").GetComponent(typeof(AudioSource))).clip.name);
	}

	/// The attacked island's opening dialogue, in French, pauses the game until Space; with no tower the boss
	/// reaches the nexus: defeat screen, Continuer, the map, and the home island is lost.
	[Fact]
	public void LeDialogueSePasseEtLeNexusDetruitMeneALaDefaite()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(3, francais: true);
		Assert.Contains("Île 3, début", partie.Executer("ecran"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).enabled);
		PasserLeDialogue(partie);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("PlayPause", partie.Executer("ecran"));

		partie.Executer("clic PlayPause");
		partie.Executer("attendre 60");
		Assert.True(LeNexus().vie <= 0);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("FondDefaite", partie.Executer("ecran"));
		partie.Executer("clic Continuer");
		partie.Executer("attendre 1");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE, Application.loadedLevelName);
		Assert.True(Ile.defaiteActivee);
		string carte = partie.Executer("ecran");
		Assert.Contains("PopUpIlePerdue", carte);
		Assert.Contains("ImagesIles/THE DARK PEAK", carte);
		Assert.False(Ile.mesIles[3].EstConquise());
	}

	/// F1 chooses the tower, a click on a free slot builds it for its cost; without the infamy a
	/// click builds nothing; a click on the placed tower opens its menu, whose upgrade replaces it by
	/// the next level for that level's cost and records it on the island.
	[Fact]
	public void UneTourSeConstruitEtSAmeliorePourSonCout()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(1);
		Assert.Equal(110, Infamie());
		partie.Executer("clic Tour0");
		CliquerEmplacement(partie, 3);
		Assert.Equal(60, Infamie());
		GameObject tour = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Single();
		Assert.Equal(new Vector3(-40f, 0f, 25f), tour.transform.position);
		Assert.Equal(CONSTANTES.TAGEMPLACEMENTTOURPRIS, GameObject.Find("EmplacementTour 3").tag);
		CliquerEmplacement(partie, 4);
		Assert.Equal(10, Infamie());
		CliquerEmplacement(partie, 5);
		Assert.Equal(10, Infamie());
		Assert.Equal(2, GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Length);
		Assert.Equal(CONSTANTES.TAGEMPLACEMENTTOUR, GameObject.Find("EmplacementTour 5").tag);

		// The upgrade costs 60: the menu greys it at 10 infamie, then takes it once the souls are in.
		partie.Executer("attendre 1");
		CliquerEmplacement(partie, 3);
		Assert.Contains("Upgrade : 60", partie.Executer("ecran"));
		partie.Executer("clic Upgrade : 60");
		Assert.Equal(10, Infamie());
		((GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle))).GainInfamieParRecuperationDAmes(60f);
		partie.Executer("clic Upgrade : 60");
		Assert.Equal(10, Infamie());
		Assert.False(tour);
		GameObject nouvelle = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Single(t => t.transform.position == new Vector3(-40f, 0f, 25f));
		Assert.Equal(2, ((TourelleGenerique)nouvelle.GetComponent(typeof(TourelleGenerique))).niveau);
		Assert.Equal("Tour_portedesames_niveau2", Ile.ileActuelle.GetToursNom()[0]);
		Assert.DoesNotContain("Upgrade", partie.Executer("ecran"));
	}

	/// Each kill leaves a corpse that lets go of a soul; the mouse over it gives its infamie; the
	/// souls left to fly away count as missed on the victory screen.
	[Fact]
	public void LaSourisSurUneAmeDonneSonInfamie()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(0);
		partie.Executer("touche F1");
		CliquerEmplacement(partie, 3);
		CliquerEmplacement(partie, 4);
		partie.Executer("souris 640 600");
		partie.Executer("touche Space");
		Assert.True(Jusqua(partie, 20, () => GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE), 0.5f));
		GameObject ame = GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE);
		Assert.Equal(6f, ((EnvolDeRessources)ame.GetComponent(typeof(EnvolDeRessources))).infamie);
		Assert.Null(GameObject.Find("EffetMoisson(Clone)")); // no Moisson in the dock: no harvest effect
		int avant = Infamie();
		Vector3 p = Camera.main.WorldToScreenPoint(ame.transform.position);
		partie.Executer($"souris {p.x} {Screen.height - p.y}");
		Assert.Equal(avant + 6, Infamie());
		Assert.False(ame);

		partie.Executer("souris 640 600");
		partie.Executer("attendre 30");
		for (int i = 0; i < 5; i++) { partie.Executer("touche Space"); partie.Executer("attendre 1"); }
		partie.Executer("attendre 3");
		string fin = partie.Executer("ecran");
		Assert.True(fin.Contains("\"33 %\""), fin);
	}

	/// Space pauses the battle and plays it again (so does GestionPause's own key); the arrow keys
	/// and the mouse at the screen's edge pan the camera, which stops where the terrain ends.
	[Fact]
	public void LaPauseFigeLaBatailleEtLaCameraSeDeplace()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(1);
		partie.Executer("touche Space");
		partie.Executer("attendre 3");
		GameObject ennemi = Ennemis().First();
		partie.Executer("touche Space");
		Assert.Equal(0f, Time.timeScale);
		Vector3 fige = ennemi.transform.position;
		partie.Executer("attendre 2");
		Assert.Equal(fige, ennemi.transform.position);
		Assert.Contains("boutonPlay", partie.Executer("ecran"));
		partie.Executer("touche Space");
		partie.Executer("attendre 1");
		Assert.True(ennemi.transform.position.x > fige.x);
		partie.Executer("touche P");
		Assert.Equal(0f, Time.timeScale);
		partie.Executer("touche P");
		Assert.Equal(1f, Time.timeScale);

		Transform camera = GameObject.Find(CONSTANTES.CAMERA).transform;
		float x = camera.position.x;
		partie.Executer("touche RightArrow");
		Assert.Equal(x + CONSTANTES.VITESSEMOUVEMENTCAMERA, camera.position.x, 3);
		partie.Executer("souris 0 360");
		partie.Executer("attendre 3");
		float bord = camera.position.x;
		Assert.True(bord < x - 20f);
		partie.Executer("attendre 1");
		Assert.Equal(bord, camera.position.x);
	}

	/// The battle tutorial, while unread: build a tower, select it, play, select a unit; it marks
	/// its own tutorial read, and no other.
	[Fact]
	public void LeTutorielDeBatailleSeSuitEtSeMarqueLu()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(1, false);
		Assert.Contains("\"/ 1\"", partie.Executer("ecran"));
		partie.Executer("touche F1");
		CliquerEmplacement(partie, 0);
		partie.Executer("clic BoutonOK");
		partie.Executer("attendre 0.5");
		CliquerEmplacement(partie, 0);
		Assert.Equal(0f, Time.timeScale);
		partie.Executer("clic BoutonOK");
		partie.Executer("clic PlayPause");
		partie.Executer("attendre 2.5");
		Assert.Equal(0f, Time.timeScale);
		partie.Executer("clic BoutonOK");
		Vector3 p = Camera.main.WorldToScreenPoint(Ennemis().First().transform.position);
		partie.Executer($"souris {p.x} {Screen.height - p.y}");
		partie.Executer($"clic {p.x} {Screen.height - p.y}");
		partie.Executer("clic BoutonOK");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Joueurs.tutosLus[CONSTANTES.MISSIONIG2]);
		partie.Executer("attendre 6");
		Assert.False(Joueurs.tutosLus[CONSTANTES.MISSIONEVO]);
		Assert.False(GameObject.Find(CONSTANTES.MISSION).GetComponent(typeof(MissionIG2)) == null);
	}
}

/*
 * Each test reruns itself in a fresh program through Moteur.NouveauProgramme, so static game state
 * starts clean. Moteur.Partie then boots the game on a French machine with its own data folder,
 * and the test drives it with text commands to Partie.Executer. The asserts read the returned
 * screen text or the static state left behind, such as scene names, language, player name and key
 * bindings.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// The splash leads to the menu, through the options scene on the first boot; the flags choose the language.
	[Fact]
	public void LeDemarrageMeneAuMenuParLesOptionsPuisLaLangueSeChoisit()
	{
		// The outer call returns true once the rerun is over, so the body only runs inside the new
		// program.
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		string sortie = partie.Executer("attendre 3.1");
		Assert.Contains("\"Main menu 2\"", sortie);
		// If the options scene never shows, IndexOf gives -1 and InRange fails; the upper bound
		// requires it before the last menu entry.
		Assert.InRange(sortie.IndexOf("\"EcranStrategiqueOptions\""), 0, sortie.LastIndexOf("\"Main menu 2\""));
		Assert.NotNull(GameObject.Find(CONSTANTES.SAUVEGARDE));

		partie.Executer("clic Angleterre");
		Assert.Equal("en", LanguageManager.Instance.language);
		Assert.True(Joueurs.langueChoisie);
		Assert.Contains("boutonStart", partie.Executer("ecran"));
	}

	[Fact]
	public void UnNomPuisEntreeLanceLaPartieMaisPasSansNom()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("clic Start");
		// Return with no name typed leaves the menu loaded.
		partie.Executer("touche Return");
		Assert.Equal(CONSTANTES.NOMSCENEMENU, Application.loadedLevelName);

		partie.Executer("taper Bob");
		partie.Executer("touche Return");
		// The game scene is expected to be the one right after the menu in Hote.scenes.
		Assert.Equal(System.Array.IndexOf(Hote.scenes, CONSTANTES.NOMSCENEMENU) + 1, Application.loadedLevel);
		Assert.Equal("Bob", Joueurs.nomJoueur);
	}

	[Fact]
	public void OptionsEnModeDirectPuisRetourCreditsEtSortie()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("clic Options");
		Assert.Equal(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS, Application.loadedLevelName);
		// Opened from the menu, the options screen shows no save button.
		Assert.DoesNotContain("Sauvegarder", partie.Executer("ecran"));
		partie.Executer("clic Quitter");
		Assert.Equal(CONSTANTES.NOMSCENEMENU, Application.loadedLevelName);
		Assert.Equal("en", LanguageManager.Instance.language); // on a French machine the menu turns to English

		partie.Executer("clic Credits");
		Assert.Equal(CONSTANTES.NOMSCENECREDITS, Application.loadedLevelName);
		// Forty seconds covers the whole credits, which return to the menu by themselves.
		partie.Executer("attendre 40");
		Assert.Equal(CONSTANTES.NOMSCENEMENU, Application.loadedLevelName);

		// OpenURL may show in the click's output or in the journal, so both are searched.
		Assert.Contains("OpenURL", partie.Executer("clic imageTwitter") + partie.Journal());
		partie.Executer("clic Exit");
		Assert.True(partie.Finie);
	}

	/// On an English machine the language chosen by its flag holds when the menu comes back.
	[Fact]
	public void SurUneMachineAnglaiseLaLangueChoisieResteAuRetourAuMenu()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		// This overrides the French language that Moteur.Partie set, before the splash wait.
		Application.langue = SystemLanguage.English;
		partie.Executer("attendre 3.1");
		partie.Executer("clic France");
		partie.Executer("clic Options");
		partie.Executer("clic Quitter");
		Assert.Equal(CONSTANTES.NOMSCENEMENU, Application.loadedLevelName);
		Assert.Equal("fr", LanguageManager.Instance.language);
	}

	/// A key already bound is refused and Escape cancels; the slot then takes a free key, applied on leaving.
	[Fact]
	public void LesOptionsReglentVolumeQualiteLangueEtTouches()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Moteur.Partie();
		partie.Executer("attendre 3.1");
		partie.Executer("clic Angleterre");
		partie.Executer("clic Options");
		// A raw screen point, which the next assert expects to set the volume to 0.75, to two
		// decimals.
		partie.Executer("clic 819 590");
		Assert.Equal(0.75f, AudioListener.volume, 2);
		partie.Executer("clic Quality");
		partie.Executer("clic Fantastic");
		Assert.Equal(System.Array.IndexOf(QualitySettings.names, "Fantastic"), QualitySettings.GetQualityLevel());
		partie.Executer("clic Resolution");
		partie.Executer("clic 1600X900");
		Assert.Equal(1600, Screen.width);
		partie.Executer("clic Language");
		partie.Executer("clic Français");
		Assert.Equal("fr", LanguageManager.Instance.language);

		// The starting binding is kept so the test can check it survives the rejected and
		// cancelled presses.
		KeyCode bas = CONSTANTES.TOUCHES;
		partie.Executer("clic Generique0");
		partie.Executer("touche D");
		partie.Executer("touche X");
		partie.Executer("clic Generique1");
		partie.Executer("touche Escape");
		partie.Executer("touche K");
		// Bindings are applied only on leaving, so the asserts come after Quitter.
		partie.Executer("clic Quitter");
		Assert.Equal(KeyCode.X, CONSTANTES.TOUCHEZ);
		Assert.Equal(bas, CONSTANTES.TOUCHES);
	}
}

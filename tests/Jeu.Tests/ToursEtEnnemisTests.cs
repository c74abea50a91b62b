using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// Every tower family and every enemy ability at work in a battle launched from the preparation screen.
public class ToursEtEnnemisTests
{
	/// A new world where the towers' evolutions are learnt and the player docks them after the Porte des ames
	/// on the preparation screen; the attack on island `attaquee` launched, its opening dialogue skipped.
	static Partie Bataille(int attaquee, params string[] tours)
	{
		Partie partie = Moteur.Preparation(attaquee, () =>
		{
			Joueurs.tutosLus[CONSTANTES.MISSIONPREPA] = true;
			Joueurs.tutosLus[CONSTANTES.MISSIONIG2] = true;
			foreach (string nom in tours)
				new[] { Evolution.evolutionMort, Evolution.evolutionPeste, Evolution.evolutionFamine, Evolution.evolutionGuerre }.SelectMany(e => e)
					.First(e => e != null && e.GetNom() == nom).ApprendreEvo();
		});
		string[] dock = new[] { CONSTANTES.TOURPORTEDESAMES }.Concat(tours).ToArray();
		for (int i = 0; i < dock.Length; i++) Tours.toursDock[i] = Tours.GetTour(dock[i], 1);
		partie.Executer("clic LancerAttaque");
		partie.Executer("souris 640 600");
		partie.Executer("attendre 0.5");
		for (int i = 0; i < 10 && Dialogue.EstDialogueAffiche(); i++) { partie.Executer("touche Space"); partie.Executer("attendre 0.5"); }
		return partie;
	}

	/// The tower's dock key (F1..F4), then a click on a free slot (0-2 above the path, 3-5 below).
	static void Construire(Partie partie, string tour, int emplacement)
	{
		partie.Executer("touche F" + (Array.FindIndex(Tours.toursDock, t => t != null && t.GetNomTour() == tour) + 1));
		Cliquer(partie, emplacement);
	}
	static void Cliquer(Partie partie, int emplacement)
	{
		Moteur.CliquerEmplacement(partie, emplacement);
		partie.Executer("souris 640 600");
	}

	/// Play, then frames until the condition holds (false after `secondes`).
	static bool Jusqua(Partie partie, float secondes, Func<bool> condition)
	{
		if (Time.timeScale == 1f && !((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).EstJeuLance()) partie.Executer("touche Space");
		for (float t = 0f; t < secondes; t += 0.1f)
		{
			if (condition()) return true;
			partie.Executer("attendre 0.1");
		}
		return condition();
	}

	/// One tower of the family beside the path, wave 1 (two inquisitors and a goblin) or the given one.
	static Partie UneTour(string tour, int ile = 1)
	{
		Partie partie = Bataille(ile, tour == CONSTANTES.TOURPORTEDESAMES ? new string[0] : new[] { tour });
		Construire(partie, tour, 3);
		return partie;
	}

	static GameObject[] Ennemis(string nom = null) => LesListesTransScripts.ListeDesEnnemisGO().Where(e => nom == null || e.name == nom + "(Clone)").ToArray();
	static EnnemiGenerique Script(GameObject g) => (EnnemiGenerique)g.GetComponent(typeof(EnnemiGenerique));
	static bool Blesse(GameObject g) => Script(g).vie < Script(g).vieMax;
	static bool Porte(GameObject g, Type t) => g.GetComponent(t) != null;
	static GestionDesRessourcesIle Ressources() => (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
	static TourelleGenerique[] LesTours() => GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Select(t => (TourelleGenerique)t.GetComponent(typeof(TourelleGenerique))).ToArray();

	// ----------------------------------------------------------------- the twelve tower families

	/// Porte des ames: from level 2 it gives back part of the next purchases (a fifth at level 3); level 3 gathers the souls that fall in
	/// its range without the mouse; the mouse over a tower's range ring shows it.
	[Fact]
	public void LaPorteDesAmesRendLInfamieEtRecolteLesAmes()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES);
		Ressources().GainInfamieParRecuperationDAmes(100f);
		partie.Executer("attendre 2");
		foreach (int prix in new[] { 60, 90 })
		{
			Cliquer(partie, 3);
			partie.Executer("clic Upgrade : " + prix);
			Ressources().GainInfamieParRecuperationDAmes(80f);
			partie.Executer("attendre 2");
		}
		Assert.Equal(3, LesTours().Single().niveau);
		Assert.Equal(170, Ressources().GetInfamieActuelle());
		Construire(partie, CONSTANTES.TOURPORTEDESAMES, 0);
		Assert.Equal(130, Ressources().GetInfamieActuelle());
		partie.Executer("souris 445 354");
		Assert.Contains("Portee en 444.78,353.7", partie.Executer("ecran"));
		partie.Executer("souris 640 600");
		int avant = Ressources().GetInfamieActuelle();
		Assert.True(Jusqua(partie, 20, () => Ressources().GetInfamieActuelle() > avant + 10));
	}

	/// Chatiment: the shell lands where the target was and hurts all around, the blast stuns and slows, and who
	/// stands in its fire keeps burning for a while.
	[Fact]
	public void LeChatimentExploseEtourditEtBrule()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURCHATIMENT);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Script(e).estBloque && Script(e).vitesse < Script(e).vitesseDepart)));
		Assert.True(Jusqua(partie, 2, () => Ennemis().Count(e => Porte(e, typeof(AOEDotCoup)) && Blesse(e)) >= 2));
		Assert.Contains("ExplosionChatiment(Clone)", partie.Executer("ecran"));
	}

	/// Epidemie: the hit wolf is poisoned and passes the poison to the wolf that walks into it.
	[Fact]
	public void LEpidemieSePropageAuContact()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOUREPIDEMIE, 6);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Count(e => Porte(e, typeof(ContagionCoup))) >= 2));
		Assert.True(Jusqua(partie, 3, () => Ennemis().Count(e => Blesse(e)) >= 2));
	}

	/// Fletrissement: the hit slows the target for a while, once at a time.
	[Fact]
	public void LeFletrissementRalentit()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURFLETRISSEMENT);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(FletrissementCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(FletrissementCoup)));
		Assert.Equal(Script(cible).vitesseDepart * 0.7f, Script(cible).vitesse, 3);
		Assert.Contains("EffetRalentissement(Clone)", partie.Executer("ecran"));
		Assert.True(Jusqua(partie, 3, () => !cible || Script(cible).vitesse == Script(cible).vitesseDepart));
	}

	/// Mort venue du ciel: the hit bounces on to the nearest other enemy.
	[Fact]
	public void LaMortVenueDuCielRebondit()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURMORTVENUEDUCIEL);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(RicochetCoup)))));
		GameObject premier = Ennemis().First(e => Porte(e, typeof(RicochetCoup)));
		Assert.True(Jusqua(partie, 1, () => Ennemis().Any(e => e != premier && Porte(e, typeof(RicochetCoup)) && Blesse(e))));
	}

	/// Ordalie and Fleau fire no projectile: every enemy in range is hurt at each action.
	[Fact]
	public void LOrdalieEtLeFleauFrappentToutLeMondeAPortee()
	{
		if (Moteur.NouveauProgramme(this)) return;
		foreach (string tour in new[] { CONSTANTES.TOURORDALIE, CONSTANTES.TOURFLEAU })
		{
			Partie partie = UneTour(tour);
			Assert.True(Jusqua(partie, 15, () => Ennemis().Count(e => Blesse(e)) >= 2));
			Assert.Empty(GameObject.FindObjectsOfType(typeof(Projectile)));
		}
	}

	/// Suplice: the hit hurts, shrinks the target and strips its armour and resistance stack after stack.
	[Fact]
	public void LeSupliceAffaiblitSaCible()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURSUPLICE);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(TortureTourCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(TortureTourCoup)));
		Assert.True(Blesse(cible) && cible.transform.localScale.x < 1f);
		Assert.True(Jusqua(partie, 1.5f, () => Script(cible).armure < Script(cible).armureDepart && Script(cible).resMagie < 0));
	}

	/// Faucheuse: a shot may disintegrate its target (no corpse, no soul), and the reaper finishes off a weak
	/// enemy in range; at level 3 each shot also hurts all around.
	[Fact]
	public void LaFaucheuseDesintegreEtAcheve()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURFAUCHEUSE);
		Ressources().GainInfamieParRecuperationDAmes(150f);
		partie.Executer("attendre 2");
		for (int niveau = 2; niveau <= 3; niveau++) { Cliquer(partie, 3); partie.Executer("clic Upgrade : " + (niveau == 2 ? 60 : 90)); partie.Executer("attendre 1.6"); }
		Assert.NotNull(LesTours().Single().GetComponent(typeof(AOE)));
		// An enemy gone from one frame to the next without a new corpse was disintegrated.
		GameObject[] avant = new GameObject[0];
		int cadavres = 0;
		Assert.True(Jusqua(partie, 25, () =>
		{
			GameObject[] maintenant = Ennemis();
			int nouveaux = GameObject.FindObjectsOfType(typeof(Cadavre)).Length;
			bool desintegre = avant.Count(e => !e) > Math.Max(0, nouveaux - cadavres);
			avant = maintenant;
			cadavres = nouveaux;
			return desintegre;
		}));
	}

	/// Unholy hand grenade: the shot stuns its target and sticks a bomb to it, which blows up the enemies around.
	[Fact]
	public void LaGrenadeColleEtourditEtExplose()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURUNHOLYHANDGRENADE);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(StickyBombCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(StickyBombCoup)));
		Assert.Equal(1, Script(cible).nombreBlocages);
		float vie = Script(cible).vie;
		Assert.True(Jusqua(partie, 2.5f, () => !cible || Script(cible).vie < vie));
		Assert.Contains("ExplosionGrenade(Clone)", partie.Executer("ecran"));
	}

	/// Parasite: the hit wolf takes damage over time, and when it dies the parasite jumps to a wolf nearby.
	[Fact]
	public void LeParasiteSauteAuVoisinALaMort()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPARASITE, 6);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(StickyDotCoup)))));
		GameObject hote = Ennemis().First(e => Porte(e, typeof(StickyDotCoup)));
		Assert.True(Jusqua(partie, 10, () => !hote));
		Assert.True(Jusqua(partie, 0.5f, () => Ennemis().Any(e => Porte(e, typeof(StickyDotCoup)))));
	}

	/// Mirage: the hit sends its target back one waypoint and silences it; at level 3 the tower turns into
	/// another Famine tower after a while.
	[Fact]
	public void LeMirageRenvoieEtRendMuet()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURMIRAGE, 6);
		Assert.True(Jusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(MirageCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(MirageCoup)));
		Assert.True(Script(cible).estSilence);
		float x = cible.transform.position.x;
		partie.Executer("attendre 0.3");
		Assert.True(cible.transform.position.x < x);
	}

	// ----------------------------------------------------------------- the enemies' abilities

	/// The wolves: the cub is shielded while its parents live, the wolf near the she-wolf too, and the wounded
	/// she-wolf rushes to the nexus.
	[Fact]
	public void LesLoupsSeProtegentEtLaLouveSeRue()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 6);
		Construire(partie, CONSTANTES.TOURPORTEDESAMES, 0);
		Assert.True(Jusqua(partie, 6, () => Ennemis("Loup").Length == 1));
		partie.Executer("attendre 0.2");
		Assert.Equal(6f, Script(Ennemis("Louveteau").Single()).reductionDesDegats);
		Assert.Equal(5f, Script(Ennemis("Loup").Single()).reductionDesDegats);
		Assert.True(Jusqua(partie, 15, () => Ennemis("Louve").Any(e => Script(e).vitesse > Script(e).vitesseDepart)));
	}

	/// The goblins: the thrower, past the throwing zone, throws three goblins ahead on the path; the Kaboum
	/// blows up at its death and hurts those around.
	[Fact]
	public void LeLanceurJetteSesGobelinsEtLeKaboumExplose()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 4);
		Assert.True(Jusqua(partie, 15, () => Ennemis("Gob").Length == 4));
		Assert.Equal(3, Ennemis("Gob").Count(g => g.transform.position.x > -30f));
		Assert.Equal(2, Script(Ennemis("Gob").First(g => g.transform.position.x > -30f)).currentWaypoint);
		Assert.True(Jusqua(partie, 20, () => Ennemis("Kaboum").Length == 0));
		Assert.Contains("ExplosionKaboum(Clone)", partie.Executer("ecran"));
	}

	/// The rabbit, once wounded, snaps at the goblins that catch up with it: the enlightened one escapes with a
	/// burst of speed, the Kaboum is eaten and the rabbit heals.
	[Fact]
	public void LeLapinMangeLesGobelins()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 15);
		Assert.True(Jusqua(partie, 15, () => Ennemis("GobEclaire").Any(g => Script(g).vitesse > 1.4f * Script(g).vitesseDepart)));
		Assert.True(Jusqua(partie, 10, () => partie.Executer("ecran").Contains("EffetGagnerVie(Clone)")));
		Assert.Empty(Ennemis("Kaboum"));
		Assert.NotEmpty(Ennemis("Lapin"));
	}

	/// The shaman sets down a totem that draws the towers' fire.
	[Fact]
	public void LeTotemDuChamanAttireLesTirs()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 16);
		Assert.True(Jusqua(partie, 15, () => GameObject.FindGameObjectsWithTag(CONSTANTES.TAGOBJET).Length == 1));
		GameObject totem = GameObject.FindGameObjectWithTag(CONSTANTES.TAGOBJET);
		Assert.Equal(0f, Script(totem).vitesse);
		Assert.True(Jusqua(partie, 5, () => !totem || Blesse(totem)));
	}

	/// The goblin king comes in with more life and armour, his aura, and channels the goblins near him.
	[Fact]
	public void LeRoiDesGobsSeRenforce()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 19);
		Assert.True(Jusqua(partie, 20, () => Ennemis("RoiDesGobs").Length == 1));
		partie.Executer("attendre 0.1");
		GameObject roi = Ennemis("RoiDesGobs").Single();
		Assert.Equal(860f, Script(roi).vieMax);
		Assert.Equal(60f, Script(roi).armure);
		Assert.NotNull(roi.GetComponent(typeof(CanalisationGobeline)));
		Assert.NotNull(roi.transform.Find("AuraRoiDesGobs(Clone)"));
	}

	/// The exorcist takes the player's powers away for a while, or until he is killed; the demonist calls up an imp that burns out.
	[Fact]
	public void LExorcisteEteintLesPouvoirsEtLeDemonisteInvoque()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(8); // no tower: the exorcist lives to cast twice
		Assert.True(Jusqua(partie, 15, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) == null));
		Assert.True(Jusqua(partie, 3.5f, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) != null));
		Assert.True(Jusqua(partie, 15, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) == null));
		foreach (GameObject exorciste in Ennemis("Exorciste")) Script(exorciste).DegatsDirect(100000f);
		Assert.True(Jusqua(partie, 0.5f, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) != null));
		Assert.True(Jusqua(partie, 25, () => Ennemis("Diablotin").Length + Ennemis("Loup").Length > 0));
	}

	/// The elves dodge (their chance) and more so in their smoke; the healer heals the wounded around.
	[Fact]
	public void LesElfesEsquiventEtSeSoignent()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 10);
		Assert.True(Jusqua(partie, 10, () => Ennemis("Elfe").Any()));
		Assert.Equal(15f, Script(Ennemis("Elfe").First()).chance);
		Assert.True(Jusqua(partie, 15, () => Ennemis("Elfe").Any(e => Script(e).chance > 15f)));
		Assert.True(Jusqua(partie, 20, () => partie.Executer("ecran").Contains("EffetGagnerVie(Clone)")));
	}

	/// The critter walks the path untouched: the towers ignore it and it does not count for the victory.
	[Fact]
	public void LaBebetteSePromeneIgnoree()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 12);
		Assert.True(Jusqua(partie, 5, () => GameObject.FindGameObjectWithTag(CONSTANTES.TAGBEBETTE) != null));
		GameObject barney = GameObject.FindGameObjectWithTag(CONSTANTES.TAGBEBETTE);
		partie.Executer("attendre 15");
		Assert.True(barney.transform.position.x > -40f);
		Assert.False(Blesse(barney));
	}

	/// C2PO swaps armour and magic resistance now and then.
	[Fact]
	public void C2POEchangeSesProtections()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 13);
		Assert.True(Jusqua(partie, 20, () => Ennemis("C2PO").Any(e => Script(e).armure == 0f && Script(e).resMagie == 40f)));
		Assert.True(Jusqua(partie, 6, () => Ennemis("C2PO").Any(e => Script(e).armure == 40f)));
	}

	/// Esmeralda calls three elves at the portal.
	[Fact]
	public void EsmeraldaAppelleDesElfes()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 25);
		Assert.True(Jusqua(partie, 30, () => Ennemis("Elfe").Count(e => e.transform.position.x < -80f) == 3));
		Assert.Single(Ennemis("Esmeralda"));
	}

	/// Entharis switches off a tower near him for a while.
	[Fact]
	public void EntharisEteintUneTour()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 30);
		Assert.True(Jusqua(partie, 30, () => LesTours().Single().GetTourDesactivee()));
		Assert.True(Jusqua(partie, 3.5f, () => !LesTours().Single().GetTourDesactivee()));
	}

	/// Spiderina dead leaves a cocoon that lets out three spiders on the path.
	[Fact]
	public void LeCoconDeSpiderinaLacheSesAraignees()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 7);
		Construire(partie, CONSTANTES.TOURPORTEDESAMES, 4);
		Ressources().GainInfamieParRecuperationDAmes(50f);
		Construire(partie, CONSTANTES.TOURPORTEDESAMES, 1);
		Assert.True(Jusqua(partie, 40, () => Ennemis("Spiderina").Length == 0 && Ennemis("Araignee").Length == 3));
		Assert.Contains("Cocon(Clone)", partie.Executer("ecran"));
	}

	/// The pirates steal infamy on the way, and more when one reaches the nexus.
	[Fact]
	public void LesPiratesVolentLInfamie()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(22);
		int infamie = Ressources().GetInfamieActuelle();
		Assert.True(Jusqua(partie, 12, () => Ressources().GetInfamieActuelle() == infamie - 2));
		Nexus nexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
		Assert.True(Jusqua(partie, 30, () => nexus.vie < 20));
		partie.Executer("attendre 0.2");
		Assert.Contains("EffetVol(Clone)", partie.Executer("ecran"));
	}

	/// The elementals sow souls along their way, which the mouse gathers.
	[Fact]
	public void LesElementairesSementDesAmes()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(31);
		Assert.True(Jusqua(partie, 10, () => GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE) != null));
		Assert.Equal(3f, ((EnvolDeRessources)GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE).GetComponent(typeof(EnvolDeRessources))).infamie);
		Assert.NotEmpty(Ennemis("Elementaire"));
	}
}

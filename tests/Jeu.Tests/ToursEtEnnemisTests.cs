using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Moteur;

/// Every tower family and every enemy ability at work in a battle launched from the preparation screen.
public class ToursEtEnnemisTests
{
	/// A new world where the towers' evolutions are learnt and the player docks them (at `niveau`) after the Porte des ames
	/// on the preparation screen; the attack on island `attaquee` launched, its opening dialogue skipped.
	static Partie Bataille(int attaquee, int niveau = 1, params string[] tours)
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
		for (int i = 0; i < dock.Length; i++) Tours.toursDock[i] = Tours.GetTour(dock[i], niveau);
		partie.Executer("clic LancerAttaque");
		partie.Executer("souris 640 600");
		partie.Executer("attendre 0.5");
		PasserLeDialogue(partie);
		return partie;
	}

	/// The tower's dock key (F1..F4), then a click on a free slot (0-2 above the path, 3-5 below).
	static void Construire(Partie partie, string tour, int emplacement)
	{
		partie.Executer("touche F" + (Array.FindIndex(Tours.toursDock, t => t != null && t.GetNomTour() == tour) + 1));
		CliquerEmplacement(partie, emplacement);
		partie.Executer("souris 640 600");
	}

	/// Play if the wave is not launched yet, then frames until the condition holds (false after `secondes`).
	static bool JouerJusqua(Partie partie, float secondes, Func<bool> condition)
	{
		if (Time.timeScale == 1f && !((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).EstJeuLance()) partie.Executer("touche Space");
		return Jusqua(partie, secondes, condition);
	}

	/// One tower of the family (at the level given, docked as such) beside the path, wave 1 (two inquisitors and a goblin) or the given one.
	static Partie UneTour(string tour, int ile = 1, int niveau = 1)
	{
		Partie partie = Bataille(ile, niveau, tour == CONSTANTES.TOURPORTEDESAMES ? new string[0] : new[] { tour });
		Construire(partie, tour, 3);
		return partie;
	}

	static bool Blesse(GameObject g) => Script(g).vie < Script(g).vieMax;
	static bool Porte(GameObject g, Type t) => g.GetComponent(t) != null;
	static TourelleGenerique[] LesTours() => GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR).Select(t => (TourelleGenerique)t.GetComponent(typeof(TourelleGenerique))).ToArray();

	// ----------------------------------------------------------------- the twelve tower families

	/// Porte des ames: at level 3 it gives back a fifth of the next purchases and gathers the souls that fall in its range
	/// without the mouse; the mouse over a tower's range ring shows it.
	[Fact]
	public void LaPorteDesAmesRendLInfamieEtRecolteLesAmes()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, niveau: 3);
		Assert.Equal(3, LesTours().Single().niveau);
		Ressources().GainInfamieParRecuperationDAmes(100f);
		partie.Executer("attendre 2");
		int avant = Infamie();
		Construire(partie, CONSTANTES.TOURPORTEDESAMES, 0);
		Assert.Equal(avant - (int)(LesTours().Last().cout * 4 / 5), Infamie());
		partie.Executer("souris 445 354");
		Assert.Contains("Portee en 444.78,353.7", partie.Executer("ecran"));
		partie.Executer("souris 640 600");
		avant = Infamie();
		Assert.True(JouerJusqua(partie, 20, () => Infamie() > avant + 10));
	}

	/// Chatiment: the shell lands where the target was and hurts all around, the blast stuns and slows, and who
	/// stands in its fire keeps burning for a while.
	[Fact]
	public void LeChatimentExploseEtourditEtBrule()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURCHATIMENT);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Script(e).estBloque && Script(e).vitesse < Script(e).vitesseDepart)));
		Assert.True(JouerJusqua(partie, 2, () => Ennemis().Count(e => Porte(e, typeof(AOEDotCoup)) && Blesse(e)) >= 2));
		Assert.Contains("ExplosionChatiment(Clone)", partie.Executer("ecran"));
	}

	/// Epidemie: the hit wolf is poisoned and passes the poison to the wolf that walks into it.
	[Fact]
	public void LEpidemieSePropageAuContact()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOUREPIDEMIE, 6);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Count(e => Porte(e, typeof(ContagionCoup))) >= 2));
		Assert.True(JouerJusqua(partie, 3, () => Ennemis().Count(e => Blesse(e)) >= 2));
	}

	/// Fletrissement: the hit slows the target for a while, once at a time.
	[Fact]
	public void LeFletrissementRalentit()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURFLETRISSEMENT);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(FletrissementCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(FletrissementCoup)));
		Assert.Equal(Script(cible).vitesseDepart * 0.7f, Script(cible).vitesse, 3);
		Assert.Contains("EffetRalentissement(Clone)", partie.Executer("ecran"));
		Assert.True(JouerJusqua(partie, 3, () => cible && Script(cible).vitesse == Script(cible).vitesseDepart));
	}

	/// Mort venue du ciel: the hit bounces on to the nearest other enemy.
	[Fact]
	public void LaMortVenueDuCielRebondit()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURMORTVENUEDUCIEL);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(RicochetCoup)))));
		GameObject premier = Ennemis().First(e => Porte(e, typeof(RicochetCoup)));
		Assert.True(JouerJusqua(partie, 1, () => Ennemis().Any(e => e != premier && Porte(e, typeof(RicochetCoup)) && Blesse(e))));
	}

	/// Ordalie fires no projectile: it shows its blast and hurts every enemy in range at each action.
	[Fact]
	public void LOrdalieFrappeToutLeMondeAPortee()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURORDALIE);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Count(e => Blesse(e)) >= 2));
		Assert.Contains("Effet_ordalie(Clone)", partie.Executer("ecran"));
	}

	/// Fleau fires no projectile either: a magic hit on every enemy in range at each action.
	[Fact]
	public void LeFleauFrappeEnMagieToutLeMondeAPortee()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURFLEAU);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Count(e => Blesse(e)) >= 2));
		Assert.Empty(GameObject.FindObjectsOfType(typeof(Projectile)));
	}

	/// Suplice: the hit hurts, shrinks the target and strips its armour, resistance and speed stack after stack.
	[Fact]
	public void LeSupliceAffaiblitSaCible()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURSUPLICE);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(TortureTourCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(TortureTourCoup)));
		Assert.True(Blesse(cible) && cible.transform.localScale.x < 1f);
		Assert.True(JouerJusqua(partie, 1.5f, () => Script(cible).armure < Script(cible).armureDepart && Script(cible).resMagie < 0
			&& Script(cible).vitesse < Script(cible).vitesseDepart));
	}

	/// Faucheuse: a shot may disintegrate its target (no corpse, no soul), and the reaper finishes off a weak
	/// enemy in range; at level 3 each shot also hurts all around.
	[Fact]
	public void LaFaucheuseDesintegreEtAcheve()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURFAUCHEUSE, niveau: 3);
		Assert.NotNull(LesTours().Single().GetComponent(typeof(AOE)));
		// An enemy gone from one frame to the next without a new corpse was disintegrated.
		GameObject[] avant = new GameObject[0];
		int cadavres = 0;
		Assert.True(JouerJusqua(partie, 25, () =>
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
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(StickyBombCoup)))));
		GameObject cible = Ennemis().First(e => Porte(e, typeof(StickyBombCoup)));
		Assert.Equal(1, Script(cible).nombreBlocages);
		Assert.True(JouerJusqua(partie, 2.5f, () => partie.Executer("ecran").Contains("ExplosionGrenade(Clone)")));
	}

	/// Parasite: the hit wolf takes damage over time, and when it dies the parasite jumps to a wolf nearby.
	[Fact]
	public void LeParasiteSauteAuVoisinALaMort()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPARASITE, 6);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(StickyDotCoup)))));
		GameObject hote = Ennemis().First(e => Porte(e, typeof(StickyDotCoup)));
		Assert.True(JouerJusqua(partie, 10, () => !hote));
		Assert.True(JouerJusqua(partie, 0.5f, () => Ennemis().Any(e => Porte(e, typeof(StickyDotCoup)))));
	}

	/// Mirage: the hit sends its target back one waypoint and silences it; at level 3 the tower turns into
	/// another Famine tower after a while.
	[Fact]
	public void LeMirageRenvoieEtRendMuet()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURMIRAGE, 6);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis().Any(e => Porte(e, typeof(MirageCoup)))));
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
		Assert.True(JouerJusqua(partie, 6, () => Ennemis("Loup").Length == 1));
		partie.Executer("attendre 0.2");
		Assert.Equal(6f, Script(Ennemis("Louveteau").Single()).reductionDesDegats);
		Assert.Equal(5f, Script(Ennemis("Loup").Single()).reductionDesDegats);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis("Louve").Any(e => Script(e).vitesse > Script(e).vitesseDepart)));
	}

	/// The goblins: the thrower, past the throwing zone, throws three goblins ahead on the path; the Kaboum
	/// blows up at its death and hurts those around.
	[Fact]
	public void LeLanceurJetteSesGobelinsEtLeKaboumExplose()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 4);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis("Gob").Length == 4));
		Assert.Equal(3, Ennemis("Gob").Count(g => g.transform.position.x > -30f));
		Assert.Equal(2, Script(Ennemis("Gob").First(g => g.transform.position.x > -30f)).currentWaypoint);
		Assert.True(JouerJusqua(partie, 20, () => Ennemis("Kaboum").Length == 0));
		Assert.Contains("ExplosionKaboum(Clone)", partie.Executer("ecran"));
	}

	/// The rabbit, once wounded, snaps at the goblins that catch up with it: the enlightened one escapes with a
	/// burst of speed, the Kaboum is eaten and the rabbit heals.
	[Fact]
	public void LeLapinMangeLesGobelins()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 15);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis("GobEclaire").Any(g => Script(g).vitesse > 1.4f * Script(g).vitesseDepart)));
		Assert.True(JouerJusqua(partie, 10, () => partie.Executer("ecran").Contains("EffetGagnerVie(Clone)")));
		Assert.Empty(Ennemis("Kaboum"));
		Assert.NotEmpty(Ennemis("Lapin"));
	}

	/// The shaman sets down a totem that draws the towers' fire.
	[Fact]
	public void LeTotemDuChamanAttireLesTirs()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 16);
		Assert.True(JouerJusqua(partie, 15, () => GameObject.FindGameObjectsWithTag(CONSTANTES.TAGOBJET).Length == 1));
		GameObject totem = GameObject.FindGameObjectWithTag(CONSTANTES.TAGOBJET);
		Assert.Equal(0f, Script(totem).vitesse);
		Assert.True(JouerJusqua(partie, 5, () => totem && Blesse(totem)));
	}

	/// The goblin king comes in with more life and armour, his aura, and channels the goblins near him.
	[Fact]
	public void LeRoiDesGobsSeRenforce()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 19);
		Assert.True(JouerJusqua(partie, 20, () => Ennemis("RoiDesGobs").Length == 1));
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
		Assert.True(JouerJusqua(partie, 15, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) == null));
		Assert.True(JouerJusqua(partie, 3.5f, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) != null));
		Assert.True(JouerJusqua(partie, 15, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) == null));
		foreach (GameObject exorciste in Ennemis("Exorciste")) Script(exorciste).DegatsDirect(100000f);
		Assert.True(JouerJusqua(partie, 0.5f, () => GameObject.Find(CONSTANTES.COMPETENCESJOUEUR) != null));
		Assert.True(JouerJusqua(partie, 25, () => Ennemis("Diablotin").Length + Ennemis("Loup").Length > 0));
	}

	/// The elves dodge (their chance) and more so in their smoke; the healer heals the wounded around.
	[Fact]
	public void LesElfesEsquiventEtSeSoignent()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 10);
		Assert.True(JouerJusqua(partie, 10, () => Ennemis("Elfe").Any()));
		Assert.Equal(15f, Script(Ennemis("Elfe").First()).chance);
		Assert.True(JouerJusqua(partie, 15, () => Ennemis("Elfe").Any(e => Script(e).chance > 15f)));
		Assert.True(JouerJusqua(partie, 20, () => partie.Executer("ecran").Contains("EffetGagnerVie(Clone)")));
	}

	/// The critter walks the path untouched: the towers ignore it and it does not count for the victory.
	[Fact]
	public void LaBebetteSePromeneIgnoree()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 12);
		Assert.True(JouerJusqua(partie, 5, () => GameObject.FindGameObjectWithTag(CONSTANTES.TAGBEBETTE) != null));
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
		Assert.True(JouerJusqua(partie, 20, () => Ennemis("C2PO").Any(e => Script(e).armure == 0f && Script(e).resMagie == 40f)));
		Assert.True(JouerJusqua(partie, 6, () => Ennemis("C2PO").Any(e => Script(e).armure == 40f)));
	}

	/// Esmeralda calls three elves at the portal.
	[Fact]
	public void EsmeraldaAppelleDesElfes()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 25);
		Assert.True(JouerJusqua(partie, 30, () => Ennemis("Elfe").Count(e => e.transform.position.x < -80f) == 3));
		Assert.Single(Ennemis("Esmeralda"));
	}

	/// Entharis switches off a tower near him for a while.
	[Fact]
	public void EntharisEteintUneTour()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = UneTour(CONSTANTES.TOURPORTEDESAMES, 30);
		Assert.True(JouerJusqua(partie, 30, () => LesTours().Single().GetTourDesactivee()));
		Assert.True(JouerJusqua(partie, 3.5f, () => !LesTours().Single().GetTourDesactivee()));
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
		Assert.True(JouerJusqua(partie, 40, () => Ennemis("Spiderina").Length == 0 && Ennemis("Araignee").Length == 3));
		Assert.Contains("Cocon(Clone)", partie.Executer("ecran"));
	}

	/// The pirates steal infamy on the way, and more when one reaches the nexus.
	[Fact]
	public void LesPiratesVolentLInfamie()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(22);
		int infamie = Infamie();
		Assert.True(JouerJusqua(partie, 12, () => Infamie() == infamie - 2));
		Nexus nexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
		Assert.True(JouerJusqua(partie, 30, () => nexus.vie < 20));
		partie.Executer("attendre 0.2");
		Assert.Contains("EffetVol(Clone)", partie.Executer("ecran"));
	}

	/// The elementals sow souls along their way, which the mouse gathers.
	[Fact]
	public void LesElementairesSementDesAmes()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(31);
		Assert.True(JouerJusqua(partie, 10, () => GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE) != null));
		Assert.Equal(3f, ((EnvolDeRessources)GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE).GetComponent(typeof(EnvolDeRessources))).infamie);
		Assert.NotEmpty(Ennemis("Elementaire"));
	}
}

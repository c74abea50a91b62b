using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Moteur;

/// The powers in battle: put in the dock on the preparation screen, chosen with the HUD's keys 1-4,
/// cast with a right click on what they aim at (or anywhere when they aim at nothing).
public class PouvoirsTests
{
	/// A new world, the evolutions that give the powers learnt (`etat`), the tutorials read; the
	/// preparation screen of an attack on island 1 from island 0, the powers dragged into the dock in
	/// order, the launch, the mouse resting mid-screen.
	static Partie Bataille(Action etat, params string[] pouvoirs)
	{
		Partie partie = Moteur.Preparation(1, () =>
		{
			for (int i = 0; i < CONSTANTES.NOMBREMISSIONS; i++) Joueurs.LireTuto(i);
			etat?.Invoke();
		});
		partie.Executer("clic SelectionPouvoirs");
		for (int k = 0; k < pouvoirs.Length; k++)
		{
			// The grid of the preparation screen: 8 columns, 2 rows, in the order of Pouvoir.mesPouvoirs.
			int i = Pouvoir.GetIndicePouvoirParNom(pouvoirs[k]);
			partie.Executer("attendre 0.5"); // after the last click's double-click window (0.4 s)
			Glisser(partie, $"{new[] { 195, 285, 439, 529, 678, 768, 912, 1002 }[i % 8] + 35} {328 + 90 * (i / 8) + 35}", $"{455 + 100 * k} 675", "640 500");
		}
		partie.Executer("clic LancerAttaque");
		partie.Executer("souris 640 450");
		partie.Executer("attendre 0.5");
		return partie;
	}

	static T Sort<T>() where T : Component => (T)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(T));

	/// A right click where the point is on screen (the mouse gets there a frame before).
	static void ClicDroit(Partie partie, Vector3 point)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(point);
		partie.Executer($"souris {p.x} {Screen.height - p.y}");
		partie.Executer($"clicdroit {p.x} {Screen.height - p.y}");
	}

	/// Meteore hurts every unit near the ground clicked, spends its cost and shows its cooldown on its
	/// dock button; a second click in the cooldown casts nothing, nor does Necrolithe without the
	/// infamy it costs.
	[Fact]
	public void LeMeteoreBlesseAlentourCouteEtRecharge()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() => Evolution.evolutionGuerre[6].ApprendreEvo(), CONSTANTES.POUVOIRNECROLITHE, CONSTANTES.POUVOIRMETEORE);
		partie.Executer("touche 2");
		partie.Executer("touche Space");
		partie.Executer("attendre 5");
		EnnemiGenerique[] ennemis = Ennemis().Select(Script).ToArray();
		Vector3 sol = ennemis[0].transform.position + new Vector3(3f, 0f, 5f);
		float[] avant = ennemis.Select(e => e.vie).ToArray();
		ClicDroit(partie, sol);
		Assert.Equal(110 - 90 + (int)ennemis.Where(e => !e).Sum(e => e.infamieALaMort), Infamie());
		for (int i = 0; i < ennemis.Length; i++)
			Assert.Equal(Vector3.Distance(ennemis[i].transform.position, sol) <= 15f, ennemis[i].vie < avant[i]);
		Assert.Contains(ennemis, e => Vector3.Distance(e.transform.position, sol) > 15f);
		Assert.Contains("DrawTexture [896,621 100x100] image=imagesEtapesCD0", partie.Executer("ecran"));

		ennemis = Ennemis().Select(Script).ToArray();
		avant = ennemis.Select(e => e.vie).ToArray();
		int infamie = Infamie();
		ClicDroit(partie, ennemis[0].transform.position);
		partie.Executer("touche 1");
		ClicDroit(partie, ennemis[0].transform.position);
		Assert.Equal(avant, ennemis.Select(e => e.vie).ToArray());
		Assert.Equal(infamie, Infamie());
	}

	/// Cible prioritaire gives the unit clicked the highest aggro, Narguer stops it for its time,
	/// Sceau doubles its infamy at death and adds to its armour and resistance for its time; each
	/// spends its cost.
	[Fact]
	public void LesSortsDUniteVisentLUniteCliquee()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() =>
		{
			Evolution.evolutionGuerre[1].ApprendreEvo();
			Evolution.evolutionPeste[5].ApprendreEvo();
			Evolution.evolutionFamine[2].ApprendreEvo();
		}, CONSTANTES.POUVOIRCIPLEPRIO, CONSTANTES.POUVOIRNARGUER, CONSTANTES.POUVOIRSCEAU);
		partie.Executer("touche Space");
		partie.Executer("attendre 2.1");
		EnnemiGenerique unite = Script(Ennemis().Single());
		partie.Executer("touche 1");
		ClicDroit(partie, unite.transform.position);
		Assert.Equal(CONSTANTES.AGGROMAX, unite.agressivite);
		Assert.Equal(90, Infamie());

		partie.Executer("touche 2");
		ClicDroit(partie, unite.transform.position);
		Assert.True(unite.estBloque);
		Vector3 bloquee = unite.transform.position;
		partie.Executer("attendre 2.5");
		Assert.Equal(bloquee, unite.transform.position);
		partie.Executer("attendre 1");
		Assert.False(unite.estBloque);
		Assert.Equal(50, Infamie());

		float armure = unite.armure, resistance = unite.resMagie, infamie = unite.infamieALaMort;
		partie.Executer("touche 3");
		ClicDroit(partie, unite.transform.position);
		Assert.Equal((armure + 10f, resistance + 10f, infamie * 2f), (unite.armure, unite.resMagie, unite.infamieALaMort));
		Assert.NotNull(unite.GetComponent(typeof(SceauCoup)));
		Assert.Equal(20, Infamie());
		partie.Executer("attendre 10");
		Assert.Equal((armure, resistance, infamie), (unite.armure, unite.resMagie, unite.infamieALaMort));
	}

	/// The powers that aim at nothing go at the right click: Sacrifice trades nexus life for infamy,
	/// Transmutation infamy for nexus life (only when the nexus is hurt), Ralentissement du temps
	/// slows the game for its time. No screen offers Ralentissement du temps (no evolution gives it,
	/// the preparation screen skips it), so it is unlocked here; the launch puts it in the dock.
	[Fact]
	public void LesSortsSansCibleEchangentVieEtInfamieEtRalentissentLeTemps()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() =>
		{
			Evolution.evolutionMort[4].ApprendreEvo();
			Evolution.evolutionPeste[1].ApprendreEvo();
			Pouvoir.DebloquerPouvoir(CONSTANTES.POUVOIRRALENTISSEMENTDUTEMPS);
		}, CONSTANTES.POUVOIRSACRIFICE, CONSTANTES.POUVOIRTRANSMUTATION);
		partie.Executer("touche 2");
		partie.Executer("clicdroit 640 450");
		Assert.Equal((110, 20f), (Infamie(), LeNexus().vie));
		partie.Executer("touche 1");
		partie.Executer("clicdroit 640 450");
		Assert.Equal((170, 17f), (Infamie(), LeNexus().vie));
		partie.Executer("attendre 30");
		partie.Executer("touche 2");
		partie.Executer("clicdroit 640 450");
		Assert.Equal((120, 20f), (Infamie(), LeNexus().vie));

		partie.Executer("touche 4");
		partie.Executer("clicdroit 640 450");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(80, Infamie());
		partie.Executer("attendre 4.9");
		Assert.Equal(0.5f, Time.timeScale);
		partie.Executer("attendre 0.2");
		Assert.Equal(1f, Time.timeScale);
	}

	/// The passives of the dock are in force from the start, before Play, and GUIPAssifs animates
	/// their icons: Batisseur shortens the build of the first tower, Attrition lowers the armour and
	/// resistance of the units it sees come out, Cupidite makes the souls bigger, and with Moisson the
	/// tower near the kills collects their souls: none is missed.
	[Fact]
	public void LesPassifsDuDockSontEnVigueur()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() =>
		{
			Evolution.evolutionMort[2].ApprendreEvo();
			Evolution.evolutionGuerre[5].ApprendreEvo();
			Evolution.evolutionFamine[3].ApprendreEvo();
			Evolution.evolutionFamine[0].ApprendreEvo();
		}, CONSTANTES.POUVOIRATTRITION, CONSTANTES.POUVOIRBATISSEUR, CONSTANTES.POUVOIRCUPIDITE, CONSTANTES.POUVOIRMOISSON);
		string ecran = partie.Executer("ecran");
		for (int i = 0; i < 4; i++)
			Assert.Matches($@"DrawTexture \[{782 + 114 * i},621 100x100\] image=Effets/AnimationsPassifs/Generique/\d+", ecran);
		partie.Executer("attendre 0.1");
		Assert.NotEqual(ecran.Split('\n').First(l => l.Contains("Generique")), partie.Executer("ecran").Split('\n').First(l => l.Contains("Generique")));

		partie.Executer("touche F1");
		Moteur.CliquerEmplacement(partie, 0);
		TourelleGenerique tour = (TourelleGenerique)GameObject.FindGameObjectWithTag(CONSTANTES.TAGTOUR).GetComponent(typeof(TourelleGenerique));
		Assert.Equal(1.5f * 0.75f, tour.tempsDeConstruction, 4);

		partie.Executer("souris 640 600");
		partie.Executer("touche Space");
		partie.Executer("attendre 2.1");
		EnnemiGenerique unite = Script(Ennemis().Single());
		Assert.Equal((unite.armureDepart - 10f, unite.resMagieDepart - 10f), (unite.armure, unite.resMagie));
		Assert.True(Jusqua(partie, 40, () => GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE), 0.02f));
		GameObject ame = GameObject.FindGameObjectWithTag(CONSTANTES.TAGINFAMIE);
		partie.Executer("attendre 0.02");
		Assert.Equal(new Vector3(6f, 6f, 6f), ((BoxCollider)ame.GetComponent(typeof(BoxCollider))).size);
		partie.Executer("attendre 1.5");
		Assert.True(ame); // Moisson waits its 2 s before it harvests
		Assert.True(Jusqua(partie, 1, () => !ame));
		partie.Executer("attendre 40");
		for (int i = 0; i < 5; i++) { partie.Executer("touche Space"); partie.Executer("attendre 1"); }
		partie.Executer("attendre 3");
		string fin = partie.Executer("ecran");
		Assert.True(fin.Contains("\"100 %\""), fin);
	}

	/// Frenesie, cast on a built tower (its model), halves the time between its shots for 5 s.
	[Fact]
	public void LaFrenesieAccelereLaTourCliquee()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() => Evolution.evolutionGuerre[4].ApprendreEvo(), CONSTANTES.POUVOIRFRENESIE);
		partie.Executer("touche F1");
		Moteur.CliquerEmplacement(partie, 0);
		TourelleGenerique tour = (TourelleGenerique)GameObject.FindGameObjectWithTag(CONSTANTES.TAGTOUR).GetComponent(typeof(TourelleGenerique));
		float delai = tour.tempsEntreDeuxActions;
		partie.Executer("attendre 2"); // built
		partie.Executer("touche 1");
		partie.Executer("touche Space");
		ClicDroit(partie, tour.transform.position);
		Assert.Equal(delai * 0.5f, tour.tempsEntreDeuxActions, 4);
		partie.Executer("attendre 5.1");
		Assert.Equal(delai, tour.tempsEntreDeuxActions, 4);
	}

	/// Richesse gives back, every 5 s of the wave, a tenth of the infamy missing to the maximum;
	/// Regeneration nexus lights its circle and heals the nexus by 1 every 10 s once hurt.
	[Fact]
	public void LaRichesseEtLaRegenerationDonnentAvecLeTemps()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() =>
		{
			Evolution.evolutionFamine[4].ApprendreEvo();
			Evolution.evolutionPeste[2].ApprendreEvo();
		}, CONSTANTES.POUVOIRRICHESSE, CONSTANTES.POUVOIRREGENERATIONNEXUS);
		Assert.Contains("Regeneration en", partie.Executer("ecran"));
		partie.Executer("touche Space");
		Assert.Equal(110, Infamie());
		partie.Executer("attendre 5");
		Assert.Equal(117, Infamie()); // (180 - 110) / 10
		partie.Executer("attendre 5");
		Assert.Equal(123, Infamie()); // (180 - 117) / 10

		List<float> vies = new List<float>();
		Assert.True(Jusqua(partie, 50, () => { vies.Add(LeNexus().vie); return vies.Contains(LeNexus().vie - 1f); }, 0.02f));
		Assert.True(vies.Min() < 20f);
	}

	/// A seed placed in the family of death raises its powers a level: Necrolithe, chosen with its
	/// dock button, hurts the unit clicked by 80 instead of 60 (before its resistance), for its cost,
	/// and recharges in 10 s instead of 12.
	[Fact]
	public void UneGraineDeLaMortRenforceLaNecrolithe()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() => { Joueurs.GagnerGraine(); Joueurs.PoserGraine(4); }, CONSTANTES.POUVOIRNECROLITHE);
		partie.Executer("clic Necrolithe");
		partie.Executer("touche Space");
		partie.Executer("attendre 2.1");
		EnnemiGenerique unite = Script(Ennemis().Single());
		float vie = unite.vie;
		ClicDroit(partie, unite.transform.position);
		Assert.Equal(vie - 80f * (100f - unite.resMagie) / 100f, unite.vie, 3);
		Assert.Equal(80, Infamie());
		partie.Executer("attendre 9.9");
		vie = unite.vie;
		ClicDroit(partie, unite.transform.position);
		Assert.True(unite.vie < vie);
	}

	/// Learning an evolution that gives a power makes the power appear on the preparation screen,
	/// where it was locked.
	[Fact]
	public void UneEvolutionApprisePresenteSonPouvoirALaPreparation()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(null);
		partie.Executer("charger " + CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
		partie.Executer("clic SelectionPouvoirs");
		Assert.Contains("Button [912,418 70x70] image=texturePouvoirNon bulle=nonDispo", partie.Executer("ecran"));
		Evolution.evolutionFamine[0].ApprendreEvo();
		partie.Executer("charger " + CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
		partie.Executer("clic SelectionPouvoirs");
		Assert.Contains("Button [912,418 70x70] image=IconesPouvoirsPassifs/Moisson bulle=Moisson", partie.Executer("ecran"));
	}

	/// NouveauSortPeste, cast on a unit, silences for its time every unit that an Epidemie tower has
	/// poisoned, and no other.
	[Fact]
	public void LeSortDePesteFaitTaireLesUnitesEmpoisonnees()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Partie partie = Bataille(() =>
		{
			Evolution.evolutionPeste[0].ApprendreEvo();
			Evolution.evolutionPeste[6].ApprendreEvo();
		}, CONSTANTES.POUVOIRSOMPREPASSAGE);
		partie.Executer("touche F2");
		Moteur.CliquerEmplacement(partie, 0);
		partie.Executer("souris 640 600");
		partie.Executer("attendre 2"); // built
		partie.Executer("touche 1");
		partie.Executer("touche Space");
		Assert.True(Jusqua(partie, 20, () => Ennemis().Select(Script).Any(e => e.GetComponent(typeof(ContagionCoup))), 0.02f));
		EnnemiGenerique[] empoisonnees = Ennemis().Select(Script).Where(e => e.GetComponent(typeof(ContagionCoup))).ToArray();
		EnnemiGenerique saine = Ennemis().Select(Script).First(e => !e.GetComponent(typeof(ContagionCoup)) && !e.GetComponent(typeof(StickyDotCoup)));
		ClicDroit(partie, saine.transform.position);
		Assert.All(empoisonnees, e => Assert.True(e.EstSilence()));
		Assert.False(saine.EstSilence());
		Assert.Equal(0, Infamie());
		partie.Executer("attendre 5.1");
		EnnemiGenerique[] survivantes = empoisonnees.Where(e => e).ToArray();
		Assert.NotEmpty(survivantes);
		Assert.All(survivantes, e => Assert.False(e.EstSilence()));
	}
}

using UnityEngine;
using Xunit;

public class SauvegardeTests
{
	[Fact]
	public void IlesToursCroisadesEtEvolutionsSurviventALAllerRetourDeRecuprerStatiques()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Moteur.Neuf();
		Moteur.NouveauMonde();
		var objet = new GameObject(CONSTANTES.SAUVEGARDE) { tag = CONSTANTES.TAGRECUPERERSTATIQUE };
		var statiques = (RecuprerStatiques)objet.AddComponent(typeof(RecuprerStatiques));

		Ile.mesIles[1].SetConquise(true);
		Tours.mesTours[3].SetDisponible(!Tours.mesTours[3].EstDisponible());
		bool disponible = Tours.mesTours[3].EstDisponible();
		Croisade.mesCroisades[1].SetEstVisible(true);
		Joueurs.SetInfamieActuelle(1000);
		Evolution.evolutionMort[2].LancerEvolution();
		Assert.True(Evolution.evolutionMort[2].EstEnTrainDEtreApprise());
		statiques.SauvegarderTout();

		Moteur.NouveauMonde();
		Assert.False(Ile.mesIles[1].EstConquise());
		statiques.StartCoroutine(statiques.ChargerTout());
		Moteur.Attendre(0.5f);

		Assert.True(Ile.mesIles[1].EstConquise());
		Assert.Equal(disponible, Tours.mesTours[3].EstDisponible());
		Assert.True(Croisade.mesCroisades[1].EstVisible());
		Assert.True(Evolution.evolutionMort[2].EstEnTrainDEtreApprise());
		Assert.NotEmpty(Ile.mesIles[5].GetIlesAccessibles());
	}
}

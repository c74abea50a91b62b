using System.Linq;
using UnityEngine;
using Xunit;

public class MondeTests
{
	[Fact]
	public void UnNouveauMondeALesTrenteCinqIlesLieesEtSesVagues()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Moteur.Neuf();
		Moteur.NouveauMonde();

		Assert.Equal(35, Ile.mesIles.Count(i => i != null));
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, 35).Where(i => Ile.mesIles[i].EstConquise()));
		// The full game's links (LiensIles.CreerLiensNormal), not a demo's
		Assert.NotEmpty(Ile.mesIles[5].GetIlesAccessibles());
		Assert.True(Ile.mesIles[0].EstVoisinDe(Ile.mesIles[Ile.mesIles[0].GetIlesAccessibles()[0]]));
		Assert.Equal(46, Vague.mesVagues.Count(v => v != null));
		Assert.All(Enumerable.Range(0, 35), i => Assert.Equal(Ile.mesIles[i].GetVague(), Vague.mesVagues[i].nomVague));
		Assert.Equal(3, Croisade.mesCroisades.Count(c => c != null));
		Assert.Equal(Ile.mesIles[0].GetNom(), Ile.ileActuelle.GetNom());
		Assert.Equal(Tours.mesTours[0], Tours.toursDock[0]);
		Assert.Equal(Pouvoir.mesPouvoirs[0], Pouvoir.pouvoirsDock[0]);
	}

	[Fact]
	public void LaDemoACinqIlesPrendSesPropresLiens()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Moteur.Neuf();
		Moteur.NouveauMonde(demo5: true);

		Assert.Empty(Ile.mesIles[5].GetIlesAccessibles());
		Assert.Equal(new[] { 1 }, Ile.mesIles[0].GetIlesAccessibles());
	}

	[Fact]
	public void UnFichierDeVagueDonneSesUnitesDelaisMessagesEtNiveaux()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Moteur.Neuf();
		var vague = new Vague("CroisadeGob");

		string[] lignes = ((TextAsset)Resources.Load("Vagues/CroisadeGob", typeof(TextAsset))).text.Split('\n').Skip(1).ToArray();
		Assert.Equal(lignes.Length, vague.nombreUnites);
		Assert.Equal(lignes.Select(l => float.Parse(l.Split(';')[2], System.Globalization.CultureInfo.InvariantCulture)), vague.tempsAvantApparitionDeLUnite);
		Assert.Equal(lignes.Select(l => l.Split(';')[3]), vague.messages);
		Assert.Equal(lignes.Select(l => int.Parse(l.Split(';')[4])), vague.indiceVagues);
		Assert.Contains("BOSS", vague.messages);
	}
}

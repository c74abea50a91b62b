using System.Linq;
using UnityEngine;
using Xunit;

public class MondeTests
{
	/// Each wave of a new world reads its file: units that are enemies, for every island's battle and the crusades.
	[Fact]
	public void ChaqueVagueDUnNouveauMondeDonneSesUnites()
	{
		if (Moteur.NouveauProgramme(this)) return;
		Moteur.Neuf();
		Moteur.NouveauMonde();

		Assert.All(Vague.mesVagues.Where(v => v != null), v =>
		{
			Assert.NotEmpty(v.unites);
			Assert.All(v.unites, u => Assert.True(u && u.GetComponent(typeof(EnnemiGenerique)), v.nomVague));
		});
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
}

/*
 * Sets up a test game state from Inspector values and then loads a scene. Start builds the game
 * data through static calls (islands, waves, towers, powers, evolutions, player, dialogues) and
 * sets the language. It then waits five seconds and copies the configured seeds, islands,
 * tutorials, seen enemies, evolutions and infamy into static stores before picking the scene to
 * load.
 */
using System;

[System.Serializable]
public class ChoisirNiveauEtVague : UnityEngine.MonoBehaviour
{
	public bool arriveeEcranStrat;

	public int nombreGrainesDepart;

	public string niveauDeDepart;

	public string niveauAAttaquer;

	public bool croisadeOuEmbuscade;

	public bool ecranStratDirect;

	public string vagueAtesterCroisadeOuEmbuscade;

	public bool fr;

	public int infamieMax;

	public int infamieDepart;

	public int vieMaxNexusTest;

	public bool niveauPrepa;

	public bool[] ilesConquises;

	public bool[] tutosLus;

	public string[] ennemisVus;

	public bool[] evoMortConnue;

	public bool[] evoFamineConnue;

	public bool[] evoGuerreConnue;

	public bool[] evoPesteConnue;

	/// <summary>
	/// Array sizes follow the CONSTANTES counts so the index loops in Start stay in range;
	/// ennemisVus is not sized here and is passed on as assigned.
	/// </summary>
	public ChoisirNiveauEtVague()
	{
		this.ilesConquises = new bool[CONSTANTES.NOMBREILES];
		this.tutosLus = new bool[CONSTANTES.NOMBREMISSIONS];
		this.evoMortConnue = new bool[CONSTANTES.EVOLUTIONSPARARBRE];
		this.evoFamineConnue = new bool[CONSTANTES.EVOLUTIONSPARARBRE];
		this.evoGuerreConnue = new bool[CONSTANTES.EVOLUTIONSPARARBRE];
		this.evoPesteConnue = new bool[CONSTANTES.EVOLUTIONSPARARBRE];
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// These calls run before any read of Ile.mesIles or the Evolution arrays further down.
		Ile.GenererIlesVides();
		Vague.GenererVaguesVides();
		CreationTours.Creer();
		CreationIles.Creer();
		CreationHautsFaits.Creer();
		CreationPouvoirs.Creer();
		CreationEvolution.Creer();
		CreationJoueur.Creer();
		CreationDialogues.Creer();
		if (this.fr)
		{
			LanguageManager.Instance.ChangeLanguage("fr");
		}
		else
		{
			LanguageManager.Instance.ChangeLanguage("en");
		}

		// WaitForSeconds uses scaled time, so a timeScale of 0 left by an earlier scene would
		// stall the wait; resetting it to 1 lets the five seconds elapse.
		UnityEngine.Time.timeScale = 1;
		yield return new UnityEngine.WaitForSeconds(5);
		Joueurs.SetNombreGraines(this.nombreGrainesDepart);
		Joueurs.SetNombreGrainesLibres(this.nombreGrainesDepart);
		// One pass matches both names. If niveauDeDepart equals niveauAAttaquer, only ileActuelle
		// is set because of the else-if. Each match builds a new Ile from the matched entry.
		for (int i = 0; i < CONSTANTES.NOMBREILES; i++)
		{
			if (Ile.mesIles[i].GetNom() == this.niveauDeDepart)
			{
				Ile.ileActuelle = new Ile(Ile.mesIles[i]);
			}
			else if (Ile.mesIles[i].GetNom() == this.niveauAAttaquer)
			{
				Ile.ileAttaquee = new Ile(Ile.mesIles[i]);
			}
		}

		// In this test mode, the attacked island found above is replaced by an empty Ile that
		// carries only the configured wave.
		if (this.croisadeOuEmbuscade == true)
		{
			Ile.ileAttaquee = new Ile();
			Ile.ileAttaquee.SetVague(this.vagueAtesterCroisadeOuEmbuscade);
		}

		for (int j = 0; j < CONSTANTES.NOMBREILES; j++)
		{
			Ile.mesIles[j].SetConquise(this.ilesConquises[j]);
		}

		for (int k = 0; k < CONSTANTES.NOMBREMISSIONS; k++)
		{
			if (this.tutosLus[k] == true)
			{
				Joueurs.LireTuto(k);
			}
		}

		Joueurs.SetEnnemisVus(this.ennemisVus);
		Joueurs.SetNomJoueur("JOUEURTEST");
		int m = 0;
		while (m < CONSTANTES.EVOLUTIONSPARARBRE)
		{
			if (this.evoMortConnue[m] == true)
			{
				Evolution.evolutionMort[m].ApprendreEvo();
			}

			if (this.evoFamineConnue[m] == true)
			{
				Evolution.evolutionFamine[m].ApprendreEvo();
			}

			if (this.evoGuerreConnue[m] == true)
			{
				Evolution.evolutionGuerre[m].ApprendreEvo();
			}

			if (this.evoPesteConnue[m] == true)
			{
				Evolution.evolutionPeste[m].ApprendreEvo();
			}

			m++;
		}

		Joueurs.SetInfamieActuelle(this.infamieDepart);
		Joueurs.SetInfamieMaxActuelle(this.infamieMax);
		Joueurs.SetNiveauCroisadeGob(5);
		// The first true flag wins: arriveeEcranStrat, then niveauPrepa, then ecranStratDirect.
		// With none set, niveauDeDepart is loaded as a scene name, so it must name a scene as well
		// as an island.
		if (this.arriveeEcranStrat == true)
		{
			UnityEngine.Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		}
		else if (this.niveauPrepa == true)
		{
			UnityEngine.Application.LoadLevel(CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
		}
		else if (this.ecranStratDirect == true)
		{
			UnityEngine.Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		}
		else
		{
			UnityEngine.Application.LoadLevel(this.niveauDeDepart);
		}
	}

	public virtual void Main()
	{
	}
}

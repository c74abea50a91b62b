using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[Serializable]
public class Croisade
{

    private int indiceCroisade;
    private int tempsArriveeInitial;     // le nombre de tours avant qu'on puisse activer le mode croisade
    private int tempsActuel;                // le temps restant avant le cooldown de l'activation du mode croisade
    private int indiceIleDeclenchement;
    private bool estActive;              // si la croisade a été declenchée ou pas
    private bool estVisible;             // si il peut LENCER la croisade

    private int indiceIleAttaquee;
    private string nomVagueAvecBoss;
    private string nomVagueSansBoss;

    private int tempsPreparation;
    private int[] coefCroisade;
    private int[] ordreCroisade;
    private int[] niveauCroisadeMin;
    
    private bool croisadeActivee; // à désactiver en fonction du suffrage

    //constructeur vide
    public Croisade(){
		this.indiceCroisade = -1;
        this.tempsArriveeInitial = 0;
        this.tempsActuel = -1;
        this.indiceIleDeclenchement = -1;
        this.estActive = false;
        this.estVisible = false;
        this.indiceIleAttaquee = -1;
        this.nomVagueAvecBoss = "Test";
        this.nomVagueSansBoss = "Test";
        this.tempsPreparation = 0;
        this.coefCroisade = new int[0];
        this.ordreCroisade = new int[0];
        this.niveauCroisadeMin = new int[0];
        this.croisadeActivee = true;
    }

    //constructeur avec parametres
    public Croisade(int nouveauIndiceCroisade, int nouveauTempsArriveeInitial, int nouveauTempsPreparation, int nouveauIndiceIleDeclenchement, string nouveauNomVagueAvecBoss, string nouveauNomVagueSansBoss, int[] nouveauCoefCroisade, int[] nouveauOrdreCroisade, int[] nouveauNiveauCroisadeMin, bool nouveauCroisadeActivee){
        this.indiceCroisade = nouveauIndiceCroisade;
        this.tempsArriveeInitial = nouveauTempsArriveeInitial;
        this.tempsActuel = -1;
        this.tempsPreparation = nouveauTempsPreparation;
        this.indiceIleDeclenchement = nouveauIndiceIleDeclenchement;
        this.estActive = false;
        this.estVisible = false;
        this.indiceIleAttaquee = -1;
        this.nomVagueAvecBoss = nouveauNomVagueAvecBoss;
        this.nomVagueSansBoss = nouveauNomVagueSansBoss;
        this.coefCroisade = nouveauCoefCroisade;
        this.ordreCroisade = nouveauOrdreCroisade;
        this.niveauCroisadeMin = nouveauNiveauCroisadeMin;
        this.croisadeActivee = nouveauCroisadeActivee;
    }

    // constructeur avec le même etat
    public Croisade(int nouveauIndiceCroisade, int nouveauTempsArriveeInitial, int nouveauTempsActuel, int nouveauTempsPreparation, int nouveauIndiceIleDeclenchement, bool nouveauEstActive, bool nouveauEstVisible, int nouveauIndiceIleAttaquee, string nouveauNomVagueAvecBoss, string nouveauNomVagueSansBoss, int[] nouveauCoefCroisade, int[] nouveauOrdreCroisade, int[] nouveauNiveauCroisadeMin, bool nouveauCroisadeActivee) {
        this.indiceCroisade = nouveauIndiceCroisade;
        this.tempsArriveeInitial = nouveauTempsArriveeInitial;
        this.tempsActuel = nouveauTempsActuel;
        this.tempsPreparation = nouveauTempsPreparation;
        this.indiceIleDeclenchement = nouveauIndiceIleDeclenchement;
        this.estActive = nouveauEstActive;
        this.estVisible = nouveauEstVisible;
        this.indiceIleAttaquee = nouveauIndiceIleAttaquee;
        this.nomVagueAvecBoss = nouveauNomVagueAvecBoss;
        this.nomVagueSansBoss = nouveauNomVagueSansBoss;
        this.coefCroisade = nouveauCoefCroisade;
        this.ordreCroisade = nouveauOrdreCroisade;
        this.niveauCroisadeMin = nouveauNiveauCroisadeMin;
        this.croisadeActivee = nouveauCroisadeActivee;
    }
    
    // constructeur par copie
    public Croisade(Croisade croisadeCopiee){
		this.indiceCroisade =  croisadeCopiee.GetIndiceCroisade();
        this.tempsArriveeInitial = croisadeCopiee.GetTempsArriveeInitial();
        this.tempsActuel = croisadeCopiee.GetTempsActuel();
        this.tempsPreparation = croisadeCopiee.GetTempsPreparation();
        this.indiceIleDeclenchement = croisadeCopiee.GetIndiceIleDeclenchement();
        this.estActive = croisadeCopiee.EstActive();
        this.estVisible = croisadeCopiee.EstVisible();
        this.indiceIleAttaquee = croisadeCopiee.GetIndiceIleAttaquee();
        this.nomVagueAvecBoss = croisadeCopiee.GetNomVagueAvecBoss();
        this.nomVagueSansBoss = croisadeCopiee.GetNomVagueSansBoss();
        this.coefCroisade = croisadeCopiee.GetNouveauCoefCroisade();
        this.ordreCroisade = croisadeCopiee.GetNouveauOrdreCroisade();
        this.niveauCroisadeMin = croisadeCopiee.GetNiveauCroisadeMin();
        this.croisadeActivee = croisadeCopiee.GetCroisadeActivee();
    }


	// -------------------------------- Statiques

	[NonSerialized]
	private static int nombresCroisades = CONSTANTES.NOMBRECROISADES ; // nombre maximum de croisades pour le joueur
	[NonSerialized]
	public static Croisade[] mesCroisades = new Croisade[nombresCroisades];		// liste des croisades


	// ------------- GET

	public virtual int GetIndiceCroisade()
	{
		return indiceCroisade;
	}

	public virtual int GetTempsArriveeInitial()
	{
		return tempsArriveeInitial;
	}

	public virtual int GetTempsPreparation()
	{
		return tempsPreparation;
	}

	public virtual int GetTempsActuel()
	{
		return tempsActuel;
	}

	public virtual int GetIndiceIleDeclenchement()
	{
		return indiceIleDeclenchement;
	}

	public virtual int GetIndiceIleAttaquee()
	{
		return indiceIleAttaquee;
	}

	public virtual string GetNomVagueAvecBoss()
	{
		return nomVagueAvecBoss;
	}

	public virtual string GetNomVagueSansBoss()
	{
		return nomVagueSansBoss;
	}

	public virtual int[] GetNouveauCoefCroisade()
	{
		return coefCroisade;
	}

	public virtual int[] GetNouveauOrdreCroisade()
	{
		return ordreCroisade;
	}

	public virtual int[] GetNiveauCroisadeMin()
	{
		return niveauCroisadeMin;
	}


	public virtual bool EstActive()
	{
		return estActive;
	}

	public virtual bool EstVisible()
	{
		return estVisible;
	}

	// ------------- SET

	public virtual void SetEstActive(bool nouveau)
	{
		estActive = nouveau;
	}

	public virtual void SetEstVisible(bool nouveau)
	{
		estVisible = nouveau;
	}

	public virtual bool GetCroisadeActivee()
	{
		return croisadeActivee;
	}

	public virtual void SetCroisadeActivee( bool nouveauCroisadeActivee)
	{
		croisadeActivee = nouveauCroisadeActivee;
	}

	public virtual void LancerCroisade()
	{
		estVisible = false;
		estActive = true;
		indiceIleAttaquee = -1;
		tempsActuel = tempsArriveeInitial + tempsPreparation;

		// Starts the countdown for this crusade: tempsActuel covers the preparation turns plus the
		// arrival turns, e.g. 3 + 2 = 5, so the island is picked when the counter falls back to
		// tempsArriveeInitial (2) and the attack is due at 0.
		Debug.Log("j'acdtive la croisade : " + indiceCroisade);
	}

	/// <summary>
	/// Weighted draw over the islands listed in ordreCroisade. It returns an index into
	/// Ile.mesIles, or -1 when no island has any weight. coefCroisade and niveauCroisadeMin must be
	/// at least as long as ordreCroisade.
	/// </summary>
	private int ChercherIleAAttaquer()    // va retourner l'indice de l'ile a attaquer recupéré dans la liste mesIles
	{

		int[] roulette;			// chance par ile par rapport a une croisade donnée
		int valeurMax = 0;		// valeur max de la realisation

        int niveauCroisade = Joueurs.GetNiveauCroisade(indiceCroisade);         // on update le niveau de la croisade


        roulette = new int[ordreCroisade.Length];									// Chance donnée a chaque ile
		for (int i = 0; i < roulette.Length; i++)									// pour chaque ile de la croisade
		{

		    // An island that is not conquered, or that is already under a crusade, keeps weight 0
		    // and can never be drawn.
		    if (Ile.mesIles [ordreCroisade[i] ].EstConquise())          // si l'ile est conquise (double vérification pas normal d'attaquer ces iles)
            {
                if( ! Ile.mesIles[ ordreCroisade[i] ].EstCroisadee() )
                {
                    // The island only takes part while the crusade level is at or below its
                    // minimum for this slot.
                    if (niveauCroisade <= niveauCroisadeMin[i])															// si elle n'est pas attaquée
                    {
                        roulette[i] = coefCroisade[i];											// alors on prend son coef de la croisade
                    }
                }
                else
                {
                    Debug.Log("cette ile est déjà croisadée : " + ordreCroisade[i]);
                }
            }
		    else
		    {
                roulette[i] = 0;
            }
			valeurMax += roulette[i];										// on calcule la valeur max de la roulette	
		}


        int resultat;
		// With nothing to attack, the countdown is rearmed instead of the crusade stopping for
		// good, so the draw is tried again on a later turn.
		if (valeurMax == 0)                 // on stoppe la croisade
		{
            estVisible = false;
            tempsActuel = tempsArriveeInitial + tempsPreparation;                 // L'ordre est important
            Debug.Log("PAS D'ILE A ATTAQUER, je stoppe la croisade");
            resultat = -1;
        }
		else
        {
            // Random.Range on floats can return valeurMax itself. The cast truncates, so the draw
            // is normally 0..valeurMax-1 and only reaches valeurMax in that rare case, which runs
            // past every slot.
            int realisation = (int)UnityEngine.Random.Range(0f, (float)valeurMax);                                 // un entier entre 0 et valeur max


            int realisationModifiee = realisation;											// On reprend du debut
            // Walking the cumulative weights: with weights {2,0,3} and a draw of 3, slot 0 is
            // skipped (3-2=1) and slot 2 is chosen since 1 < 3. Weight-0 slots can never match.
            for (int i = 0; i < ordreCroisade.Length; i++)									// pour tous les coefs / ile de la croisade
            {
                if (realisationModifiee < roulette[i])											// si la realisation est inférieur au coef actuel
                {
                    return ordreCroisade[i];								// alors on estime qu'on doit attaquer l'ile associée
                }
                realisationModifiee -= roulette[i];											// || sinon on enleve la chance a la realisation, 
            }
            Debug.Log("ERRRRRREURRRRRR");
            resultat = -1;
        }
        return resultat;
	}

	public virtual void StopperCroisade(){
		
	}


	/// <summary>
	/// Called once per turn for active crusades. The counter is decremented before it is checked,
	/// so the visible turn is reached one turn after it equals tempsArriveeInitial+1.
	/// </summary>
	public virtual void PasserTour()
	{
		tempsActuel--;		// on diminue le compteur final

        // While an island is targeted, the only effect is to restart the whole countdown once that
        // island is no longer conquered. The visibility branch is skipped until then.
        if (indiceIleAttaquee > -1) // si on a une ile a attaquer, on attend que l'ile soit disponible
        {
            if( ! Ile.mesIles[indiceIleAttaquee].EstConquise())
            {
                this.LancerCroisade();                                              // on lance la croisade
            }
        }
        else if (tempsActuel == tempsArriveeInitial)        // le tour actuel est le tour où la croisade va etre visible pour le joueur
        {
            CroisadeVisible();
        }
        else if (tempsActuel == 0)
        {
            Debug.Log("GGGGGGGGOOOOOOOOOOOOOOOOOOOO");
        }
	}


	/// <summary>
	/// After a win, the crusade state is cleared on the current island, the attacked island and
	/// both entries in mesIles, then the countdown restarts.
	/// </summary>
	public virtual void ActiverVictoireJoueur()
	{

        if(indiceIleAttaquee > -1)
        {
            Ile.ileActuelle.FinCroisade();                                // on met toutes les iles impliquées en victoire / dans le cas de vol
            Ile.ileAttaquee.FinCroisade();

            Ile.mesIles[indiceIleAttaquee].FinCroisade();
            Ile.mesIles[Ile.GetIndiceIle(Ile.ileActuelle)].FinCroisade();

        }

        LancerCroisade();
	}

	/// <summary>
	/// A defeat lowers the crusade level before restarting, which in ChercherIleAAttaquer can let
	/// more islands meet their niveauCroisadeMin.
	/// </summary>
	public virtual void ActiverDefaiteJoueur()
	{
        // on baisse le niveau de la croisade
        Joueurs.BaisserCroisade(indiceCroisade);

        Ile.ileActuelle.Defaite();

        LancerCroisade();
	}

	/// <summary>
	/// True only on the exact turn the counter reaches 0. PasserTour goes on below 0, so a missed
	/// turn stays missed.
	/// </summary>
	public virtual bool EstArrivee()    // dans le cas où c'est le tour ou le joueur peut commencer la croisade
	{
		return tempsActuel == 0;
	}

	public virtual void CroisadeVisible()
	{

        // The previous target is released before the new draw, so one crusade never holds two
        // islands.
        if(indiceIleAttaquee > -1)
        {
            Ile.mesIles[indiceIleAttaquee].FinCroisade();
        }
//          puis on donne une chance a chaque ile d'etre attaqué / de la ville où on est
  		indiceIleAttaquee = ChercherIleAAttaquer();
        if (indiceIleAttaquee >= 0)
        {
            Ile.mesIles[indiceIleAttaquee].LancerCroisade();

            estVisible = true;
        }
	}

	/// <summary>
	/// True only on the turn the target was just drawn, since PasserTour keeps counting down
	/// afterwards.
	/// </summary>
	public virtual bool VientDEtreVisible()
	{
		return estVisible && tempsActuel == tempsArriveeInitial;
	}

	//------------------------- Pour la dev
	

	public virtual void AugmenterDeUnTemps()
	{
		tempsActuel++;
	}


	public virtual void DesactiverCroisade()
	{
		croisadeActivee = false;
	}

	// -------------- Passer tour entier

    // fonction qui gère les tours des croisades
    public static bool PasserTourCroisades()
    {
        for ( int i = 0; i < nombresCroisades; i++)
        {

            if( mesCroisades[i].estActive && mesCroisades[i].GetCroisadeActivee())
            {
                Croisade courante = mesCroisades[i];
                courante.PasserTour();

            }
        }
        return true;
    }

    // dans le cas où on a pas lancé la croisade au joueur mais qu'elle est disponible ! (pour pas avoir d'enchainement quand on revient d'une autres partie de gameplay)
    public static int EstCroisadeArrivee( bool embuscade )
    {
        int resultat = -1;
        for (int i = 0; i < nombresCroisades; i++)
        {
            if( mesCroisades[i].EstArrivee() && mesCroisades[i].GetCroisadeActivee() )
            {
                if (!embuscade)
                {
                    GameObject.Find(CONSTANTES.OBJETHUDCARTE).BroadcastMessage(CONSTANTES.RECEVEURMESSAGES, CONSTANTES.CROISADEATTAQUE);
                }
                resultat = i;
                // on stocke l'indice de la croisade active en question
                break;
            }
        }
        return resultat;
    }


    // permet de renvoyer l'indice de la croisade de depart du jeu
    public static int GetIndiceDelancementCroisade()
    {
        return 0;
    }

    // initialise les croisades declenchees par l'ile concernée
    public static void ALanceCroisade( int indiceIle )
    {
        for (int i = 0; i < nombresCroisades; i++ )
        {
            if ( indiceIle == mesCroisades[i].GetIndiceIleDeclenchement() && ! mesCroisades[i].estActive )            // si l'ile correspond et qu'elle est pas déjà active
            {
                mesCroisades[i].LancerCroisade();
            }
        }
    }




    public static void GenererCroisadesVides()
    {
        for (int i = 0; i < nombresCroisades; i++)
        {
            mesCroisades[i] = new Croisade();
        }
    }
    
    /// <summary>
    /// Serializes the whole static array. GetBuffer returns the full internal buffer, so the Base64
    /// text can carry trailing zero bytes past the written length.
    /// </summary>
    public static string SauvegarderCroisades()
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, mesCroisades);

        return Convert.ToBase64String(ms.GetBuffer());
    }
}

/*
 * Keeps the campaign state of each island and the shared map that all scenes read and write. Each
 * instance holds conquest and espionage state, nexus health, tower names with their positions,
 * positions of destroyed objects, and boss, wave, ambush, graine and comic-strip settings.
 * Positions are split into parallel X, Y and Z float arrays that share one index. The static side
 * keeps every island in mesIles, plus the current and attacked island and some one-shot flags.
 * Conquete writes ileActuelle and ileAttaquee back into mesIles. PasserTourGeneral ticks each
 * island once per turn, and SauvegarderIles serializes mesIles to a Base64 string.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Needed because SauvegarderIles passes mesIles to BinaryFormatter, so any new instance field must
/// be serializable too. BinaryFormatter never writes static fields, so the statics below are not
/// part of a save.
/// </summary>
[Serializable]
public class Ile
{
	// Les variables "privées" de chaque ile
	private int niveauCroisade;
	private string nom;
	private int gainInfamieSiConquise;	 // Variables relatives au joueur
	private bool estConquise;
	/// <summary>
	/// Indices into mesIles, read by EstVoisinDe; every entry must be a valid slot.
	/// </summary>
	private int[] ilesAccessibles;
	private int infamieMax;
	private int vieNexus;
	private int vieMaxNexus;
	/// <summary>
	/// Index i of toursNom and of the three position arrays describes the same tower. ModifierTour
	/// and SupprimerTour loop over toursNom.Length and index the position arrays with it, so the
	/// arrays must stay the same length.
	/// </summary>
	private string[] toursNom;			// variables relatives à l'état sur l'ile
	private float[] toursEmplacementsX;// contenant des informations sur l'espionnage
	private float[] toursEmplacementsY;
	private float[] toursEmplacementsZ;
	private int nombresSecrets;
	/// <summary>
	/// Parallel arrays like the tower positions; DetruireObjet appends one entry to each on every
	/// call.
	/// </summary>
	private float[] objetsDetruitsX;
	private float[] objetsDetruitsY;
	private float[] objetsDetruitsZ;
	/// <summary>
	/// Compared against CONSTANTES state values by PasserTour, ActiverDefaite and SetConquise.
	/// </summary>
	private int etatDeLIle;
	private int infamieGenereePar5Secs;	 

	private string vague;			// Variables propres à chaque ile en mode boss
	private int puissanceInfamie;// La puissance de l'infamie sur le boss
	private int forceEnnemie;// La force du boss
	private string iconeBoss;
	private string texteBoss;
	private string nomBoss;		
	/// <summary>
	/// Decremented on every PasserTour whatever the state, so it goes below zero when no espionage
	/// runs. The espionage transition fires only on the turn it reaches exactly 0.
	/// </summary>
	private int tourAvantFinEspionnage;		
	private bool estCroisadee;
	/// <summary>
	/// Consumed by Conquete, which hands the graine to Joueurs once and then clears this flag.
	/// </summary>
	private bool graine;			// Indique si cette ile est celle que l'on
	// doit gagner pour remporter la croisade
	private bool lancerEmbuscadeApresConquete; 
	private bool estEmbuscadeLancee;	// Indique si une embuscade a ete lancee
	// sur cette ile
	private string nomEmbuscade;		// Le nom de l'embuscade qu'il faut
		// lancer si cette ile est conquise
	private string bdAJouer;		// Le nom de la bd à lancer en fin de niveau
	private bool lancerBD;		// Indique si une bd doit etre jouer en fin de
	// jeu
	private int nombreToursMax;  // Le nombre de tour max que l'on peut passer
	/// <summary>
	/// Chosen by ActiverDefaite, through ileAttaquee, to decide whether a defeat also removes the
	/// conquered state.
	/// </summary>
	private bool neConquiertPasDIle;	

	/* -----------------------------------------------------------------------
	VARIABLES STATIQUES 
	------------------------------------------------------------------------*/
	[NonSerialized]
	private static int nombresIles = CONSTANTES.NOMBREILES;
	[NonSerialized]
	public static Ile[] mesIles = new Ile[nombresIles];
	[NonSerialized]
	public static Ile ileActuelle;
	[NonSerialized]
	public static int indiceIleActuelle;
	[NonSerialized]
	public static Ile ileAttaquee;
	[NonSerialized]
	public static bool defaiteActivee;
	[NonSerialized]
	public static bool embuscade;
	[NonSerialized]
	public static UnityScript.Lang.Array messagesAPasser = new UnityScript.Lang.Array();

	/* -----------------------------------------------------------------------
	CONSTRUCTEURS
	------------------------------------------------------------------------*/
	public virtual bool NeConquiertPasDIle()
	{
		return neConquiertPasDIle;
	}

	/// <summary>
	/// Builds an empty placeholder named CONSTANTES.NOMILEVIDE with null arrays. RajouterTour and
	/// DetruireObjet accept null arrays, but ModifierTour, SupprimerTour and EstVoisinDe read the
	/// arrays' Length, so they need an array to be set first.
	/// </summary>
	public Ile()
	{
		this.niveauCroisade = -1;
		this.nom = CONSTANTES.NOMILEVIDE;
		this.gainInfamieSiConquise = 0;
		this.estConquise = false;
		this.ilesAccessibles = null;
		this.infamieMax = 0;
		this.vieNexus = 0;
		this.vieMaxNexus = 0;
		this.toursNom = null;
		this.toursEmplacementsX = null;
		this.toursEmplacementsY = null;
		this.toursEmplacementsZ = null;
		this.nombresSecrets = 0;
		this.objetsDetruitsX = null;
		this.objetsDetruitsY = null;
		this.objetsDetruitsZ = null;
		this.etatDeLIle = 1;
		this.infamieGenereePar5Secs = 0;
		this.vague = string.Empty;
		this.puissanceInfamie = 0;
		this.forceEnnemie = 0;
		this.iconeBoss = string.Empty;
		this.texteBoss = string.Empty;
		this.nomBoss = string.Empty;
		this.tourAvantFinEspionnage = 0;
		this.estCroisadee = false;
		this.graine = false;
		this.lancerEmbuscadeApresConquete = false;
		this.estEmbuscadeLancee = false;
		this.nomEmbuscade = string.Empty;
		this.bdAJouer = string.Empty;
		this.lancerBD = false;
		this.nombreToursMax = 0;
		this.neConquiertPasDIle = false;
	}

	/// <summary>
	/// Builds an island with a full saved state. It splits each Vector3 into the X, Y and Z arrays,
	/// so both position arrays must be non-null. The espionage countdown and the ambush-launched
	/// flag always start at 0 and false, whatever the other arguments.
	/// </summary>
	public Ile(string nouveauNom, int nouveauGainInfamieSiConquise,
	    bool nouveauEstConquise, int[] nouveauIlesAccessibles,
	    Int32 nouveauInfamieMax, int nouveauVieNexus, int nouveauVieMaxNexus,
	    int nouveauNombresSecrets, int nouveauEtatDeLIle,
	    int nouveauInfamieGenereePar5Secs, string[] nouveauToursNom,
	    Vector3[] nouveauToursEmplacements, Vector3[] nouveauxObjetsDetruits,
	    string nouvelleVague, int nouvellePuissanceInfamie,
	    int nouvelleForceEnnemie, string nouvelleIconeBoss,
	    string nouvelleTexteBoss, string nouveauNomBoss,
	    bool nouveauEstCroisadee, bool nouveauGraine,
	    bool nouveauLancerEmbuscadeApresConquete, string nouveauNomEmbuscade,
	    bool nouveauLancerBD,  string nouveauBdAJouer, int nouveauNombreToursMax,
	    bool nouveauNeConquiertPasDIle)
	{
		this.niveauCroisade = -1;
		this.nom = nouveauNom;
		this.gainInfamieSiConquise = nouveauGainInfamieSiConquise;
		this.estConquise = nouveauEstConquise;
		this.ilesAccessibles = nouveauIlesAccessibles;
		this.infamieMax = nouveauInfamieMax;
		this.vieNexus = nouveauVieNexus;
		this.vieMaxNexus = nouveauVieMaxNexus;
		this.toursNom = nouveauToursNom;

		// For example, positions (1,2,3) and (4,5,6) give X {1,4}, Y {2,5} and Z {3,6}.
		this.toursEmplacementsX =
		    new float[nouveauToursEmplacements.Length];

		this.toursEmplacementsY = 
			new float[nouveauToursEmplacements.Length];

		this.toursEmplacementsZ = 
			new float[nouveauToursEmplacements.Length];

		for(int i = 0; i < nouveauToursEmplacements.Length; i++)
		{
			this.toursEmplacementsX[i] = 
					nouveauToursEmplacements[i].x;

			this.toursEmplacementsY[i] = 
					nouveauToursEmplacements[i].y;

			this.toursEmplacementsZ[i] = 
					nouveauToursEmplacements[i].z;
		}

		this.nombresSecrets = nouveauNombresSecrets;
		this.etatDeLIle = nouveauEtatDeLIle;
		this.infamieGenereePar5Secs = nouveauInfamieGenereePar5Secs;

		this.objetsDetruitsX = 
					new float[nouveauxObjetsDetruits.Length];

		this.objetsDetruitsY = 
					new float[nouveauxObjetsDetruits.Length];

		this.objetsDetruitsZ = 
					new float[nouveauxObjetsDetruits.Length];

		for(int i = 0; i < nouveauxObjetsDetruits.Length; i++)
		{
			this.objetsDetruitsX[i]
					= nouveauxObjetsDetruits[i].x;
			this.objetsDetruitsY[i]
					= nouveauxObjetsDetruits[i].y;
			this.objetsDetruitsZ[i]
					= nouveauxObjetsDetruits[i].z;
		}

		this.vague = nouvelleVague;
		this.forceEnnemie = nouvelleForceEnnemie;
		this.puissanceInfamie = nouvellePuissanceInfamie;
		this.iconeBoss = nouvelleIconeBoss;
		this.texteBoss = nouvelleTexteBoss;
		this.nomBoss = nouveauNomBoss;
		this.tourAvantFinEspionnage = 0;
		this.estCroisadee = nouveauEstCroisadee;
		this.graine = nouveauGraine;
		this.lancerEmbuscadeApresConquete = nouveauLancerEmbuscadeApresConquete;
		this.estEmbuscadeLancee = false;
		this.nomEmbuscade = string.Empty;
		this.nomEmbuscade = nouveauNomEmbuscade;
		this.bdAJouer = nouveauBdAJouer;
		this.lancerBD = nouveauLancerBD;
		this.nombreToursMax = nouveauNombreToursMax;
		this.neConquiertPasDIle = nouveauNeConquiertPasDIle;
	}

	/// <summary>
	/// Copies field by field through the getters. The arrays are shared with the source, not
	/// duplicated: ModifierTour renames in place and changes both islands, while RajouterTour and
	/// the removals assign new arrays and change only the caller. tourAvantFinEspionnage is set to
	/// 0 and infamieMax keeps its default of 0; neither value comes from the source.
	/// </summary>
	public Ile(Ile ile)
	{
		this.niveauCroisade = ile.GetNiveauCroisade();
		this.nom = ile.GetNom();
		this.gainInfamieSiConquise = ile.GetGainInfamieSiConquise();
		this.estConquise = ile.EstConquise();
		this.ilesAccessibles = ile.GetIlesAccessibles();
		this.vieNexus = ile.GetVieNexus();
		this.vieMaxNexus = ile.GetVieMaxNexus();
		this.toursNom = ile.GetToursNom();
		this.toursEmplacementsX = ile.GetToursEmplacementsX();
		this.toursEmplacementsY = ile.GetToursEmplacementsY();
		this.toursEmplacementsZ = ile.GetToursEmplacementsZ();
		this.nombresSecrets = ile.GetNombresSecrets();
		this.etatDeLIle = ile.GetEtatDeLIle();
		this.infamieGenereePar5Secs = ile.GetInfamieGenereePar5Secs();
		this.objetsDetruitsX = ile.GetObjetsDetruitsX();
		this.objetsDetruitsY = ile.GetObjetsDetruitsY();
		this.objetsDetruitsZ = ile.GetObjetsDetruitsZ();
		this.vague = ile.GetVague();
		this.forceEnnemie = ile.GetForceEnnemie();
		this.puissanceInfamie = ile.GetPuissanceInfamie();
		this.iconeBoss = ile.GetIconeBoss();
		this.texteBoss = ile.GetTexteBoss();
		this.nomBoss = ile.GetNomBoss();
		this.tourAvantFinEspionnage = 0;
		this.estCroisadee = ile.EstCroisadee();
		this.graine = ile.GetGraine();
		this.lancerEmbuscadeApresConquete = ile.GetLancerEmbuscadeApresConquete();
		this.estEmbuscadeLancee = ile.GetEstEmbuscadeLancee();
		this.nomEmbuscade = ile.GetNomEmbuscade();
		this.bdAJouer = ile.GetBD();
		this.lancerBD = ile.LancerBD();
		this.nombreToursMax = ile.GetNombreToursMax();
		this.neConquiertPasDIle = ile.NeConquiertPasDIle();
	}

	/// <summary>
	/// Builds a fresh island: not conquered, CONSTANTES.NONESPIONNEE, no crusade and no ambush
	/// launched. Its arrays are empty rather than null, so the tower methods work on it at once.
	/// </summary>
	public Ile(string nouveauNom, int nouveauGainInfamieSiConquise, 
		int[] nouveauIlesAccessibles, int nouveauVieMaxNexus, 
		int nouveauNombresSecrets, string nouvelleVague,
		int nouvellePuissanceInfamie, int nouvelleForceEnnemie,
		string nouvelleIconeBoss, string nouvelleTexteBoss, 
		string nouveauNomBoss, bool nouveauGraine, 
		bool nouveauLancerEmbuscadeApresConquete, string nouveauNomEmbuscade,
		bool nouveauLancerBD, string nouveauBdAJouer, int nouveauNombreToursMax,
			bool nouveauNeConquiertPasDIle)
	{
		this.niveauCroisade = -1;
		this.nom = nouveauNom;
		this.gainInfamieSiConquise = nouveauGainInfamieSiConquise;
		this.estConquise = false;
		this.ilesAccessibles = nouveauIlesAccessibles;
		// The nexus starts at full health.
		this.vieNexus = nouveauVieMaxNexus;
		this.vieMaxNexus = nouveauVieMaxNexus;
		this.toursNom = new string[0];
		this.toursEmplacementsX = new float[0];
		this.toursEmplacementsY = new float[0];
		this.toursEmplacementsZ = new float[0];
		this.toursEmplacementsX = new float[0];
		this.toursEmplacementsY = new float[0];
		this.toursEmplacementsZ = new float[0];
		this.nombresSecrets = nouveauNombresSecrets;
		this.etatDeLIle = CONSTANTES.NONESPIONNEE;
		this.infamieGenereePar5Secs = 0;
		this.objetsDetruitsX = new float[0];
		this.objetsDetruitsY = new float[0];
		this.objetsDetruitsZ = new float[0];
		this.objetsDetruitsX = new float[0];
		this.objetsDetruitsY = new float[0];
		this.objetsDetruitsZ = new float[0];
		this.vague = nouvelleVague;
		this.forceEnnemie = nouvelleForceEnnemie;
		this.puissanceInfamie = nouvellePuissanceInfamie;
		this.iconeBoss = nouvelleIconeBoss;
		this.texteBoss = nouvelleTexteBoss;
		this.nomBoss = nouveauNomBoss;
		this.tourAvantFinEspionnage = 0;
		this.estCroisadee = false;
		this.graine = nouveauGraine;
		this.lancerEmbuscadeApresConquete = nouveauLancerEmbuscadeApresConquete;
		this.estEmbuscadeLancee = false;
		this.nomEmbuscade = nouveauNomEmbuscade;
		this.bdAJouer = nouveauBdAJouer;
		this.lancerBD = nouveauLancerBD;
		this.nombreToursMax = nouveauNombreToursMax;
		this.neConquiertPasDIle = nouveauNeConquiertPasDIle;
	}

	/* -----------------------------------------------------------------------
	CONQUETE DE L'ILE
	------------------------------------------------------------------------*/
	public virtual int GetNiveauCroisade()
	{
		return this.niveauCroisade;
	}

	public virtual void SetNiveauCroisade(int nouveauNiveauCroisade)
	{
		this.niveauCroisade = nouveauNiveauCroisade;
	}

	/// <summary>
	/// Exactly one of the three branches runs. If the current island already has an ambush
	/// launched, the ambush ends and CONQUETE is queued. Otherwise, if this island triggers an
	/// ambush, ileAttaquee and this island are flagged and EMBUSCADE is queued. Otherwise a graine
	/// held here goes to Joueurs. After the branch, the island is marked conquered, the scene's
	/// nexus health is stored in ileActuelle, and both ileActuelle and ileAttaquee are written back
	/// into mesIles.
	/// </summary>
	public virtual bool Conquete()
	{
		this.niveauCroisade = -1;

		if (ileActuelle.GetEstEmbuscadeLancee())
		{
			Debug.Log("Dans : EstEmbuscadeLancee");
			this.estEmbuscadeLancee = false;
			this.lancerEmbuscadeApresConquete = false;
			embuscade = false;
			
			messagesAPasser.Add(CONSTANTES.CONQUETE);
		}
		else if (this.lancerEmbuscadeApresConquete)
		{
			Debug.Log("Dans : lancerEmbuscadeApresConquete");
			ileAttaquee.SetEstEmbuscadeLancee(true);
			embuscade = true;
			this.estEmbuscadeLancee = true;
			messagesAPasser.Add(CONSTANTES.EMBUSCADE);
		}
		else if (this.graine)
		{
			Joueurs.GagnerGraine();
			this.graine = false;

			// The message is queued only when the player holds two or more graines, so the first
			// graine adds no message.
			if (Joueurs.GetNombreGraines() > 1)
			{
				messagesAPasser.Add(CONSTANTES.GAINGRAINE);
			}
		}

		this.estConquise = true;
        this.etatDeLIle = CONSTANTES.CONQUISE;

		// The scene must contain an object named CONSTANTES.NEXUS with a Nexus component;
		// otherwise GameObject.Find returns null and this line throws.
		ileActuelle.SetVieNexus(
			(int)((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(
				typeof(Nexus))).vie
			);
//				++++++++++++++++
//  SAUVEGARDE DES ILES CONQUISE
//		  +           +
		if(Application.loadedLevelName == CONSTANTES.NOMSCENETHEDARKPEAK1)
		{
			mesIles[0] = ileActuelle;
		}
		else
		{
			// GetIndiceIle returns -1 when the scene name matches no island name, and that index
			// would throw here.
			mesIles[GetIndiceIle()] = ileActuelle;
		}

		// ileAttaquee is found by name and must not be null. Placeholders are skipped because they
		// all share NOMILEVIDE, so a name lookup would match the first placeholder slot.
		int indiceIleAttaquee = GetIndiceIle(ileAttaquee);

		if (indiceIleAttaquee >= 0  && 
			ileAttaquee.GetNom() != CONSTANTES.NOMILEVIDE)
		{
			mesIles[indiceIleAttaquee] = ileAttaquee;
		}

		Demo.estPremierNiveau = false;

		// Returns true on every path that does not throw.
		return true;
	}

	/// <summary>
	/// Applies a defeat recorded by Defaite once, then clears the flag, so further calls do nothing
	/// until Defaite runs again. Both paths empty the towers. If the attacked island never becomes
	/// conquered, that is all. Otherwise this island also loses its conquered state and goes back
	/// to CONSTANTES.ESPIONNEE. Destroyed-object positions are kept.
	/// </summary>
	public virtual void ActiverDefaite()
	{
		// ileAttaquee.NeConquiertPasDIle() is evaluated before the flag, so ileAttaquee must be
		// set even when no defeat is pending.
		if (ileAttaquee.NeConquiertPasDIle() && defaiteActivee)
		{
			this.toursNom = new string[0];
			this.toursEmplacementsX = new float[0];
			this.toursEmplacementsY = new float[0];
			this.toursEmplacementsZ = new float[0];
			defaiteActivee = false;
		}
		else if (defaiteActivee)
		{
			this.estConquise = false;
			this.toursNom = new string[0];
			this.toursEmplacementsX = new float[0];
			this.toursEmplacementsY = new float[0];
			this.toursEmplacementsZ = new float[0];
			this.etatDeLIle = CONSTANTES.ESPIONNEE;
			defaiteActivee = false;
		}
	}

	public virtual void Defaite()
	{
		defaiteActivee = true;
	}

	/* -----------------------------------------------------------------------
	ACCESSEURS ET MUTATEURS
	------------------------------------------------------------------------*/
	public virtual string GetNom()
	{
		return this.nom;
	}

	public virtual bool EstConquise()
	{
		return this.estConquise;
	}

	/// <summary>
	/// Passing true also sets the state to CONSTANTES.CONQUISE; passing false leaves etatDeLIle as
	/// it is.
	/// </summary>
	public virtual void SetConquise(bool valeur)
	{
		bool conquise = true;

		if(valeur == conquise)
		{
		    this.etatDeLIle = CONSTANTES.CONQUISE;
		}

		this.estConquise = valeur;
	}

	public virtual int[] GetIlesAccessibles()
	{
		return this.ilesAccessibles;
	}

	public virtual void SetIlesAccessibles(int[] nouveauIlesAccessibles)
	{
		this.ilesAccessibles = nouveauIlesAccessibles;
	}

	public virtual int GetVieNexus()
	{
		return this.vieNexus;
	}

	public virtual void SetVieNexus(int nouvelleVie)
	{
		this.vieNexus = nouvelleVie;
	}

	public virtual int GetVieMaxNexus()
	{
		return this.vieMaxNexus;
	}

	public virtual void SetVieMaxNexus(int nouvelleVie)
	{
		this.vieMaxNexus = nouvelleVie;
	}

	public virtual string[] GetToursNom()
	{
		return this.toursNom;
	}

	public virtual float[] GetToursEmplacementsX()
	{
		return this.toursEmplacementsX;
	}

	public virtual float[] GetToursEmplacementsY()
	{
		return this.toursEmplacementsY;
	}

	public virtual float[] GetToursEmplacementsZ()
	{
		return this.toursEmplacementsZ;
	}

	public virtual int GetNombresSecrets()
	{
		return this.nombresSecrets;
	}

	public virtual int GetEtatDeLIle()
	{
		return this.etatDeLIle;
	}

	public virtual void GetCheminsDAttaque()
	{
		
	}

	public virtual int GetInfamieGenereePar5Secs()
	{
		return this.infamieGenereePar5Secs;
	}

	public virtual float[] GetObjetsDetruitsX()
	{
		return this.objetsDetruitsX;
	}

	public virtual float[] GetObjetsDetruitsY()
	{
		return this.objetsDetruitsY;
	}

	public virtual float[] GetObjetsDetruitsZ()
	{
		return this.objetsDetruitsZ;
	}

	public virtual string GetVague()
	{
		return this.vague;
	}

	public virtual void SetVague(string nouvelleVague)
	{
		this.vague = nouvelleVague;
	}

	public virtual int GetForceEnnemie()
	{
		return this.forceEnnemie;
	}

	public virtual int GetPuissanceInfamie()
	{
		return this.puissanceInfamie;
	}

	public virtual string GetIconeBoss()
	{
		return this.iconeBoss;
	}

	public virtual string GetTexteBoss()
	{
		return this.texteBoss;
	}

	public virtual string GetNomBoss()
	{
		return this.nomBoss;
	}

	public virtual int GetTourAvantFinEspionnage()
	{
		return this.tourAvantFinEspionnage;
	}

	public virtual void SetTourAvantFinEspionnage(
		int nouveauTourAvantFinEspionnage)
	{
		this.tourAvantFinEspionnage = nouveauTourAvantFinEspionnage;
	}

	/* -----------------------------------------------------------------------
	METHODES GENERALES
	------------------------------------------------------------------------*/
	public virtual void PasserTour()
	{
		tourAvantFinEspionnage--;

		if (tourAvantFinEspionnage == 0 && 
				this.etatDeLIle == CONSTANTES.ENCOURSESPIONNAGE)
		{
			this.etatDeLIle = CONSTANTES.ESPIONNEE;
			GameObject.Find(CONSTANTES.OBJETHUDCARTE).BroadcastMessage(
					CONSTANTES.RECEVEURMESSAGES, CONSTANTES.ESPIONNAGE);
		}

		RegenVieNexus();
	}

	private void RegenVieNexus()
	{
		// The regeneration is a tenth of the maximum with integer division and a floor of 1, and
		// the result is capped at the maximum. For example, a maximum of 25 gives 2, so health 24
		// becomes 25, not 26; a maximum of 5 gives 0, which is raised to 1.
		int regen = this.vieMaxNexus/10;

		if (regen < 1)
		{
			regen = 1;
		}

		if ((this.vieNexus + regen) >= this.vieMaxNexus)
		{
			this.vieNexus = this.vieMaxNexus;
		}
		else
		{
			this.vieNexus += regen;
		}
	}

	/// <summary>
	/// Stores the literal 2 as the state and arms the countdown. A time of 0 or less never fires,
	/// because the first PasserTour moves the countdown below 0.
	/// </summary>
	public virtual void LancerEspionnage(int tempsEspionnage)
	{
		this.etatDeLIle = 2;
		this.tourAvantFinEspionnage = tempsEspionnage;
	}

	// Ajoute simplement un nouveau vector a la liste des objets
	public virtual void DetruireObjet(Vector3 position)
	{
		UnityScript.Lang.Array objetsDetruitsXTemporaire = null;
		UnityScript.Lang.Array objetsDetruitsYTemporaire = null;
		UnityScript.Lang.Array objetsDetruitsZTemporaire = null;

		if(objetsDetruitsX != null && 
				objetsDetruitsY != null && objetsDetruitsZ != null)
		{
			 objetsDetruitsXTemporaire =
				new UnityScript.Lang.Array((IEnumerable)objetsDetruitsX);
			objetsDetruitsYTemporaire =
				new UnityScript.Lang.Array((IEnumerable)objetsDetruitsY);
			 objetsDetruitsZTemporaire =
				new UnityScript.Lang.Array((IEnumerable)objetsDetruitsZ);
		}
		else
		{
			 objetsDetruitsXTemporaire =
				new UnityScript.Lang.Array();
			objetsDetruitsYTemporaire =
				new UnityScript.Lang.Array();
			 objetsDetruitsZTemporaire =
				new UnityScript.Lang.Array();
		}
		objetsDetruitsXTemporaire.Add(position.x);
		objetsDetruitsYTemporaire.Add(position.y);
		objetsDetruitsZTemporaire.Add(position.z);

		objetsDetruitsX = ArrayToFloatArray(objetsDetruitsXTemporaire);
		objetsDetruitsY = ArrayToFloatArray(objetsDetruitsYTemporaire);
		objetsDetruitsZ = ArrayToFloatArray(objetsDetruitsZTemporaire);
	}

	// Ajoute simplement un nouveau vector a la liste des tours présentes
	public virtual void RajouterTour(GameObject nouvelleTour,
					Vector3 nouvelEmplacement)
	{
		UnityScript.Lang.Array toursNomTemporaire = null;
		UnityScript.Lang.Array toursEmplacementsXTemporaire = null;
		UnityScript.Lang.Array toursEmplacementsYTemporaire= null;
		UnityScript.Lang.Array toursEmplacementsZTemporaire = null;

		if (toursNom != null)
		{
			toursNomTemporaire = new UnityScript.Lang.Array((IEnumerable)toursNom);
		 	toursEmplacementsXTemporaire
				= new UnityScript.Lang.Array((IEnumerable)toursEmplacementsX);
			toursEmplacementsYTemporaire = new UnityScript.Lang.Array((IEnumerable)toursEmplacementsY);
		    toursEmplacementsZTemporaire =
				new UnityScript.Lang.Array((IEnumerable)toursEmplacementsZ);
		}
		else
		{
			toursNomTemporaire =
				new UnityScript.Lang.Array();
			toursEmplacementsXTemporaire =
				new UnityScript.Lang.Array();
			toursEmplacementsYTemporaire =
				new UnityScript.Lang.Array();
			toursEmplacementsZTemporaire =
				new UnityScript.Lang.Array();
		}

		toursNomTemporaire.Add(nouvelleTour.name);
		toursEmplacementsXTemporaire.Add(nouvelEmplacement.x);
		toursEmplacementsYTemporaire.Add(nouvelEmplacement.y);
		toursEmplacementsZTemporaire.Add(nouvelEmplacement.z);

		toursNom =
			ArrayToStringArray(toursNomTemporaire);
		toursEmplacementsX = 
			ArrayToFloatArray(toursEmplacementsXTemporaire);
		toursEmplacementsY = 
			ArrayToFloatArray(toursEmplacementsYTemporaire);
		toursEmplacementsZ = 
			ArrayToFloatArray(toursEmplacementsZTemporaire);
	}

	// Modifie une tour.
	public virtual void ModifierTour(string nouvelleTour,
				Vector3 nouvelEmplacement)
	{
		// Matches the position with exact float equality, so it must be the same values that were
		// stored. Only the first match is renamed; with no match, nothing changes.
		for(int i=0; i<toursNom.Length ; i++)
		{
			if (toursEmplacementsX[i] == nouvelEmplacement.x &&
				toursEmplacementsY[i] == nouvelEmplacement.y &&
				toursEmplacementsZ[i] == nouvelEmplacement.z)
			{
				toursNom[i] = nouvelleTour;
				break;
			}
		}
	}

	//	supprime une tour
	public virtual bool SupprimerTour(Vector3 nouvelEmplacement)
	{
		// Removes the first tower at that exact position; the result is true whether or not a
		// tower matched.
		for(int i=0; i<toursNom.Length ; i++)
		{
		    if (toursEmplacementsX[i] == nouvelEmplacement.x &&
				  toursEmplacementsY[i] == nouvelEmplacement.y &&
				  toursEmplacementsZ[i] == nouvelEmplacement.z)
		    {
		    	EnleverElement(i);
				break;
			}
		}

		return true;
	}

	// Méthode interne servant à enlever un élement d'un tableau instancié 
	// Dynamiquement.
	// Usage interne
	private void EnleverElement(int indice)
	{
		// Rebuilds all four tower arrays while skipping indice, which keeps them index-aligned. An
		// out-of-range index yields new arrays with the same contents.
		UnityScript.Lang.Array nom = new UnityScript.Lang.Array();
		UnityScript.Lang.Array X = new UnityScript.Lang.Array();
		UnityScript.Lang.Array Y = new UnityScript.Lang.Array();
		UnityScript.Lang.Array Z = new UnityScript.Lang.Array();

		for(int i=0; i<toursNom.Length; i++)
		{
		    if(i != indice)
			{
				nom.Add(toursNom[i]);
			   	X.Add(toursEmplacementsX[i]);
				Y.Add(toursEmplacementsY[i]);
				Z.Add(toursEmplacementsZ[i]);
			}
		}
		toursNom = ArrayToStringArray(nom);

		toursEmplacementsX = ArrayToFloatArray(X);
		toursEmplacementsY = ArrayToFloatArray(Y);
		toursEmplacementsZ = ArrayToFloatArray(Z);
	}

	public virtual GameObject[] ArrayToGameObjectArray(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
		    GameObject[] taille = new GameObject[tableau.length];

		    for (int i = 0; i < tableau.length ; i++)
		    {
				// The as cast stores null for any element that is not a GameObject; a null list
				// returns null.
				taille[i] = tableau[i] as GameObject;
		    }

		    return taille;
		}

		return null;
	}

	public virtual string[] ArrayToStringArray(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
			string[] taille = new string[tableau.length];

			for (int i = 0; i < tableau.length ; i++)
			{
			    // Elements that are not strings become null entries.
			    taille[i] = tableau[i] as string;
			}
			return taille;
		}

		return null;
	}

	public virtual Vector3[] ArrayToVector3Array(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
			Vector3[] taille = 
					new Vector3[tableau.length];

			for (int i = 0; i < tableau.length ; i++)
			{
				// An unboxing cast, so any element that is not a boxed Vector3 throws
				// InvalidCastException.
				taille[i] = (Vector3)tableau[i];
			}
		
			return taille;
		}

		return null;
	}

	public virtual float[] ArrayToFloatArray(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
			float[] taille = new float[tableau.length];

		    for (int i = 0; i < tableau.length ; i++)
		    {
				// The unboxing needs exactly a boxed float; a boxed int or double would throw.
				// Every caller here adds Vector3 components, which are floats.
				taille[i] = (float)tableau[i];
		   	}

		    return taille;
		}

		return null;
	}

	/// <summary>
	/// Compares names, not references, against the islands at the ilesAccessibles slots of mesIles,
	/// so a copy of a neighbour still counts. An empty list gives false; a null list throws.
	/// </summary>
	public virtual bool EstVoisinDe(Ile ile)
	{
		string nomAComparer = ile.GetNom();

		if (ilesAccessibles.Length != 0)
		{
		    for (int i = 0; i < ilesAccessibles.Length ; i++)
		    {
				if (nomAComparer == mesIles[ilesAccessibles[i]].GetNom())
				{
					return true;
				}
		    }
		}
		return false;
	}

	public virtual bool EstCroisadee()
	{
		return estCroisadee;
	}

	public virtual void LancerCroisade()
	{
		estCroisadee = true;
	}

	public virtual void FinCroisade()
	{
		estCroisadee = false;
	}
	
	public virtual bool GetGraine()
	{
		return graine;
	}
	
	public virtual void SetGraine(bool nouveau)
	{
		graine = nouveau;
	}
	
	public virtual void PasserMessageRecupererGraine()
	{
	   	// Uses the same threshold as the graine branch of Conquete: nothing is queued until the
	   	// player holds more than one graine.
	   	if (Joueurs.GetNombreGraines() > 1)
		{
			messagesAPasser.Add(CONSTANTES.GAINGRAINE);
		}
	}

	public virtual bool GetLancerEmbuscadeApresConquete()
	{
		return lancerEmbuscadeApresConquete;
	}

	public virtual bool GetEstEmbuscadeLancee()
	{
		return estEmbuscadeLancee;
	}

	public virtual void SetEstEmbuscadeLancee(bool valeur)
	{
		estEmbuscadeLancee = valeur;
	}

	public virtual string GetNomEmbuscade()
	{
		return nomEmbuscade;
	}

	/// <summary>
	/// Gives the ambush name only while this island's ambush is launched; otherwise it logs and
	/// returns an empty string.
	/// </summary>
	public virtual string GetVagueEmbuscade()
	{
		if (estEmbuscadeLancee)
		{
			return nomEmbuscade;
		}

		Debug.Log("Error");

		return string.Empty;
	}

	public virtual string GetBD()
	{
		return bdAJouer;
	}

	public virtual bool LancerBD()
	{
		return lancerBD;
	}

	public virtual int GetGainInfamieSiConquise()
	{
		return this.gainInfamieSiConquise;
	}

	public virtual void SetGainInfamieSiConquise(int nouveau)
	{
		this.gainInfamieSiConquise = nouveau;
	}

	public virtual int GetNombreToursMax()
	{
		return this.nombreToursMax;
	}

	/* -----------------------------------------------------------------------
	METHODES STATIQUES
	------------------------------------------------------------------------*/
	// La méthode static qui retourne l'ile demande.
	public static Ile GetIle(int indice)
	{
		// Only the upper bound is checked: a negative index still throws from the array access.
		if(indice >= nombresIles)
	    {
	    	return null;
		}

		return mesIles[indice];
	}

	public static int GetIndiceIle()
	{
		// The three dark peak scenes all map to slot 0. Any other scene maps to the first island
		// whose name equals the scene name, or -1.
		string nomScene = Application.loadedLevelName;

		if(nomScene == CONSTANTES.NOMSCENETHEDARKPEAK1)
		{
			return 0;
		}
		else if(nomScene == CONSTANTES.NOMSCENETHEDARKPEAK2)
		{
			return 0;
		}
		else if(nomScene == CONSTANTES.NOMSCENETHEDARKPEAK3)
		{
			return 0;
		}

		for (int i=0; i < nombresIles; i++)
		{
		    if (Ile.mesIles[i].GetNom() == nomScene)
		    {
				return i;
		    }
		}
	    return -1;
	}

	public static int GetIndiceIleParNom(string nomIle)
	{
		// Returns the first slot with that name, so with duplicate names the later ones are never
		// found.
		for (int i=0; i < nombresIles; i++)
		{
		    if (Ile.mesIles[i].GetNom() == nomIle)
		    {
				return i;
		    }
		}
	    return -1;
	}

	/// <summary>
	/// Matches by name, so a copy finds the slot of its source; every placeholder matches the first
	/// placeholder slot.
	/// </summary>
	public static int GetIndiceIle(Ile ile)
	{
		for (int i=0; i < nombresIles; i++)
		{
		    if (Ile.mesIles[i].GetNom() == ile.GetNom())
		    {
				return i;
		    }
		}
	    return -1;
	}

	public static void SetIle(int indiceIle)
	{
		ileActuelle = mesIles[indiceIle];
		indiceIleActuelle = indiceIle;
	}
	
	public static void SauvegarderIleActuelle()
	{
		// Needed after ileActuelle is replaced by another instance; while it is still the array's
		// own object, this changes nothing.
		mesIles[indiceIleActuelle] = ileActuelle;
	}

	public static void GenererIlesVides()
	{
		for(int i = 0; i < nombresIles; i++)
		{
		    // Replaces every slot, discarding any existing island state.
		    mesIles[i] = new Ile();
		}
	}

	public static void PasserTourGeneral()
	{
		for (int i = 0; i < nombresIles; i++)
		{
		    // Ticks placeholders too, so no slot may be null.
		    mesIles[i].PasserTour();
		}
	}

	public static string SauvegarderIles()
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		// Only mesIles goes into the payload; static state such as ileActuelle, embuscade and
		// messagesAPasser is not included.
		bf.Serialize(ms, mesIles);
		byte[] bytes = ms.GetBuffer();

		string save = Convert.ToBase64String(bytes);

		return save;
	}

	public static bool EstEmbuscadeLancee()
	{
		return embuscade;
	}

	public static int GetIndiceIleEmbuscade()
	{
		// Returns the first island with an ambush launched, or -1 after a log when there is none.
		for (int i = 0; i < CONSTANTES.NOMBREILES; i++)
		{
		    if (mesIles[i].GetEstEmbuscadeLancee())
		    {
		    	return i;
			}
		}

		Debug.Log("AAARRRRRRRRRGGGGGGHHHHHHHHH");
		return -1;
	}

	public static bool EstIleCentrale(Ile ile)
	{
		return EstIleCentrale(GetIndiceIle(ile));
	}

	public static bool EstIleCentrale(int indice)
	{
		return false;
	}
}

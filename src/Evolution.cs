using System;
using System.IO;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;


[Serializable]
public class Evolution {

	// Attributs

	private string nom; // le nom de l'evolution
	private bool estApprise; // bool de savoir si on la connait
	private bool estEnTrainDEtreApprise; // on est entrain d'apprendre cette evolution si on la connait pas
	private float coutApprentissage;
	private int tempsApprentissage; // le temps d'apprentissage nécessaire pour cette evolution
	private int tempsFinApprentissage; // il nous dira le temps restant avant la fin de l'apprentissage

	private int[] evolutionsNecessaires; // liste des indice d'evolutions nécessaires dans l'arbre actuel
	private string arbreRatacheNom; // le nom de l'arbre dans lequel cette evo est ratache (important)
	/// <summary>
	/// Points at one of the shared static tree arrays, so prerequisite indices are resolved against
	/// live entries.
	/// </summary>
	private Evolution[] arbreRatache; // l'arbre correspondant (rassemble toutes les evos quoi)

	private string typeEvolution; // on determine si cette evolution est un pouvoir ou une tour special.
	private string descriptionEvo; // description pour ecran de display de l'evo.
	private int degreDEvolution; // paliers
    private string adresseTooltipFR;    // contient l'url du fichier texte du tooltip en francais
    private string adresseTooltipEN;    // contient l'url du fichier texte du tooltip en anglais

    private string adresseInfoEvoFR;
    private string adresseInfoEvoEN;

    [NonSerialized]
    public static bool evolutionEnCours; // si une evolution est en cours d'apprentissage


	// tools

	private string cheminDebloque;
	private string cheminNonDispo;
    private string cheminDisponible;
    private string cheminEnCours;
    private bool cheminsInitialises;

	/// <summary>
	/// cheminsInitialises is always false in a fresh object, so the icon paths are always set here.
	/// </summary>
	public Evolution()
	{
		if (!this.cheminsInitialises)
		{
			this.cheminDebloque = "Evolution/Debloque/";
			this.cheminNonDispo = "Evolution/NonDispo/";
            this.cheminDisponible = "Evolution/Disponible/";
			this.cheminEnCours = "Evolution/EnCours/";
			this.cheminsInitialises = true;
		}
		this.nom = string.Empty;
		this.estApprise = false;
		this.estEnTrainDEtreApprise = false;
		this.coutApprentissage = 0;
		this.tempsApprentissage = -1;
		this.tempsFinApprentissage = -1;
		this.evolutionsNecessaires = null;
		this.arbreRatacheNom = null;
		this.arbreRatache = null;
		this.typeEvolution = string.Empty;
		this.descriptionEvo = string.Empty;
		this.degreDEvolution = 0;
        this.adresseTooltipFR = string.Empty;
        this.adresseTooltipEN = string.Empty;
        this.adresseInfoEvoFR = string.Empty;
        this.adresseInfoEvoEN = string.Empty;
	}

	public Evolution(string nouveauNom, bool nouveauEstApprise, bool nouveauEstEnTrainDEtreApprise, float nouveauCoutApprentissage, int nouveauTempsApprentissage, int[] nouveauEvolutionsNecessaires, string nouveauArbreRatacheNom, string nouveauTypeEvolution, string nouveauDescriptionEvo, int nouveauDegreDEvolution, string nouveauAdresseTooltipFR, string nouveauAdresseTooltipEN)
	{

		if (!this.cheminsInitialises)
		{
			this.cheminDebloque = "Evolution/Debloque/";
			this.cheminNonDispo = "Evolution/NonDispo/";
            this.cheminDisponible = "Evolution/Disponible/";
            this.cheminEnCours = "Evolution/EnCours/";
			this.cheminsInitialises = true;
		}

		this.nom = nouveauNom;
		this.estApprise = nouveauEstApprise;
		this.estEnTrainDEtreApprise = nouveauEstEnTrainDEtreApprise;
		this.coutApprentissage = nouveauCoutApprentissage;
		this.tempsApprentissage = nouveauTempsApprentissage;
		this.tempsFinApprentissage = -1;
		this.evolutionsNecessaires = nouveauEvolutionsNecessaires;
		this.arbreRatacheNom = nouveauArbreRatacheNom;
		// Must run after arbreRatacheNom is set. An unknown name leaves arbreRatache null, and
		// PrerequisConnus would then fail on any prerequisite.
		this.RatacherArbreParNom();
		this.typeEvolution = nouveauTypeEvolution;
		this.descriptionEvo = nouveauDescriptionEvo;
		this.degreDEvolution = nouveauDegreDEvolution;

		// Any type other than TOUR is treated as a spell for the resource paths. The tooltip name
		// is reused for the info file.
		if (this.typeEvolution == CONSTANTES.TOUR )
		{
			this.adresseTooltipFR = "TooltipsTours/" + nouveauAdresseTooltipFR;
			this.adresseTooltipEN = "TooltipsTours/" + nouveauAdresseTooltipEN;
			this.adresseInfoEvoFR = "InfosEvos/Tours/" + nouveauAdresseTooltipFR;
			this.adresseInfoEvoEN = "InfosEvos/Tours/" + nouveauAdresseTooltipEN;
		}
		else
		{
			this.adresseTooltipFR = "TooltipsSorts/" + nouveauAdresseTooltipFR;
			this.adresseTooltipEN = "TooltipsSorts/" + nouveauAdresseTooltipEN;
			this.adresseInfoEvoFR = "InfosEvos/Sorts/" + nouveauAdresseTooltipFR;
			this.adresseInfoEvoEN = "InfosEvos/Sorts/" + nouveauAdresseTooltipEN;
		}
	}

	public Evolution(Evolution evo)
	{
		if (!this.cheminsInitialises)
		{
			this.cheminDebloque = "Evolution/Debloque/";
			this.cheminNonDispo = "Evolution/NonDispo/";
            this.cheminDisponible = "Evolution/Disponible/";
            this.cheminEnCours = "Evolution/EnCours/";
			this.cheminsInitialises = true;
		}

		this.nom = evo.GetNom();
		this.estApprise = evo.EstApprise();
		this.estEnTrainDEtreApprise = evo.EstEnTrainDEtreApprise();
		this.coutApprentissage = evo.GetCoutApprentissage();
		this.tempsApprentissage = evo.GetTempsApprentissage();
		// The copy restarts with no learning time left. arbreRatache and evolutionsNecessaires are
		// shared with the source, not duplicated.
		this.tempsFinApprentissage = -1;
		this.evolutionsNecessaires = evo.GetEvolutionsNecessaires();
		this.arbreRatacheNom = evo.GetArbreRatacheNom();
		this.arbreRatache = evo.GetArbreRatache();
		this.typeEvolution = evo.GetTypeEvolution();
		this.descriptionEvo = evo.GetDescriptionEvo();
		this.degreDEvolution = evo.GetDegreDEvolution();
		this.adresseTooltipFR = evo.GetAdresseTooltipFR();
		this.adresseTooltipEN = evo.GetAdresseTooltipEN();
        this.adresseInfoEvoFR = evo.GetAdresseInfoFR();
        this.adresseInfoEvoEN = evo.GetAdresseInfoEN();
	}

    [NonSerialized]
    public static int niveauParEvolution = CONSTANTES.EVOLUTIONSPARARBRE; // le degre d'evolution maximum pour chaque arbre
    [NonSerialized]
    public static Evolution[] evolutionGuerre = new Evolution[niveauParEvolution];
    [NonSerialized]
    public static Evolution[] evolutionFamine = new Evolution[niveauParEvolution];
    [NonSerialized]
    public static Evolution[] evolutionPeste = new Evolution[niveauParEvolution];
    [NonSerialized]
    public static Evolution[] evolutionMort = new Evolution[niveauParEvolution];

    // On creer une fonction qui cherche si l'arbre auquelle on est ratachee le sait deja ou pas
	public virtual void RatacherArbreParNom()
	{
		if (this.arbreRatacheNom == CONSTANTES.GUERRE )
		{
			this.arbreRatache = Evolution.evolutionGuerre ;
		}
		else if (this.arbreRatacheNom == CONSTANTES.FAMINE )
		{
			this.arbreRatache = Evolution.evolutionFamine ;
		}
		else if (this.arbreRatacheNom == CONSTANTES.PESTE )
		{
			this.arbreRatache = Evolution.evolutionPeste ;
		}
		else if (this.arbreRatacheNom == CONSTANTES.MORT )
		{
			this.arbreRatache = Evolution.evolutionMort ;
		}
		else
		{
			Debug.Log("Probleme de ce nom");
		}
	}

    // ------- GET

	public virtual string GetNom()
	{
		return this.nom;
	}

	public virtual bool EstApprise()
	{
		return this.estApprise;
	}
	
	/// <summary>
	/// Learning a tower enables its level-1 version, and learning a power unlocks it by name.
	/// </summary>
	public virtual void ApprendreEvo()
	{
		this.estApprise = true;
		if (this.typeEvolution == CONSTANTES.TOUR && this.estApprise )
		{
            Tours.GetTour(this.nom, 1).SetDisponible( true );
        }
		else if (this.typeEvolution == CONSTANTES.POUVOIR && this.estApprise )
		{
			Pouvoir.DebloquerPouvoir(this.nom);
		}
	}

	public virtual bool EstEnTrainDEtreApprise()
	{
		return this.estEnTrainDEtreApprise;
	}

	public virtual float GetCoutApprentissage()
	{
		return this.coutApprentissage;
	}

	public virtual int GetTempsApprentissage()
	{
		return this.tempsApprentissage;
	}

	public virtual int GetTempsFinApprentissage()
	{
		return this.tempsFinApprentissage;
	}

	public virtual int[] GetEvolutionsNecessaires()
	{
		return this.evolutionsNecessaires;
	}

	public virtual string GetArbreRatacheNom()
	{
		return this.arbreRatacheNom;
	}

	public virtual Evolution[] GetArbreRatache()
	{
		return this.arbreRatache;
	}

	public virtual string GetTypeEvolution()
	{
		return this.typeEvolution;
	}

	// il faut ecouter a la fin du tour si le tempsfinapprentissage == 0
	public virtual void PasserTour()
	{
		if (this.estEnTrainDEtreApprise)
		{
			this.tempsFinApprentissage--;
		}
		if (this.tempsFinApprentissage <= 0 && this.estEnTrainDEtreApprise && !this.estApprise)
		{
			this.ApprendreEvo();
            Evolution.evolutionEnCours = false;
			// Reset to -1 so TempsFinEvos no longer counts this evolution.
			this.tempsFinApprentissage = -1;	// on reset pour éviter que ca recommence a l'infini a partir de 0
            GameObject.Find(CONSTANTES.OBJETHUDCARTE).BroadcastMessage(CONSTANTES.RECEVEURMESSAGES, this.nom);     // on lance l'objet visuel
		}
	}

    // permet de renvoyer l'icone liee a l'evolution actuelle
    // un script fera l'apel de cette fonction pour tous les evolutions
	public virtual Texture2D GetIcone(){

        string cheminDossierDeIcone;
		if(this.estApprise)
		{
            cheminDossierDeIcone = this.cheminDebloque;
        }
		else if(this.estEnTrainDEtreApprise)
		{
            cheminDossierDeIcone = this.cheminEnCours;
        }
		else if(this.PrerequisConnus () && this.AssezDeRessources () && ! Evolution.evolutionEnCours )
		{
            cheminDossierDeIcone = this.cheminDisponible;
		}
		else
		{
            cheminDossierDeIcone = this.cheminNonDispo;
		}
            

            return ( Texture2D ) Resources.Load( cheminDossierDeIcone + this.nom );
	}

    // permet de renvoyer l'icone liee a l'evolution actuelle, mais en gris pour le message d'erreur d'apprentissage d'evolution qd il y a deja une evo en cours
    // un script fera l'apel de cette fonction pour tous les evolutions
    public virtual UnityEngine.Object GetIconeGrise()
    {
        return Resources.Load(this.cheminNonDispo  + this.nom);
    }

    // permet de renvoyer a GUIEvos l'état de l'evolution ciblée
    // permet de determiner si l'evolution est deblokee / disponible / en cours / en gris (toutes informations relatives a l'icone disponible ou nom pour cahque evo)
    public virtual string EtatEvolution()
    {
        if(! this.estApprise )
        {
            if(! this.estEnTrainDEtreApprise )
            {
                if(this.PrerequisConnus() && this.AssezDeRessources() && ! Evolution.evolutionEnCours )
                {
                    return CONSTANTES.ETATEVOLUTIONDISPONIBLE;
                }
                else
                {
                    return CONSTANTES.ETATEVOLUTIONNONDISPO;
                }
            }
            else
            {
                return CONSTANTES.ETATEVOLUTIONENCOURS;
            }
        }
        else
        {
            return CONSTANTES.ETATEVOLUTIONDEBLOQUE;
        }
    }

    // il faut ecouter si l'utilisateur clique sur l'icone de l'evolution et l'appeler si besoin.
    // script d'affichage gère les évos afficher.
	public virtual void LancerEvolution()
	{
		// verifier les prerequis ET EnCours ET autres 
		if (! Evolution.evolutionEnCours && ! this.estApprise && this.PrerequisConnus() && this.AssezDeRessources())
		{
			evolutionEnCours = true;
			this.estEnTrainDEtreApprise = true;
			this.tempsFinApprentissage = this.tempsApprentissage;
			Joueurs.DepenseInfamie(this.coutApprentissage);
		}
		else {
			
			Debug.Log("Problème");
		}
	}

	// verifie si les prerequis necessaires sont connues
	private bool PrerequisConnus()
	{
		if (this.evolutionsNecessaires == null || this.evolutionsNecessaires.Length < 1 )
		{
			return true;
		}
		else
		{
			if (this.evolutionsNecessaires.Length >= 1 )
			{
				for (int i = 0; i < this.evolutionsNecessaires.Length ; i++ )
				{
					if (! this.arbreRatache[this.evolutionsNecessaires[i]].EstApprise())
					{
						return false;
					}
				}
			}
		}
		return true;
	}

	private bool AssezDeRessources()
	{
		return Joueurs.AssezInfamie(this.coutApprentissage);
	}

	public virtual string GetDescriptionEvo()
	{
		return this.descriptionEvo;
	}

	public virtual int GetDegreDEvolution()
	{
		return this.degreDEvolution;
	}

	public virtual void SetDegreDEvolution(int nouveau)
	{
		this.degreDEvolution = nouveau;
	}

	public virtual string GetAdresseTooltipFR()
	{
		return this.adresseTooltipFR;
	}

	public virtual string GetAdresseTooltipEN()
	{
		return this.adresseTooltipEN;
	}

    public virtual string GetAdresseInfoFR()
    {
        return this.adresseInfoEvoFR;
    }

    public virtual string GetAdresseInfoEN()
    {
        return this.adresseInfoEvoEN;
    }

    /// <summary>
    /// Skipped entirely when nothing is learning. Every slot in all four trees must be filled, for
    /// example by GenererEvolutions, or this throws.
    /// </summary>
    public static void PasserTourEvolutions( )
    {
        if (evolutionEnCours)
        {
            for (int i = 0; i < Evolution.evolutionGuerre.Length; i++)
            {
                Evolution.evolutionGuerre[i].PasserTour();
            }
            for (int i = 0; i < Evolution.evolutionFamine.Length; i++)
            {
                Evolution.evolutionFamine[i].PasserTour();
            }
            for (int i = 0; i < Evolution.evolutionPeste.Length; i++)
            {
                Evolution.evolutionPeste[i].PasserTour();
            }
            for (int i = 0; i < Evolution.evolutionMort.Length; i++)
            {
                Evolution.evolutionMort[i].PasserTour();
            }
        }
    }

    public static void GenererEvolutions()
    {
        for (int i = 0; i < Evolution.evolutionGuerre.Length; i++)
        {
            Evolution.evolutionGuerre[i] = new Evolution();
        }
        for (int i = 0; i < Evolution.evolutionFamine.Length; i++)
        {
            Evolution.evolutionFamine[i] = new Evolution();
        }
        for (int i = 0; i < Evolution.evolutionPeste.Length; i++)
        {
            Evolution.evolutionPeste[i] = new Evolution();
        }
        for (int i = 0; i < Evolution.evolutionMort.Length; i++)
        {
            Evolution.evolutionMort[i] = new Evolution();
        }
    }

    // en fonction de quel arbre d'evolution on veut enregistrer, on creer la chaine de caractere correspondante
    public static string SauvegarderEvolutions(string nom)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        if (nom == CONSTANTES.MORT)
        {
            bf.Serialize(ms, Evolution.evolutionMort);
        }
        else if (nom == CONSTANTES.GUERRE)
        {
            bf.Serialize(ms, Evolution.evolutionGuerre);
        }
        else if (nom == CONSTANTES.PESTE)
        {
            bf.Serialize(ms, Evolution.evolutionPeste);
        }
        else if (nom == CONSTANTES.FAMINE)
        {
            bf.Serialize(ms, Evolution.evolutionFamine);
        }
        else
        {
            Debug.Log("Problème de sauvegarde");
            bf = null;
        }

        return Convert.ToBase64String(ms.GetBuffer());
    }

    /// <summary>
    /// Largest remaining learning time across all trees, or -1 when nothing is learning.
    /// </summary>
    public static int TempsFinEvos()
    {
        int temps = -1;

        for (int i = 0; i < Evolution.evolutionGuerre.Length; i++)
        {
            if (Evolution.evolutionGuerre[i].GetTempsFinApprentissage() > temps)
            {
                temps = Evolution.evolutionGuerre[i].GetTempsFinApprentissage();
            }
        }
        for (int i = 0; i < Evolution.evolutionFamine.Length; i++)
        {
            if (Evolution.evolutionFamine[i].GetTempsFinApprentissage() > temps)
            {
                temps = Evolution.evolutionFamine[i].GetTempsFinApprentissage();
            }
        }
        for (int i = 0; i < Evolution.evolutionPeste.Length; i++)
        {
            if (Evolution.evolutionPeste[i].GetTempsFinApprentissage() > temps)
            {
                temps = Evolution.evolutionPeste[i].GetTempsFinApprentissage();
            }
        }
        for (int i = 0; i < Evolution.evolutionMort.Length; i++)
        {
            if (Evolution.evolutionMort[i].GetTempsFinApprentissage() > temps)
            {
                temps = Evolution.evolutionMort[i].GetTempsFinApprentissage();
            }
        }
        return temps;
    }

    public static bool EstEvoEnCours()
    {
        return evolutionEnCours;
    }
}

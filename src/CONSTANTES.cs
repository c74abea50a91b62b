/*
 * Gathers the game's shared settings as public static fields on one MonoBehaviour, so any script
 * reads them through the class name without needing an instance. The values fall into regions:
 * counts and timings, Unity scene, tag, layer and object names, input bindings, message and state
 * strings, tower and power identifiers, mission numbers, sound names and fixed world positions.
 * None of the fields is const or readonly, so any code can reassign one and every reader then sees
 * the new value. Each string naming a scene, tag or layer must equal that name in the Unity
 * project exactly, case and spaces included.
 */
using UnityEngine;

[System.Serializable]
public class CONSTANTES : MonoBehaviour {

	#region constantes de jeu

	/// <summary>
	/// Island indices run from 0 to 34. INDICESILESCENTRALES and NOMBRESCENESJOUABLES both depend
	/// on this count.
	/// </summary>
	public static int NOMBREILES = 35;

    public static int NOMBREVAGUES = 46;

	public static int NOMBREPOUVOIRS=16;

	/// <summary>
	/// Equals NOMBRETOURSDIFFERENTES times NIVEAUMAXTOURS: 15 × 3 = 45. Nothing computes it, so it
	/// has to be edited by hand if either of those changes.
	/// </summary>
	public static int NOMBRETOURS=45;

	public static int NOMBRETOURSDIFFERENTES=15;

	public static int NOMBREMAXTOURSPARNIVEAU=4;

	public static int NOMBREMAXPOUVOIRSPARNIVEAU=4;

	public static int NOMBREEMBUSCADES=5;

	public static int NOMBRECROISADES=3;

	/// <summary>
	/// Static initializers run in textual order, so NOMBREILES must stay declared above this line.
	/// If it were moved below, it would still read 0 here, and the result would be 10 instead of 35
	/// + 10 = 45.
	/// </summary>
	public static int NOMBRESCENESJOUABLES = NOMBREILES + 10;

	public static int NIVEAUMAXTOURS = 3;

	public static string DIALOGUEDEBUT = "Debut";

	public static string DIALOGUEFIN = "Fin";

	public static string NOMILEVIDE = "ILEVIDE";

	/// <summary>
	/// With NOMBREILES at 35, these are the last four valid indices, 31 through 34. Changing the
	/// island count means revisiting this array.
	/// </summary>
	public static int[] INDICESILESCENTRALES = new int[]{31,32,33,34}; //indices dans la liste qui sont les indices des iles centrales du NEXUS

	public static float TEMPSMINATTENTEBDS = 0.35f;

	public static float TEMPSMINATTENTEPREPA = 1f;

	public static float VITESSEMOUVEMENTCAMERA = 1.5f;

	public static int INFAMIEMINPOURATTAQUER = 100;

	public static int NOMBRESEVENNEMENTS = 8;

	public static float TEMPSATTENTEJOURPASSE = 0.5f;

	/// <summary>
	/// Has no initializer, so it holds 0 until some code assigns it. The same applies to
	/// INFAMIEMPARTOURDEPART, NOMBREGRAINESDEPART and MISSIONIG1 below.
	/// </summary>
	public static int  NIVEAUMINCROISADE;
	public static int NIVEAUMAXCROISADE = 5;

	/// <summary>
	/// A float cannot hold 1.03 exactly, so an == test against a value computed elsewhere can fail.
	/// Compare with a tolerance or against this same field.
	/// </summary>
	public static float VERSIONDUJEU = 1.03f;

	public static int NOMBRESHAUTSFAITS = 100;

	public static int NOMBREQUALITES = 6;

	public static int NOMBRELANGUES = 2;

	public static float INFAMIEMPARTOURDEPART;

	public static int NOMBREGRAINESDEPART;

	/// <summary>
	/// Left at 0, it sits just below MISSIONIECRANSTRAT1 = 1, so mission numbers 0 through 12 make
	/// up the thirteen counted by NOMBREMISSIONS.
	/// </summary>
	public static int MISSIONIG1;

	public static int NOMBRESAVES = 10;

	public static string AUTOSAVE = "AUTOSAVE";

	/// <summary>
	/// The numbers in these key strings match DEMONOMBRENIVEAUXVICTOIREVERSIONCOURTE (5) and
	/// DEMONOMBRENIVEAUXVICTOIREVERSIONLONGUE (15) further down.
	/// </summary>
	public static string ESTDEMO5NIVEAUX = "EstDemo5Niveaux";
	public static string ESTDEMO15NIVEAUX = "EstDemo15Niveaux";
	public static string ESTJEUCOMPLET = "EstJeuComplet";

	public static string NORMAL = "Normal";
	public static string DUR = "Dur";
	public static string FACILE = "Facile";

	#endregion

	#region constante des scenes unity

	/// <summary>
	/// Loading a scene by name matches the string exactly, so these must equal the scene names in
	/// the project. NOMSCENEMENU, for instance, contains spaces and a trailing 2.
	/// </summary>
	public static string NOMSCENEECRANSTRATEGIQUECARTE = "EcranStrategiqueCarte";

	public static string NOMSCENEECRANSTRATEGIQUECARTE1 = "EcranStrategiqueCarte1";
	public static string NOMSCENEECRANSTRATEGIQUECARTE2 = "EcranStrategiqueCarte2";

	public static string NOMSCENEECRANSTRATEGIQUEEVOS = "EcranStrategiqueEvos";

	public static string NOMSCENEECRANSTRATEGIQUEEVOS1 = "EcranStrategiqueEvos1";

	public static string NOMSCENEECRANSTRATEGIQUEGRAINES = "EcranStrategiqueGraines";
	
	public static string NOMSCENEECRANSTRATEGIQUEOPTIONS = "EcranStrategiqueOptions";

	public static string NOMSCENEDEFAITE = "EcranDefaite";

	public static string NOMSCENEVICTOIRE = "EcranVictoire";

	public static string NOMSCENEMENU = "Main menu 2";

	public static string NOMSCENEPREPARATIONATTAQUE = "PreparationDAttaque";

	public static string NOMSCENETHEDARKPEAK1 = "THE DARK PEAK 1";
	public static string NOMSCENETHEDARKPEAK2 = "THE DARK PEAK 2";
	public static string NOMSCENETHEDARKPEAK3 = "THE DARK PEAK 3";

	public static string GRAINEBD ="BDGraine";

	public static string NOMSCENEBDFINALE = "BDFinale";

	public static string NOMSCENECREDITS = "Credits";
    
	#endregion

	#region constantes Tag
	
	/// <summary>
	/// Unity compares tags against the list defined in the project. Lookups such as
	/// GameObject.FindWithTag throw when a tag is not defined there, so each string must be
	/// registered with the same spelling and case.
	/// </summary>
	public static string TAGNEXUS = "Nexus";

	public static string TAGHUMANOIDE = "Humanoide";

	public static string TAGMONSTRE = "Monstre";

	public static string TAGELEMENTAIRE = "Elementaire";

	public static string TAGINFAMIE = "Infamie";

	public static string TAGTOUR	 = "Tour";
	
	public static string TAGOBJET    = "Objet";

	public static string TAGBOSS = "Boss";

	/// <summary>
	/// Same text as LAYEREMPLACEMENTTOUR below. Unity keeps tags and layers as separate lists, so
	/// one string can name both a tag and a layer.
	/// </summary>
	public static string TAGEMPLACEMENTTOUR = "EmplacementTour";
	
	public static string TAGEMPLACEMENTTOURPRIS = "EmplacementTourPris";

	public static string TAGBEBETTE = "Bebette";

	public static string TAGPORTAILREDCANYON = "PortailRedCanyon";

	public static string TAGNEXUSCOLLISE = "NexusCollise";

	public static string TAGRECUPERERSTATIQUE = "RecupererStatiques";

	#endregion
	
	#region constantes Layer
	
     /// <summary>
     /// Layer names become layer numbers through LayerMask.NameToLayer, which returns -1 for a name
     /// the project does not define.
     /// </summary>
     public static string LAYEREMPLACEMENTTOUR = "EmplacementTour";
	 
     public static string LAYERPORTEE = "Portee";
	 
     public static string LAYERPORTEEVIDE = "PorteeVide";
	 
     public static string LAYERTOURELLE = "Tourelle";

	 public static string LAYERUNITE = "Unite";
	
	#endregion

	#region constante des objets unity

	public static string MORT = "Mort";

	public static string FAMINE = "Famine";

	public static string PESTE = "Peste";

	public static string GUERRE = "Guerre";

	/// <summary>
	/// Lowercase "nexus", unlike TAGNEXUS "Nexus". String comparison is case-sensitive, so the two
	/// values are not interchangeable.
	/// </summary>
	public static string NEXUS = "nexus";

	public static string CAMERA = "Camera";

	public static string GESTIONDESRESSOURCES = "GestionDesRessources";
	
	public static string COMPETENCESJOUEUR = "CompetencesJoueur";

	public static string GUITEXTPERSO = "GUITextPerso";

	public static string TRAD = "Trad";

	public static string PORTAILS = "portals";

	public static string CERCLEPORTAIL = "cercle portail";

	public static string EFFETPORTAIL = "Effet portail";

	public static string HUD = "HUDFAKE";

	public static string DIALOGUEDEMO = "DialogueDemo";

	public static string CHARGERILE = "ChargerIle";

	/// <summary>
	/// The field name and its value differ. SAUVEGARDE holds "RecuperationStatiques", which is
	/// close to, but not equal to, TAGRECUPERERSTATIQUE "RecupererStatiques".
	/// </summary>
	public static string SAUVEGARDE = "RecuperationStatiques";

	public static string OBJETHUDCARTE = "ObjetHUD";

	public static string MISSION = "Mission";

	public static string GAININFAMIE = "gain infamie";

	public static string SONINTERFACE = "ObjetSonInterface";


     #endregion

	#region constante des animator

	public static string ANIMATIONCOMPETENCE = "Comp";
	
	public static string ANIMATIONMARCHE = "Marche";

	#endregion
	
	#region constantes de pooling
	
       public static string ACTIONPERMANENTETOUR = "Actionpermanente";
	
	   public static string ATTAQUETOUR = "Attaque";

	   public static string TYPEOBJETUNITE = "objetUnite";

	   public static string TYPEOBJETBASE = "objetBase";

	#endregion
	
	#region constantes monstre
	
	public static string ARMEEGOBELINE = "gobelins";

	public static string NOMLOUVE = "Louve";

	public static string NOMLOUP = "Loup";
	
	public static int CHANCEMAX = 95;
	
	/// <summary>
	/// Well below int.MaxValue (2,147,483,647), so it can be multiplied by up to 21 before an int
	/// overflows.
	/// </summary>
	public static int AGGROMAX = 100000000;
	
	public static float DISTANCECREATIONWAYPOINTPERSO = 0.5f;
	
	public static float MAGNITUDEDEPLACEMENT = 0.3f;
	
	public static string NOMARAIGNEE = "Spiderina";

	public static string NOMGOLEM = "C2PO";

	public static string NOMORCARA = "Orcara";

	public static string NOMESMERALDA = "Esmeralda";

	public static string NOMTETRARQUE = "Entharis";
	
	#endregion
	
	#region constante des inputs

	/// <summary>
	/// These are virtual button names from Unity's Input Manager, not key codes. In a default
	/// project, Fire1 is bound to the left mouse button and Fire2 to the right.
	/// </summary>
	public static string CLICDROIT = "Fire2";

	public static string CLICGAUCHE = "Fire1";

	/// <summary>
	/// HAUT through POUVOIR4 are twelve KeyCode fields, the same count as
	/// NOMBRETOUCHESPARAMETRABLES. Because they are static and not readonly, they can be reassigned
	/// at runtime to rebind a key.
	/// </summary>
	public static KeyCode HAUT = KeyCode.UpArrow;

	public static KeyCode BAS = KeyCode.DownArrow;

	public static KeyCode GAUCHE = KeyCode.LeftArrow;

	public static KeyCode DROITE = KeyCode.RightArrow;

	public static KeyCode TOUR1 = KeyCode.F1;

	public static KeyCode TOUR2 = KeyCode.F2;

	public static KeyCode TOUR3 = KeyCode.F3;

	public static KeyCode TOUR4 = KeyCode.F4;

	public static KeyCode POUVOIR1 = KeyCode.Alpha1;

	public static KeyCode POUVOIR2 = KeyCode.Alpha2;

	public static KeyCode POUVOIR3 = KeyCode.Alpha3;

	public static KeyCode POUVOIR4 = KeyCode.Alpha4;

	public static KeyCode TOUCHEECHAP = KeyCode.Escape;

	/// <summary>
	/// STOPPERBDDIALOGUE and PAUSEINGAME are both Space, so a single press satisfies a check on
	/// either one.
	/// </summary>
	public static KeyCode STOPPERBDDIALOGUE = KeyCode.Space;

	public static KeyCode PAUSEINGAME = KeyCode.Space;

	public static KeyCode TOUCHEZ = KeyCode.Z;

	public static KeyCode TOUCHEQ = KeyCode.Q;

	public static KeyCode TOUCHES = KeyCode.S;

	public static KeyCode TOUCHED = KeyCode.D;

	public static int NOMBRETOUCHESPARAMETRABLES = 12;

	#endregion

	#region constantes des scripts

	public static float DUREEAFFICHAGEEFFET = 0.005f;

	public static float HAUTEURMAXTIRCLOCHE = 50.0f;

	public static float TEMPSDUTIRCLOCHE = 0.8f;

	/// <summary>
	/// Vector3 is a struct held in a mutable static field, so writing a component such as
	/// HAUTEURINSTANTIATIONEXPLOSION.y changes it for every reader. Its y of 5 matches
	/// HAUTEURINSTANTIATIONEFFETUNITE and the vector two lines below, but nothing links them, so
	/// editing one leaves the others unchanged.
	/// </summary>
	public static Vector3 HAUTEURINSTANTIATIONEXPLOSION = new Vector3(0,5,0);

	public static float HAUTEURINSTANTIATIONEFFETUNITE = 5;

	public static Vector3 HAUTEURINSTANTIATIONEFFETUNITEVECTOR = new Vector3(0,5,0);

	public static float TAILLEINFAMIECENTRALE = 150;

	public static int TEMPSAVANTAFFICHAGEDEFAITEVICTOIRE = 2;

	public static float TEMPSETAPESECRANSTRATEGIQUE = 0.5f;

	public static float ATTENTEENTREDEUXLETTRES = 0.01f;

	public static float ATTENTEENTREDEUXPARLEURS = 4;

	public static float VITESSESCROLLINGSTRATEGIE = 10;

	public static float BORDUREECRANSTRATEGIE = 5;

	public static int NOMBRESECRANSSTRATEGIQUES = 2;

	public static int NBREETAPESCD = 78;

	public static int TEMPSAFFICHECLIGNOTTEMENT = 20;

	public static int TEMPSAFFICHENONCLIGNOTTEMENT = 60;

	#endregion

	#region constantes des messages

	public static string CONQUETE = "MessageConquete";
	public static string CONQUETEELEM = "MessageConqueteElem";
    public static string DEFAITE = "MessageDefaite";
    public static string DEFAITEELEM = "MessageDefaiteElem";
    public static string EVOLUTION = "MessageEvolution";
	public static string CROISADEPREPARATION = "MessageCroisadePreparation";
	public static string CROISADEATTAQUE = "MessageCroisadeAttaque";
	public static string GAINGRAINE = "MessageGainGraine";
	public static string EMBUSCADE = "MessageEmbuscade";
	public static string ESPIONNAGE = "MessageEspionnage";

	public static string RECEVEURMESSAGES = "AfficherMessage";

	public static string EVOPOSSIBLE = "EvolutionPossible";

	public static string CROISADEVISIBLE = "CroisadeVisible";

	public static float TEMPSAPPARITIONMESSAGE = 5.0f;

	public static float MULTIPLICATEURTEMPSESPIONNAGE = 1.0f;
	public static float MULTIPLICATEURCOUPESPIONNAGE = 40.0f;
	#endregion

	#region constantes des evos

	/// <summary>
	/// These are plain strings rather than an enum, so nothing limits a state value to these four.
	/// </summary>
	public static string ETATEVOLUTIONNONDISPO = "NonDispo";

	public static string ETATEVOLUTIONDEBLOQUE = "Debloque";

	public static string ETATEVOLUTIONDISPONIBLE = "Disponible";

	public static string ETATEVOLUTIONENCOURS = "EnCours";

	#endregion

	#region constantes des infamies

	public static int INFAMIEDEDEPART = 110;

	public static int INFAMIEMAXDEPART = 180;

	public static int MULTIPLICATEURINFAMIEMAX = 5;

	public static float MULTIPLICATEURINFAMIEPARTOUR = 0.08f;
	
	public static int EVOLUTIONSPARARBRE = 7;

	#endregion

	#region constantes des tours

	/// <summary>
	/// Same text as TAGTOUR. Of the twelve tower identifiers below, TOURMORTVENUEDUCIEL holds
	/// "MortVenuDuCiel", without the e of the field name, and any lookup has to use the stored
	/// text.
	/// </summary>
	public static string TOUR = "Tour";

	public static string TOURPORTEDESAMES = "PorteDesAmes";
	public static string TOURCHATIMENT = "Chatiment";
	public static string TOUREPIDEMIE = "Epidemie";
	public static string TOURFLETRISSEMENT = "Fletrissement";
	public static string TOURMORTVENUEDUCIEL = "MortVenuDuCiel";
	public static string TOURORDALIE = "Ordalie";
	public static string TOURFLEAU = "Fleau";
	public static string TOURSUPLICE = "Suplice";
	public static string TOURFAUCHEUSE = "Faucheuse";
	public static string TOURUNHOLYHANDGRENADE = "UnholyHandGrenade";
	public static string TOURPARASITE = "Parasite";
	public static string TOURMIRAGE = "Mirage";

	public static string NOMTOURVIDE = "TourVide";

    public static float MULTIPLICATEURTAILLEPORTEE = 1.0633f;

    public static float SCALEBASEDETOUR = 3.6f;

    /// <summary>
    /// Same value as NIVEAUMAXTOURS in the game region. They are separate fields, so changing one
    /// does not change the other.
    /// </summary>
    public static int NIVEAUMAXTOUR = 3;

	#endregion

	#region constantes des pouvoirs

	/// <summary>
	/// The sixteen power identifiers below match NOMBREPOUVOIRS. POUVOIRSOMPREPASSAGE holds
	/// "NouveauSortPeste" and POUVOIRCIPLEPRIO holds "CiblePrio", so the stored text, not the field
	/// name, is what matches.
	/// </summary>
	public static string POUVOIR = "Pouvoir";

	public static string POUVOIRATTRITION = "Attrition";
	public static string POUVOIRBATISSEUR = "Batisseur";
	public static string POUVOIRCIPLEPRIO = "CiblePrio";
	public static string POUVOIRCUPIDITE = "Cupidite";
	public static string POUVOIRFRENESIE = "Frenesie";
	public static string POUVOIRMETEORE = "Meteore";
	public static string POUVOIRMOISSON = "Moisson";
	public static string POUVOIRNARGUER = "Narguer";
	public static string POUVOIRNECROLITHE = "Necrolithe";
	public static string POUVOIRRALENTISSEMENTDUTEMPS = "RalentissementDuTemps";
	public static string POUVOIRREGENERATIONNEXUS = "RegenerationNexus";
	public static string POUVOIRRICHESSE = "Richesse";
	public static string POUVOIRSACRIFICE = "Sacrifice";
	public static string POUVOIRSCEAU = "Sceau";
	public static string POUVOIRSOMPREPASSAGE = "NouveauSortPeste";
	public static string POUVOIRTRANSMUTATION = "Transmutation";

	#endregion

    #region constantes Etat d'espionnage

    /// <summary>
    /// The values rise from 1 to 4 in the order not spied, spying in progress, spied, conquered.
    /// None of them uses 0, so an int left at its default matches no state.
    /// </summary>
    public static int CONQUISE = 4;

    public static int ESPIONNEE = 3;

    public static int ENCOURSESPIONNAGE = 2;

    public static int NONESPIONNEE = 1;

    #endregion

	/// <summary>
	/// These two language codes are the two counted by NOMBRELANGUES.
	/// </summary>
	public static string FRANCAIS = "fr";
	
	public static string ANGLAIS = "en";

	public static int DEMONOMBRENIVEAUXVICTOIREVERSIONCOURTE = 5;

	public static int DEMONOMBRENIVEAUXVICTOIREVERSIONLONGUE = 15;

	public static int DISTANCECANALISATION = 15;

	public static int VIESUPPLEMENTAIRE = 60;
	
	public static int ARMURESUPPLEMENTAIRE = 40;

	public static int TEMPSAVANTASSASSINATGOBECLAIRE = 4;

	#region Constantes des missions

	/// <summary>
	/// Counts mission numbers 0 through 12: MISSIONIG1 defaults to 0, and the fields below run from
	/// 1 to 12 without gaps.
	/// </summary>
	public static int NOMBREMISSIONS = 13;

	public static int MISSIONIECRANSTRAT1 = 1;

	public static int MISSIONEVO = 2;

	public static int MISSIONIECRANSTRAT2 = 3;
	
	public static int MISSIONPREPA = 4;

	public static int MISSIONIG2 = 5;

	public static int MISSIONCROISADE1 = 6;

	public static int MISSIONCROISADE2 = 7;

	public static int MISSIONGRAINE1 = 8;

	public static int MISSIONGRAINE2 = 9;

	public static int MISSIONGRAINE3 = 10;

	public static int MISSIONFINGOB = 11;

	public static int MISSIONBOSS = 12;
	#endregion

	#region constantes de sons

	public static string SONPAPIER = "PAPIER";

	public static string SONBOIS = "BOIS";

	public static string SONMETAL = "METAL";

	public static string SONPIERRE = "PIERRE";

	#endregion

	#region constante de messages
	
	public static string MESSAGEBOSS = "BOSS";

	#endregion

	#region constantes de scripts

	/// <summary>
	/// Each of the three phase tags must be defined in the project like the other tags. The two
	/// nexus names below are lowercase object names, not tags.
	/// </summary>
	public static string TAGPREMIEREPARTIENEXUSDERNIERNIVEAU = "DernierNiveauPhase1";
	
	public static string TAGDEUXIEMEPARTIENEXUSDERNIERNIVEAU = "DernierNiveauPhase2";

	public static string TAGTROISIEMEPARTIENEXUSDERNIERNIVEAU = "DernierNiveauPhase3";

	public static string NEXUSDERNIERNIVEAUPHASE2 = "nexus2";

	public static string NEXUSDERNIERNIVEAUPHASE3 = "nexusFin";

	/// <summary>
	/// Fixed world positions. Both share y = -3.810738 and, like the other Vector3 fields, can be
	/// overwritten by any code that assigns to them.
	/// </summary>
	public static Vector3 POSITIONDEUXIEMENEXUS = new Vector3(253.9586f, -3.810738f, 94.09148f);

	public static Vector3 POSITIONTROISIEMENEXUS = new Vector3(118.71f, -3.810738f, 287.9338f);
	
	#endregion

	#region constante des SOUNDS

	public static string MUSIQUEJEUBASE = "MusiqueJeuBase";

	public static string MUSIQUEJEUAVANTPLAY = "MusiqueJeuAvantPlay";

	public static string MUSIQUEJEUBOSS = "MusiqueJeuBoss";

	public static string PREMIERNIVEAUCOMBAT = "TDP BLUE THE DARK PEAK";

	#endregion
}

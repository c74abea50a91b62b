using UnityEngine;
using System.Collections;

[System.Serializable]
public class HUDPreparation2 : MonoBehaviour
{
	public int a;
	public int b;
	public int c;
	public int d;
	
	//l'étape dans la quelle on se trouve (0,1 ou 2)
	public int etape;
	
	//contiendra les textures des images à afficher en fonction de l'étape
	public Texture2D[] imageFond = new Texture2D[3];
	
	//les textures du bouton annuler l'attaque en mode normal et en état survolé
	public Texture2D boutonAnnulerAttaque;
	public Texture2D boutonAnnulerAttaqueOver;
	//la texture actuellement affiché pour le bouton annuler l'attaque
	private Texture2D boutonAnnulerAttaqueActuel;
	
	//les textures du bouton de préparation de l'attaque en mode normal et en état survolé
	public Texture2D boutonPreparationAttaque;
	public Texture2D boutonPreparationAttaqueOver;
    public Texture2D boutonPreparationAttaqueGrise;
	public Texture2D boutonPreparationAttaqueSelec;
	//la texture actuellement affiché pour le bouton de préparation de l'attaque
	private Texture2D boutonPreparationAttaqueActuel;
	
	//les textures du bouton de sélection des tours de l'attaque en mode normal et en état survolé
	public Texture2D boutonSelectionToursAttaque;
	public Texture2D boutonSelectionToursAttaqueOver;
    public Texture2D boutonSelectionToursAttaqueGrise;
	public Texture2D boutonSelectionToursAttaqueSelec;
	//la texture actuellement affiché pour le bouton de sélection des tours de l'attaque
	private Texture2D boutonSelectionToursAttaqueActuel;
	
	//les textures du bouton de sélection des pouvoirs de l'attaque en mode normal et en état survolé
	public Texture2D boutonSelectionPouvoirsAttaque;
	public Texture2D boutonSelectionPouvoirsAttaqueOver;
    public Texture2D boutonSelectionPouvoirsAttaqueGrise;
	public Texture2D boutonSelectionPouvoirsAttaqueSelec;
	//la texture actuellement affiché pour le bouton de sélection des pouvoirs de l'attaque
	private Texture2D boutonSelectionPouvoirsAttaqueActuel;
	
	//les textures du bouton pour lancer l'attaque en mode normal et en état survolé
	public Texture2D boutonLancerAttaqueAttaque;
	public Texture2D boutonLancerAttaqueAttaqueOver;
	//la texture actuellement affiché pour le bouton de lancement de l'attaque
	private Texture2D boutonLancerAttaqueAttaqueActuel;
	
	//le compteur du nombre de click qu'a fait le joueur
	private int intClickCount = 0;
	
	//Objet Translate
	private GameObject objetTranslate;
	//script language manager
	private LanguageManager scriptTrad;
	
	//le skin qui contient le style des boutons
	public GUISkin skinBoutons;
	
	//la tooltip actuellement affichée est mise dans une variable
	private string tooltipActuel;
	//le nom de l'icone à drag and drop est dans cette variable
	private string nomIconeDragAndDrop;
	//la position de départ du click pour le drag and drop est positionné dans cette variable
	private Vector2 position;
	//pour connaitre si le drag and drop doit avoir lieu, après le déplacement de la souris trop grand qui l'active
	private bool dragAndDropActive;
	//texture de l'icone à glisser
	private Texture2D iconeSousSouris;
	//la tour sélectionner pour avoir son prefab dans le drag and drop , correspond à l'icone sous la souris
	private Tour tourSelectionnee;
	//le pouvoir sélectionner pour avoir son prefab dans le drag and drop, correspond à l'icone sous la souris
	private Pouvoir pouvoirSelectionne;
	//la variable d'espacement entre les images des pouvoirs et des tours
	private int espacement;
	//le nombre de tours disponibles pour l'ile actuelle
	private int nombreToursDispos;
	//le nombe de pouvoirs disponibles pour l'ile actuelle
	private int nombrePouvoirsDispos;
	//la liste des tooltips des boutons centraux + le quit des boutons
	private string[] tooltips;
	//contient la dernière tooltip affichée
	private string lastTooltip = string.Empty;
	
	//contient le nom des tours qui sont sur l'ile
	private string[] ensembleToursPosees;
	//variable qui contient les icones a afficher en bas pour les tours pré posée sur l'ile.
	private Texture2D[] ensembleIconesToursPosees;
	
	//les textures pour ouvrirPanel sur les tours et pouvoir
	
	public Texture2D imageEncadresTours;
	public Texture2D imageEncadresCavaliers;	
	
	public Texture2D textureTourNon;
	public Texture2D texturePouvoirNon;
	
	//position des icones pour les monstres en lignes et colones
	private int[] positionIconeLigneActuelMonstres;
	private int[] positionIconeColoneActuelMonstres;
	
	//postion des icones pour les tours en lignes et colones
	private int[] positionIconeLigneActuelTours;
	private int[] positionIconeColoneActuelTours;
	
	//position des icones pour les pouvoirs en lignes et colones
	private int[] positionIconeLigneActuelPouvoirs;
	private int[] positionIconeColoneActuelPouvoirs;
	
	//liste des tooltips pour les pouvoirs
	private Texture2D[] tooltipsFRPouvoirs;
	private Texture2D[] tooltipsENPouvoirs;
	
	//liste des textures qui seront assignés dans les boutons centraux
	//en premier lieu les textures par défaut, qui peuvent ensuite changer
	
	public Texture2D legendeEvoFR;
	public Texture2D legendeEvoEN;
	private Texture2D legendeEvo;
	
	public Texture2D legendePrepaFR;
	public Texture2D legendePrepaEN;
	private Texture2D legendePrepa;
	
	public Texture2D bouton1;
	public Texture2D bouton2;
	public Texture2D bouton3;
	public Texture2D bouton4;
	public Texture2D boutonPouvoir1;
	public Texture2D boutonPouvoir2;
	public Texture2D boutonPouvoir3;
	public Texture2D boutonPouvoir4;
	
	private Texture2D[] boutons;
	private Texture2D[] boutonsPouvoirs;
	
	public Texture2D textureBoutonReset;
	
	//les textures qui seront affichées par défaut pour les tours dans les boutons centraux
	private Texture2D[] texturesBoutonsActuellesEtape2;
	
	//les textures qui seront affichées par défaut pour les sorts dans les boutons centraux
	private Texture2D[] texturesBoutonsActuellesEtape3;
	
	//les icones des monstres sur l'ile
	private Texture2D[] iconesMonstres;
	//les tooltips des monstres sur l'ile
	private Texture2D[] tooltipsMonstres;
	//indique true si le monstre afficher à un tooltip, sinon, false
	private bool[] afficherTooltipsMonstres;
	
	//determine les ennemis déjà vus par le joueur
	private string[] ennemisVus;
	//determine les différents ennemis de la vague
	private string[] ennemisVague;
	
	//la texture d'un ennemi qui n'est pas encore connu
	public Texture2D ennemiInconnu;
	
	//le GUIStyle contenant les informations du texte
	private GUIStyle texteStyleHaut;
	private GUIStyle texteStyleCategories;
	
	//le GUIStyle contenant les informations du texte pour le texte des icones suivants et précédents
	private GUIStyle texteStyleSuivantPrecedant;
	
	//l'écriture utilisée pour les textes
	public Font font;
	
	//le temps auquel ont pourra passer d'étape à l'autre
	private float tempsProchainChangement;
	
	//permet d'active ou non les boutons (suivant et precedant est toujours dispo)
	public bool enableTour = true;
	public bool enablePouvoir = true;
	public bool enableLancerMission = true;
	public bool enableAnnuler = true;
	
	//permet d'afficher ou non le tooltip
	public bool afficheTooltipMonstre = false;
	
	public Texture2D imageCroisadeElfe;
	public Texture2D imageCroisadeGob;
	public Texture2D imageCroisadeGobElfe;
	private Texture2D imageCroisade;
	
	private bool estCroisade;
	private bool estEmbuscade;
	
	public Texture2D imageEmbuscade;
	public Texture2D deuxiemeFondCroisade;
	public Texture2D deuxiemeFondEmbuscade;
	
	public Texture2D[] imagesGraines = new Texture2D[0];
	
	private  JouerSonsInterface scriptSon;
	
	private bool estTutoAffiche;
	
	
	/// <summary>
	/// Start runs as a coroutine, so the part after the yield finishes half a second after the
	/// screen is first drawn.
	/// </summary>
	IEnumerator Start ()
	{	
			//va chercher les texture des boutons
		boutonAnnulerAttaque = LanguageManager.Instance.GetTexture("BoutonPrepaAnnulerAttaque") as Texture2D;
		boutonAnnulerAttaqueOver =LanguageManager.Instance.GetTexture("BoutonPrepaAnnulerAttaqueSurvole") as Texture2D;
		boutonPreparationAttaque = LanguageManager.Instance.GetTexture("BoutonPrepaPreparation") as Texture2D;
		boutonPreparationAttaqueOver = LanguageManager.Instance.GetTexture("BoutonPrepaPreparationSurvole") as Texture2D;
		boutonPreparationAttaqueGrise = LanguageManager.Instance.GetTexture("BoutonPrepaPreparationGrise") as Texture2D;
		boutonPreparationAttaqueSelec = LanguageManager.Instance.GetTexture("BoutonPrepaPreparationActive") as Texture2D;
		boutonSelectionToursAttaque = LanguageManager.Instance.GetTexture("BoutonPrepaSelecTour") as Texture2D;
		boutonSelectionToursAttaqueOver = LanguageManager.Instance.GetTexture("BoutonPrepaSelecTourSurvole") as Texture2D;
		boutonSelectionToursAttaqueGrise = LanguageManager.Instance.GetTexture("BoutonPrepaSelecTourGrise") as Texture2D;
		boutonSelectionToursAttaqueSelec = LanguageManager.Instance.GetTexture("BoutonPrepaSelecTourActive") as Texture2D;
		boutonSelectionPouvoirsAttaque = LanguageManager.Instance.GetTexture("BoutonPrepaSelecPouvoir") as Texture2D;
		boutonSelectionPouvoirsAttaqueOver = LanguageManager.Instance.GetTexture("BoutonPrepaSelecPouvoirSurvole") as Texture2D;
		boutonSelectionPouvoirsAttaqueGrise = LanguageManager.Instance.GetTexture("BoutonPrepaSelecPouvoirGrise") as Texture2D;
		boutonSelectionPouvoirsAttaqueSelec = LanguageManager.Instance.GetTexture("BoutonPrepaSelecPouvoirActive") as Texture2D;
		boutonLancerAttaqueAttaque = LanguageManager.Instance.GetTexture("BoutonPrepaLancerAttaque") as Texture2D;
		boutonLancerAttaqueAttaqueOver = LanguageManager.Instance.GetTexture("BoutonPrepaLancerAttaqueSurvole") as Texture2D;

		
		//------------
		imageFond[0] = LanguageManager.Instance.GetTexture("FondPrepa") as Texture2D;
		imageFond[1] = LanguageManager.Instance.GetTexture("FondPrepaTour") as Texture2D;
		imageFond[2] = LanguageManager.Instance.GetTexture("FondPrepaPouvoir") as Texture2D;
		
		//Ajout de l'image de l'embuscade
		imageEmbuscade = LanguageManager.Instance.GetTexture("bandeauEmbuscade") as Texture2D;
		deuxiemeFondCroisade = LanguageManager.Instance.GetTexture("CachePrepaCroisade") as Texture2D;
		deuxiemeFondEmbuscade = LanguageManager.Instance.GetTexture("CachePrepaEmbuscade") as Texture2D;
		
		
		//recherche du gameObject soundsInterface	
		scriptSon = (JouerSonsInterface)GameObject.Find (CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
				
		//de base, il y a ni embuscade, ni croisade
		estCroisade = false;			
		estEmbuscade = false;					
		
		//vérifie si il y a croisade ou embuscade
		VerifCroisadeEmbuscade ();		
		
		//les tooltips ne se sont pas encore affichées
		afficheTooltipMonstre = false;
		
		//ensemble des tours sur l'ile, puis dans un second temps on rempli l'ensemble avec les bonnes icones
				ensembleToursPosees = Ile.ileActuelle.GetToursNom();
				ensembleIconesToursPosees = RecupererIconesToursParLeurNom(ensembleToursPosees);
				
		//mise par défaut de ses textures
				boutonAnnulerAttaqueActuel = boutonAnnulerAttaque;
				boutonPreparationAttaqueActuel = boutonPreparationAttaque;
				boutonSelectionToursAttaqueActuel = boutonSelectionToursAttaque;
				boutonSelectionPouvoirsAttaqueActuel = boutonSelectionPouvoirsAttaque;
				boutonLancerAttaqueAttaqueActuel = boutonLancerAttaqueAttaque;
				
				intClickCount = 0;
		
				// Step changes through PasserEtapeSuivant and PasserEtapePrecedant are refused
				// until this real-time delay has passed.
				tempsProchainChangement = Time.realtimeSinceStartup + CONSTANTES.TEMPSMINATTENTEPREPA;
				
				//ajadaption de l'écriture
				//la ou il y a des textes
		
				texteStyleHaut = new GUIStyle();
				texteStyleHaut.font = font;
				texteStyleHaut.fontSize = 40;
				texteStyleHaut.normal.textColor = Color.black;
				texteStyleHaut.alignment = TextAnchor.LowerCenter;
				
				texteStyleCategories = new GUIStyle();
				texteStyleCategories.font = font;
				texteStyleCategories.fontSize = 28;
				texteStyleCategories.normal.textColor = new Color(0.32f,0.27f,0.03f);
				texteStyleCategories.alignment = TextAnchor.MiddleCenter;
				
				texteStyleSuivantPrecedant = new GUIStyle();
				texteStyleSuivantPrecedant.font = font;		
				texteStyleSuivantPrecedant.fontSize = 18;
				texteStyleSuivantPrecedant.normal.textColor = Color.black;
				texteStyleSuivantPrecedant.alignment = TextAnchor.LowerCenter;



		//determine la liste des tooltips// pas de traduction
		tooltips = new string[] {"bouton1","bouton2","bouton3","bouton4","bouton5","bouton6","bouton7","bouton8"};	
		
		//création des tableaux des textures pour les boutons centraux pour les monstres
		boutons = new Texture2D[4];
		// Only this array literal is kept. The four default textures are the empty-slot look
		// restored by resets and double-clicks.
		boutons = new Texture2D[] {bouton1,bouton2,bouton3,bouton4};
		
		//création des tableaux des textures pour les boutons centraux pour les sorts
		boutonsPouvoirs = new Texture2D[4];
		boutonsPouvoirs = new Texture2D[] {boutonPouvoir1,boutonPouvoir2,boutonPouvoir3,boutonPouvoir4};
		
		//on vide le tableau des pouvoirs pour que rien ne soit posé par défaut
		ViderPouvoirs();
		//vidange du dock des tours
		Tours.ViderToursDock();
		
		//etape par défaut lors du chargement du HUD
		etape = 0;
		
		//on active pas le drag and drop de base, il faut forcément bougé la souris après avoir pris l'item pour que le drag and drop s'active sinon ce sont des click
		dragAndDropActive = false;
		
		//recupère la position des icones en colone par défaut pour les monstres
		positionIconeColoneActuelMonstres = new int[8];
		// These are column x positions inside the monster area, 65 px apart. The +648 offset is
		// added when drawing.
		positionIconeColoneActuelMonstres = new int[] {65,130,195,260,325,390,455,520};
		
		//recupère la position des icones en ligne par défaut pour les monstres
		positionIconeLigneActuelMonstres = new int[3];
		positionIconeLigneActuelMonstres = new int[] {270,335,400};
		
		//recupère la position des icones en colone par défaut pour les tours
		positionIconeColoneActuelTours = new int[5];
		positionIconeColoneActuelTours = new int[] {234,463,690,912,2979};
		
		//recupère la position des icones en ligne par défaut pour les tours
		positionIconeLigneActuelTours = new int[5];
		positionIconeLigneActuelTours = new int[] {328,408,488,637,766};
		
		//recupère la position des icones en colone par défaut pour les pouvoirs
		positionIconeColoneActuelPouvoirs = new int[8];
		positionIconeColoneActuelPouvoirs = new int[] {195,285,439,529,678,768,912,1002};
		
		//recupère la position des icones en ligne par défaut pour les pouvoirs
		positionIconeLigneActuelPouvoirs = new int[2];
		positionIconeLigneActuelPouvoirs = new int[] {328,418};
		
		//les tooltips des pouvoirs
		tooltipsFRPouvoirs = new Texture2D[CONSTANTES.NOMBREPOUVOIRS];
		tooltipsENPouvoirs = new Texture2D[CONSTANTES.NOMBREPOUVOIRS];
		
		for(int i = 0; i < CONSTANTES.NOMBREPOUVOIRS;i++)
		{
			tooltipsFRPouvoirs[i] = Resources.Load("TooltipsSorts/FR/"+Pouvoir.mesPouvoirs[i].GetNom(),typeof(Texture2D)) as Texture2D;		
			tooltipsENPouvoirs[i] = Resources.Load("TooltipsSorts/EN/"+ Pouvoir.mesPouvoirs[i].GetNom()+"_en",typeof(Texture2D)) as Texture2D;	
		}
		
		
		//subventionnenement des textures actuelles des boutons centraux
		
		//nombre de tours disponibles sur l'ile sélectionnée
		nombreToursDispos = Tours.NombreToursUtilisablesPossible();
		
		texturesBoutonsActuellesEtape2 = new Texture2D[nombreToursDispos];
		
		//le nombe de pouvoirs disponibles sur l'ile sélectionnée
		nombrePouvoirsDispos = Pouvoir.NombrePouvoirsUtilisablesPossible();
		
		texturesBoutonsActuellesEtape3 = new Texture2D[nombrePouvoirsDispos];
		
//liste des monstres déjas vus :		
		RecupererIconesDejaVus();
		//création des icones monstres pour l'affichage en bas
		CreerEnsembleIcone();
				
//remet les images par défaut pour les tours et les pouvoirs dans les boutons centraux
		
		ResetTexturesTours();
		
		ResetTexturesPouvoirs();
		
		bool francais = (LanguageManager.Instance.language == "fr");
		
		if(francais)
		{
			legendeEvo = legendeEvoFR;
			legendePrepa = legendePrepaFR;
		}
		else
		{
			legendeEvo = legendeEvoEN;
			legendePrepa = legendePrepaEN;
		}
		
		// The tutorial check runs half a second after Start, and estTutoAffiche stays false until
		// then.
		yield return new WaitForSeconds(0.5f);
		
		GameObject objetMission = GameObject.Find("Mission");
		if(objetMission)
		//il faut detecter si le script de mission est présent pour savoir si le tutoriel est affiché
		estTutoAffiche = objetMission.GetComponent(typeof(MissionPrepa));
	}
	
//méthode qui est appellées à l'affichage de l'ihm
	public void OnGUI()
	{
		//--------override des matrices de la caméra pour l'affichage-------------//
		Matrix4x4 oldMatrix = GUI.matrix;
		// Everything below is laid out on a fixed 1280x720 canvas and scaled to the real screen.
		// At 1920x1080 both factors are 1.5, so a button at x=110 lands at x=165 on screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280f,Screen.height/720f , 1));
		
		//groupe dans lequel l'image et la fenetre de déparat sont affichées
		GUI.BeginGroup(new Rect(0,0,1280,720));

		GUI.DrawTexture(new Rect(0, 0, 1280, 720), imageFond[etape]);

		GUI.EndGroup();
		
		
		//--------------------------------------------------//
		//groupe dans lequel les boutons sont affichés
		//--------------------------------------------------//
		
		GUI.BeginGroup(new Rect(0,0,1280,720));
			
			//test pour ne pas pouvoire annuler l'embuscade ou la croisade
			GUI.enabled = enableAnnuler;
		
			//style par défaut non selectionné pour les boutons de défilement des étapes
			if(etape == 0)
			{
				boutonPreparationAttaqueActuel = boutonPreparationAttaqueSelec;
				boutonSelectionToursAttaqueActuel = boutonSelectionToursAttaque;
				boutonSelectionPouvoirsAttaqueActuel = boutonSelectionPouvoirsAttaque;
			}
			else if(etape == 1)
			{
				boutonSelectionToursAttaqueActuel = boutonSelectionToursAttaqueSelec;
				boutonPreparationAttaqueActuel = boutonPreparationAttaque;
				boutonSelectionPouvoirsAttaqueActuel = boutonSelectionPouvoirsAttaque;
			}
			else if(etape ==2)
			{
				boutonSelectionPouvoirsAttaqueActuel = boutonSelectionPouvoirsAttaqueSelec;
				boutonPreparationAttaqueActuel = boutonPreparationAttaque;
				boutonSelectionToursAttaqueActuel = boutonSelectionToursAttaque;
			}
			
		
			//boutons de défilements des étapes, sur le HUD
			
				//bouton pour quitter le HUD
				if(!estEmbuscade && !estCroisade && GUI.Button(new Rect(0,0,103,97),new GUIContent(boutonAnnulerAttaqueActuel,"AnnulerAttaque"), skinBoutons.button))
				{
					scriptSon.JouerSonPierre();		
					Joueurs.vientDEtreCharge = true;
					Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
				}
			
				// RemplirDocks runs before etape changes, so it fills the dock of the step being
				// left. Leaving step 1 completes the tower dock, and leaving step 2 completes the
				// power dock.
				if(GUI.Button(new Rect(110,0,247,112),new GUIContent(boutonPreparationAttaqueActuel,"Preparation"), skinBoutons.button))
				{
					scriptSon.JouerSonPierre();
					this.RemplirDocks();
					etape = 0;
				}
			
				GUI.enabled = enableTour;
				if(GUI.Button(new Rect(386,0,249,112),new GUIContent(boutonSelectionToursAttaqueActuel,"SelectionTours"), skinBoutons.button))
				{
					scriptSon.JouerSonPierre();
					this.RemplirDocks();
					etape = 1;
				}

				GUI.enabled = enablePouvoir;
				if(GUI.Button(new Rect(659,0,250,112),new GUIContent(boutonSelectionPouvoirsAttaqueActuel,"SelectionPouvoirs"), skinBoutons.button))
				{
					scriptSon.JouerSonPierre();
					this.RemplirDocks();
					etape = 2;
				}
				
				GUI.enabled = enableLancerMission;
				if(GUI.Button(new Rect(935,0,246,112),new GUIContent(boutonLancerAttaqueAttaqueActuel,"LancerAttaque"), skinBoutons.button))
					StartCoroutine(LancerAttaque());
				
		GUI.EndGroup();
		
		//remise à zéro de la texture enabled
		GUI.enabled=true;
		
		//affichage des textes et des icones
		if(etape == 0)
		{			
			//nom de l'ile actuelle
			GUI.Label(new Rect(322,202,1,1), Ile.ileActuelle.GetNom(), texteStyleHaut);
			
			float espaceLigne;
			float espaceCarac;
			
			//affiche l'infamie du joueur
			espaceCarac= 104;
			GUI.Label(new Rect(espaceCarac,200,42,41),Joueurs.GetInfamieActuelle().ToString(), texteStyleSuivantPrecedant);
			espaceCarac= 124;
			GUI.Label(new Rect(espaceCarac,200,42,41),"/", texteStyleSuivantPrecedant);
			espaceCarac= 144;
			GUI.Label(new Rect(espaceCarac,200,42,41),Joueurs.GetInfamieMaxActuelle().ToString(), texteStyleSuivantPrecedant);
			
			//affiche la vie du nexus joueur
			espaceCarac= 331;
			GUI.Label(new Rect(espaceCarac,200,42,41),Ile.ileActuelle.GetVieNexus().ToString(), texteStyleSuivantPrecedant);
			espaceCarac= 351;
			GUI.Label(new Rect(espaceCarac,200,42,41),"/", texteStyleSuivantPrecedant);
			espaceCarac= 371;
			GUI.Label(new Rect(espaceCarac,200,42,41),Ile.ileActuelle.GetVieMaxNexus().ToString(), texteStyleSuivantPrecedant);
			
			//affiche le nombre de tours actuelle sur l'ile et le nb max
			espaceCarac= 491;
			GUI.Label(new Rect(espaceCarac,200,42,41),ensembleIconesToursPosees.Length.ToString(), texteStyleSuivantPrecedant);
			espaceCarac= 511;
			GUI.Label(new Rect(espaceCarac,200,42,41),"/" , texteStyleSuivantPrecedant);
			espaceCarac= 531;
			GUI.Label(new Rect(espaceCarac,200,42,41),Ile.ileActuelle.GetNombreToursMax().ToString(), texteStyleSuivantPrecedant);
					//nom du boss affiché directement// 
					
					
					
			GUI.Label(new Rect(155,630,100,5),ScriptsStrings.TravailTexteAAfficher(294, LanguageManager.Instance.GetTextValue(Ile.ileActuelle.GetTexteBoss()), texteStyleSuivantPrecedant), texteStyleSuivantPrecedant);
					
			
			//affiche l'image du chemin du bas
			if(RecupererIleChemin())
				GUI.DrawTexture(new Rect(385,511,217,177), RecupererIleChemin(),ScaleMode.ScaleToFit);
			
			//si il y a croisade ou embuscade, on cache l'ile d'attaque
			if(!estCroisade && !estEmbuscade){
					//affichage des informations sur l'ile attaquée

					int infamieMax = Ile.ileAttaquee.GetPuissanceInfamie()*CONSTANTES.MULTIPLICATEURINFAMIEMAX;
					GUI.Label(new Rect(1076,200,42,41),"+" + infamieMax.ToString(), texteStyleSuivantPrecedant);
					GUI.Label(new Rect(1153,200,42,41),"MAX", texteStyleSuivantPrecedant);

		       		GUI.Label(new Rect(969,202,1,1), Ile.ileAttaquee.GetNom(), texteStyleHaut);
					
					//affichage du texte de l'ile attaquée
					GUI.Label(new Rect(800,630,100,5), ScriptsStrings.TravailTexteAAfficher(294, LanguageManager.Instance.GetTextValue(Ile.ileAttaquee.GetTexteBoss()), texteStyleSuivantPrecedant), texteStyleSuivantPrecedant);
					
					//affiche l'image du haut
					GUI.DrawTexture(new Rect(1022,511,217,177), RecupererIleAttaquee(), ScaleMode.ScaleToFit);
				}
			else
			{
				if(estCroisade){
					GUI.DrawTexture(new Rect(0,0,1280,720), deuxiemeFondCroisade,ScaleMode.StretchToFill);
					// The crusade banner is drawn at half its texture size.
					GUI.DrawTexture(new Rect(753,468,imageCroisade.width/2,imageCroisade.height/2),imageCroisade);
				
				}
				
				else if(estEmbuscade){
					GUI.DrawTexture (new Rect(0,0,1280,720), deuxiemeFondEmbuscade,ScaleMode.StretchToFill);
					GUI.DrawTexture (new Rect(648, 76+ 400, 613, 200), imageEmbuscade);
				}
			}
			
			//pour affichage des icones monstres
			
			for(int i = 0; i < iconesMonstres.Length;i++)
			{
			
				// Monster icons go 8 per row. For example i=10 gives row 1 (y=335) and column 2
				// (x=195+648=843). Three rows exist, so more than 24 enemies in a wave would index
				// past the row table.
				espaceLigne = positionIconeLigneActuelMonstres[(int) (i/8)];
				//on prend le reste de la division en tiennt pas compte de la comme et en prenant le nombre inférieur dans le cas d'un décimal
				espaceCarac = positionIconeColoneActuelMonstres[ i%8];
				
				// Enemies that have been seen use their texture name as tooltip, so identical
				// enemies share it. Unknown enemies get the index appended, because they all share
				// the ennemiInconnu texture and need a distinct tooltip each.
				if(afficherTooltipsMonstres[i])
					GUI.Button(new Rect(espaceCarac + 648,espaceLigne, 62, 62), new GUIContent(iconesMonstres[i], iconesMonstres[i].name), skinBoutons.button);
				else
					//on met le i pour avoir une valeur unique comme nom de tooltip
					GUI.Button(new Rect(espaceCarac + 648,espaceLigne, 62, 62), new GUIContent(iconesMonstres[i], iconesMonstres[i].name + i.ToString()), skinBoutons.button);
			}
			
			//pour affichage des tooltips monstres
			for(int i = 0; i < iconesMonstres.Length;i++)
			{
				
				espaceLigne = positionIconeLigneActuelMonstres[(int) (i/8)];
				// For the last icon of a row, where (i+1)%8==0, the tooltip is anchored on the
				// previous column. For example i=7 uses column 6 (x=455) instead of 520.
				switch ((i+1)%8)
				{
				case 0:
					espaceCarac = positionIconeColoneActuelMonstres[(i-1)%8];
					break;
				default:
					espaceCarac = positionIconeColoneActuelMonstres[ i%8];
					break;
					
				}
				if(GUI.tooltip == iconesMonstres[i].name)
				{
					afficheTooltipMonstre = true;
					
					// Here 648+31 is the centre of the 62 px icon. The tooltip is drawn at half
					// size, so subtracting width/4 centres it. For example a 400 px wide tooltip
					// is drawn 200 wide, starting 100 left of the centre.
					GUI.DrawTexture(new Rect(espaceCarac + 648 + 31 - tooltipsMonstres[i].width/4 ,espaceLigne, tooltipsMonstres[i].width/2,tooltipsMonstres[i].height/2), tooltipsMonstres[i]);
				}
				else if(GUI.tooltip == iconesMonstres[i].name + i.ToString())
				{
					afficheTooltipMonstre = true;
					
					GUI.DrawTexture(new Rect(espaceCarac + 648 + 31 - tooltipsMonstres[i].width/4 ,espaceLigne, tooltipsMonstres[i].width/2,tooltipsMonstres[i].height/2), tooltipsMonstres[i]);
				}
			}
			
	//pour affichage des icones des tours (en bas)
			
				if(ensembleIconesToursPosees.Length != 0)
					{
						float espaceLigne_terrain = 0 ;
						float espaceCarac_terrain= 0;
						
						
						for(int i = 0; i < ensembleIconesToursPosees.Length; i++)
						{
							// Towers already on the player's island reuse the monster grid without
							// the +648 offset, so they appear on the left half. The limit is again
							// 24 icons.
							espaceLigne_terrain = positionIconeLigneActuelMonstres[i/8];
							
							espaceCarac_terrain = positionIconeColoneActuelMonstres[ i%8];
							
							GUI.Button(new Rect(espaceCarac_terrain , espaceLigne_terrain, 62, 62), new GUIContent(ensembleIconesToursPosees[i], ensembleIconesToursPosees[i].name), skinBoutons.button);
						}
					}
				
		}
	//---------------------------------------
			//AFFICHAGE DE L'ETAPE 2 DU HUD
			
			//AFFICHAGE DES ICONES DE TOURS
		else if(etape == 1)
		{
			float espaceLigne;
			float espaceCarac;
			
			if(Joueurs.GetNombreGraines() > 0)
			{
				// The seed textures are indexed by the player's force values, so imagesGraines
				// needs an entry for every value those can take.
				GUI.DrawTexture(new Rect(236,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.MORT)],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(465,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.GUERRE)],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(693,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.PESTE)],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(916,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.FAMINE)],ScaleMode.StretchToFill);
			}
			
			//pour affichage des icones de tours
			for(int i = 0; i < CONSTANTES.NOMBRETOURSDIFFERENTES;i++){
				
				// The tower grid has 5 columns. For example i=6 gives row 1 (y=408) and column 1
				// (x=463).
				espaceLigne = positionIconeLigneActuelTours[(int) (i/5)];
				//on prend le reste de la division en tiennt pas compte de la comme et en prenant le nombre inférieur dans le cas d'un décimal
				espaceCarac = positionIconeColoneActuelTours[ i%5];
				
				if(Tours.mesTours[i].EstDisponible()){
					//test pour savoir si la texture doit être alumé ou non
					if(EstDansDockTour(Tours.mesTours[i]))
					  	GUI.Button(new Rect(espaceCarac,espaceLigne, 70, 70), new GUIContent(((TourelleGenerique)Tours.mesTours[i].GetPrefab().GetComponent(typeof(TourelleGenerique))).iconeTourSelectionnee, Tours.mesTours[i].GetNomTour()), skinBoutons.button);
					else
						GUI.Button(new Rect(espaceCarac,espaceLigne, 70, 70), new GUIContent(((TourelleGenerique)Tours.mesTours[i].GetPrefab().GetComponent(typeof(TourelleGenerique))).iconeTourNonSelectionnee, Tours.mesTours[i].GetNomTour()), skinBoutons.button);
				}
				else
					GUI.Button(new Rect(espaceCarac,espaceLigne, 70,70), new GUIContent(textureTourNon, "nonDispo"), skinBoutons.button);
				
				
				
				if(GUI.tooltip == Tours.mesTours[i].GetNomTour()){
					
					GUI.DrawTexture(new Rect(0,607,1280,73),legendeEvo);
					
					int coefficient = 0;
					//si le tutoriel est affiché
					if(estTutoAffiche) 
						coefficient = 80;
					if(LanguageManager.Instance.language == "fr")
						GUI.DrawTexture(new Rect(espaceCarac - 44, espaceLigne - 160 + coefficient, 160, 180), ((TourelleGenerique)Tours.mesTours[i].GetPrefab().GetComponent(typeof(TourelleGenerique))).infoBulleFR);
					else
						GUI.DrawTexture(new Rect(espaceCarac - 44, espaceLigne - 160 + coefficient, 160, 180), ((TourelleGenerique)Tours.mesTours[i].GetPrefab().GetComponent(typeof(TourelleGenerique))).infoBulleEN);
				}
			}	
			
		}
		else if(etape == 2)
		{
			float espaceLigne;
			float espaceCarac;
			
			//affiche les couleurs des graines de l'ile actuelle
			if(Joueurs.GetNombreGraines() > 0)
			{
				GUI.DrawTexture(new Rect(240,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.MORT)],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(485,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.GUERRE)],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(723,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.PESTE)],ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(959,288, 64,29), imagesGraines[Joueurs.GetForce(CONSTANTES.FAMINE)],ScaleMode.StretchToFill);
			}
			
			//pour affichage des icones de pouvoirs
			for(int i = 0; i < CONSTANTES.NOMBREPOUVOIRS;i++)
				if(i!=9)
			{
				// The power grid has 8 columns and 2 rows, so at most 16 powers can be placed. For
				// example i=9 would be row 1 and column 1 (x=285).
				espaceLigne = positionIconeLigneActuelPouvoirs[(int) (i/8)];
				//on prend le reste de la division en tiennt pas compte de la comme et en prenant le nombre inférieur dans le cas d'un décimal
				espaceCarac = positionIconeColoneActuelPouvoirs[ i%8];
				
	//----------------------------------------//		
				//test pour savoir si la texture doit être alumé ou non
				if(Pouvoir.mesPouvoirs[i].EstDisponible())
				{
					if(EstDansDockPouvoir(Pouvoir.mesPouvoirs[i]))
						GUI.Button(new Rect(espaceCarac,espaceLigne, 70, 70), new GUIContent(Pouvoir.mesPouvoirs[i].GetIconeActif(), Pouvoir.mesPouvoirs[i].GetNom()), skinBoutons.button);
					else
						GUI.Button(new Rect(espaceCarac,espaceLigne, 70, 70), new GUIContent(Pouvoir.mesPouvoirs[i].GetIconePassif(), Pouvoir.mesPouvoirs[i].GetNom()), skinBoutons.button);
				}
				else
				{
					GUI.Button(new Rect(espaceCarac,espaceLigne, 70, 70), new GUIContent(texturePouvoirNon, "nonDispo"), skinBoutons.button);
				}
	//------------------------------------------//	

				//affichage des tooltips des pouvoirs	
			if(GUI.tooltip == Pouvoir.mesPouvoirs[i].GetNom())
			{
				GUI.DrawTexture(new Rect(0,607,1280,73),legendeEvo);
				
				int coefficient = 0;
				
				if(LanguageManager.Instance.language == "fr")
					GUI.DrawTexture(new Rect(espaceCarac - 44 + a,espaceLigne - 160 + coefficient, 160, 180), tooltipsFRPouvoirs[i]);
				else
					GUI.DrawTexture(new Rect(espaceCarac - 44,espaceLigne - 160 + coefficient, 160, 180), tooltipsENPouvoirs[i]);
			}
			}
			
			
		}
		
	//---------------------------------------
		
		//---------------------------------------
			//AFFICHAGE DES BOUTONS DE L ETAPE 2 ET 3 // et reset 
		GUI.BeginGroup(new Rect(290, 600, 700, 200));
		
			int categ;
		
			if(etape == 1)
			{						
				espacement = 0;
			
				for(categ=0;categ < nombreToursDispos; categ++)
				{	
					// Slot x steps by 100 (espacement*50 with +2 per slot), giving 130, 230, 330
					// and 430. The reset button follows directly after the last slot.
					GUI.Button(new Rect(130+(espacement*50),40,70,70),new GUIContent(texturesBoutonsActuellesEtape2[categ],tooltips[categ]),skinBoutons.button);
					espacement+=2;
				}
			
				if(GUI.Button(new Rect(130+(espacement*50),50,50,50),textureBoutonReset, skinBoutons.button))
				{
					ResetTexturesTours();
					ResetTours();
				}
			}
			
			if(etape == 2)
			{
				// Clearing the tower selection every frame in step 2 keeps a tower picked in step
				// 1 from being dropped into a power slot.
				tourSelectionnee = null;
				
				espacement = 0;
			
				for(categ = 0;categ < nombrePouvoirsDispos; categ++)
				{	
					//il faut mettre 4 sur toosTooltip car dans le premier GUI il y a deja les 4 premieres texture des tours
					GUI.Button(new Rect(130+(espacement*50),40,70,70),new GUIContent(texturesBoutonsActuellesEtape3[categ],tooltips[4+categ]),skinBoutons.button);
					espacement+=2;
				}
				
				if(GUI.Button(new Rect(130+(espacement*50),50,50,50),textureBoutonReset, skinBoutons.button))
				{
					ResetTexturesPouvoirs();
					ResetPouvoirs();
				}
			}
		
		GUI.EndGroup();
		
		//--------------------------------------------------//
		//FIN groupe dans lequel les boutons sont affichés
		//--------------------------------------------------//
		
		//--------------------------------------------------//
		//affichage de l'icone en cours de drag and drop des pouvoirs et des tours
		//--------------------------------------------------//

		//on remet la matrice d'origine
		GUI.matrix = oldMatrix;
		//si rien n'est pris, il n'y a pas d'images à afficher, c'est null
		// Copied on each repaint, so it is empty when no control is under the mouse.
		if(Event.current.type == EventType.Repaint)
			tooltipActuel = GUI.tooltip;
		
		// The dragged icon follows the mouse in screen pixels, centred by the 40 px offset on an
		// 80 px square.
		if(iconeSousSouris != null)
		{
			//la position de la souris quand il y a une image sous elle, l'image ne doit pas être over(survolé)
			Vector2 posSouris = RecupererPosition();
			//on rajoute 40px d'offset pour positionner l'image plus proprement sous la souris
			
			GUI.DrawTexture(new Rect(posSouris.x - 40, posSouris.y - 40, 80, 80), iconeSousSouris);
		}
		
	//permet d'appeler les fonctions liées aux boutons : Utilise la liste cachée de la GUI pour cela.
		if (Event.current.type == EventType.Repaint)
			if (GUI.tooltip != lastTooltip)
			{
				if (lastTooltip != string.Empty)
					SendMessage((lastTooltip + "OnMouseOut"), SendMessageOptions.DontRequireReceiver);
				if (GUI.tooltip != string.Empty)
					SendMessage((GUI.tooltip + "OnMouseOver"), SendMessageOptions.DontRequireReceiver);
				lastTooltip=GUI.tooltip;
			}

	}
	
//méthode qui est appellée à chaque étape de la boucle principale de Unity
	public void Update()
	{
		if(etape == 1)
		{
			//prend la tour
			if(Input.GetMouseButtonDown(0))
				PrendreTour();
			//le clik gauche appuyé continue d'appeller cette méthode, on va vérifier si la souris s'est déplacée suffisamment pour envisager le drag and drop
			if(Input.GetMouseButton(0))
				VerificationDeDeplacement();
			//pose la tour à l'endroit ou se situe le draged
			if(Input.GetMouseButtonUp(0))
				PoserTourOuSort();
		}
		
		if(etape == 2)
		{
			//prend le pouvoir
			if(Input.GetMouseButtonDown(0))
				PrendrePouvoir();
			//le clik gauche appuyé continue d'appeller cette méthode, on va vérifier si la souris s'est déplacée suffisamment pour envisager le drag and drop
			if(Input.GetMouseButton(0))
				VerificationDeDeplacement();
			//pose le pouvoir à l'endroit ou se situe le draged
			if(Input.GetMouseButtonUp(0))
				PoserTourOuSort();
		}
		
		if(Input.GetButtonUp(CONSTANTES.CLICGAUCHE))
		{
			Click();
		}
	}
	
	//méthode qui prend une tour
	private void PrendreTour()
	{
		//si la tooltip est celui d'une tour non dispo, une tooltip liée à un bouton, il n'y a pas de tour, ou alors il n'y a rien de pris pour positionner sur une carte, FIN
		if(tooltipActuel == "nonDispo" || tooltipActuel == string.Empty || tooltipActuel == null || tooltipActuel == "bouton1" || tooltipActuel =="bouton2" || tooltipActuel == "bouton3" || tooltipActuel =="bouton4" || tooltipActuel == "bouton5" || tooltipActuel == "bouton6" || tooltipActuel == "bouton7"|| tooltipActuel == "bouton8" || tooltipActuel == "AnnulerAttaque" || tooltipActuel == "Preparation" || tooltipActuel == "SelectionTours" || tooltipActuel == "SelectionPouvoirs" || tooltipActuel == "LancerAttaque")
		return;
		
		//le nom de l'icone à drag and drop correpond au nom de la tooltip (le nom donné à la tour à sa création)
		nomIconeDragAndDrop = tooltipActuel;
		//on met la position de départ du pointeur de la souris
		position = RecupererPosition();
		//l'icone sous la souris est une icone de tour non sélécté, par défaut la première en premier son prefab en deuxième
		iconeSousSouris = ((TourelleGenerique)Tours.GetTour(nomIconeDragAndDrop,1).GetPrefab().GetComponent(typeof(TourelleGenerique))).iconeTourNonSelectionnee;
		
		//renvoit la tour avec son prefab correspondant au nom de la tour
		tourSelectionnee = Tours.GetTour(nomIconeDragAndDrop,1);
	}
	
	//méthode qui prends un pouvoir
	private void PrendrePouvoir()
	{
		if(tooltipActuel == "nonDispo" || tooltipActuel == string.Empty || tooltipActuel == null || tooltipActuel == "bouton1" ||tooltipActuel == "bouton2" || tooltipActuel == "bouton3"||  tooltipActuel == "bouton4" || tooltipActuel == "bouton5" || tooltipActuel == "bouton6" ||  tooltipActuel == "bouton7" || tooltipActuel == "bouton8" || tooltipActuel == "AnnulerAttaque" || tooltipActuel == "Preparation" || tooltipActuel == "SelectionTours" || tooltipActuel == "SelectionPouvoirs" || tooltipActuel == "LancerAttaque")
			return;
		else if(EstDansDockPouvoir(Pouvoir.GetPouvoir(tooltipActuel)))
		{
			ResetDragAndDrop();
			return;
		}
		
		//le nom de l'icone à drag and drop correpond au nom de la tooltip (le nom donné au pouvoir à sa lors de sa création)
		nomIconeDragAndDrop = tooltipActuel;
		//on met la position de départ du pointeur de la souris
		position = RecupererPosition();
		//l'icone sous la souris est l'icone passif du pouvoir
		iconeSousSouris = Pouvoir.GetPouvoir(nomIconeDragAndDrop).GetIconePassif();
		
		//recupération du pouvoir en elle même et non juste sa texture
		pouvoirSelectionne = Pouvoir.GetPouvoir(nomIconeDragAndDrop);
	}
	
	//méthode qui permet de réinitialiser les différentes variables pour drag and drop
	private void ResetDragAndDrop()
	{
		nomIconeDragAndDrop = string.Empty;
		position = Vector2.zero;
		iconeSousSouris = null;
		tourSelectionnee = null;
		pouvoirSelectionne = null;
		tooltipActuel = string.Empty;
	}
	
	//méthode qui permet de d'avoir la position de la souris
	private Vector2 RecupererPosition()
	{
		// Input.mousePosition has its origin at the bottom-left, while GUI uses the top-left, so y
		// is flipped. No 1280x720 scaling is applied, which is why the dragged icon is drawn after
		// GUI.matrix is restored.
		return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}
	
	//méthode qui permet de déterminer si la souris s'est beaucoup déplacée
	private void VerificationDeDeplacement()
	{
		//la différence de position de la souris avec celle d'origine pour le click de l'item à drag and drop
		float positionDeTournageSouris = (position - RecupererPosition()).SqrMagnitude();
		
		//si il y a un nom d'item déja sélectionné direct il faut que la souris se soit assez deplacée pour avoir le vrai drag and drop
		if(nomIconeDragAndDrop != string.Empty && positionDeTournageSouris > 10)
		{
			dragAndDropActive = true;
		}
	}
	
	//méthode qui permet de poser la tour à l'endroit ou se situe le pointeur de la souris lors du drag and drop
	private void PoserTourOuSort()
	{
		//si il y a bien une image affiché sous la souris on peut commencer
		if(iconeSousSouris != null && tourSelectionnee != null && !EstDejaTourPosee(tourSelectionnee))
			if(tooltipActuel == "bouton1")
			{
				texturesBoutonsActuellesEtape2[0] = iconeSousSouris;
				
				Tours.toursDock[0] = tourSelectionnee;
				
				ResetDragAndDrop();
				
				scriptSon.JouerSonBois();
			}
			
			else if(tooltipActuel == "bouton2")
			{
				texturesBoutonsActuellesEtape2[1] = iconeSousSouris;
				
				Tours.toursDock[1] = tourSelectionnee;

				ResetDragAndDrop();
				scriptSon.JouerSonBois();
			}
			
			else if(tooltipActuel == "bouton3")
			{
				texturesBoutonsActuellesEtape2[2] = iconeSousSouris;
				
				Tours.toursDock[2] = tourSelectionnee;
				
				ResetDragAndDrop();
				scriptSon.JouerSonBois();
			}
			
			else if(tooltipActuel == "bouton4")
			{
				texturesBoutonsActuellesEtape2[3] = iconeSousSouris;
				
				Tours.toursDock[3] = tourSelectionnee;

				ResetDragAndDrop();
				scriptSon.JouerSonBois();
			}
			else if (tooltipActuel == string.Empty)
				ResetDragAndDrop();

		
		// This is the same rule for powers. Only bouton5..bouton8 accept a power.
		if(iconeSousSouris != null && pouvoirSelectionne != null && !EstDejaPouvoirPose(pouvoirSelectionne))
			if(tooltipActuel == "bouton5")
			{
				texturesBoutonsActuellesEtape3[0] = iconeSousSouris;
				
				Pouvoir.pouvoirsDock[0] = pouvoirSelectionne;
				ResetDragAndDrop();
				
				scriptSon.JouerSonBois();
			}
			
			else if(tooltipActuel == "bouton6")
			{
				texturesBoutonsActuellesEtape3[1] = iconeSousSouris;
				
				
				Pouvoir.pouvoirsDock[1] = pouvoirSelectionne;
				
				ResetDragAndDrop();
				scriptSon.JouerSonBois();
			}
			
			else if(tooltipActuel == "bouton7")
			{
				texturesBoutonsActuellesEtape3[2] = iconeSousSouris;
				
				
				Pouvoir.pouvoirsDock[2] = pouvoirSelectionne;
				
				ResetDragAndDrop();
				scriptSon.JouerSonBois();
			}
			
			else if(tooltipActuel == "bouton8")
			{
				texturesBoutonsActuellesEtape3[3] = iconeSousSouris;
				
				
				Pouvoir.pouvoirsDock[3] = pouvoirSelectionne;
				
				ResetDragAndDrop();
				scriptSon.JouerSonBois();
			}
			else if (tooltipActuel == string.Empty)
				ResetDragAndDrop();
	}
	
	//méthode qui permet de inialiser les tours du dock
	private void ResetTours()
	{
		for(int i = 0; i < Tours.toursDock.Length; i++)
			Tours.toursDock[i] = null;
	}
	
	//méthode qui permet d'initialiser les pouvoirs du dock
	private void ResetPouvoirs()
	{
		for(int i = 0; i < Pouvoir.pouvoirsDock.Length; i++)
			Pouvoir.pouvoirsDock[i] = null;
	}
	
	//méthode qui permet de remettre les textures par défauts pour les boutons des tours
	private void ResetTexturesTours()
	{
		// This copies from the 4-entry default array, so nombreToursDispos above 4 would index
		// past it. The same applies to powers below.
		for(int i = 0; i < nombreToursDispos; i++)
			texturesBoutonsActuellesEtape2[i] = boutons[i];
	}
	
	//methode qui permet de remettre les textures par défaut pour les boutons des pouvoirs
	private void ResetTexturesPouvoirs()
	{
		for(int i = 0; i < nombrePouvoirsDispos; i++)
			texturesBoutonsActuellesEtape3[i] = boutonsPouvoirs[i];
	}
	
	//méthode qui permet de passer à l'étape du HUD suivante
	private void PasserEtapeSuivant()
	{
		//si le temps de passage d'un état à l'autre du hud n'est pas passé, FIN	
		if(Time.realtimeSinceStartup < tempsProchainChangement)
			return;
		else
			tempsProchainChangement = Time.realtimeSinceStartup + CONSTANTES.TEMPSMINATTENTEPREPA;
		
		//etape max pour le HUD c'est 3, sauf que la dernière étape est pour commencer l'attaque à tel ile
		if(etape < 3)
			etape += 1;
		else
			Application.LoadLevel(Ile.ileActuelle.GetNom());
	}
	
	//méthode qui permet de passer à l'étape précédente du HUD
	private void PasserEtapePrecedant()
	{
		//si le temps de passage d'un état à l'autre du hud n'est pas passé, FIN	
		if(Time.realtimeSinceStartup < tempsProchainChangement)
			return;
		else
			tempsProchainChangement = Time.realtimeSinceStartup + CONSTANTES.TEMPSMINATTENTEPREPA;
		
		//au chargement du HUD etape = 0 donc pas besoin de décrementer si inférieur ou egal a 0
		if(etape > 0)
			etape -= 1;
	}
	
	/// <summary>
	/// The attacked island's wave is looked up by name. Its enemy list sizes every monster array
	/// built in CreerEnsembleIcone.
	/// </summary>
	private void RecupererIconesDejaVus()
	{
		//liste des monstres déjas vus :		
		ennemisVus = Joueurs.GetEnnemisVus();
		Vague vague = Vague.GetVagueWithNom(Ile.ileAttaquee.GetVague());
		//pour avoir la liste des monstres de la vague
				ennemisVague = vague.GetEnnemisVague();
			
	}
	
	void CreerEnsembleIcone()
	{
//création des icones monstres pour l'affichage en bas
		
		iconesMonstres = new Texture2D[ennemisVague.Length];
		
		afficherTooltipsMonstres = new bool[ennemisVague.Length];
		
		tooltipsMonstres = new Texture2D[ennemisVague.Length];
		
		// French tooltips live at the folder root and English ones under "En/". For other
		// languages the null prefix concatenates as empty, so the French path is used.
		string langue = null;
		if(LanguageManager.Instance.language == "fr")
		{
			langue = "";
		}
		else if(LanguageManager.Instance.language == "en")
		{
			langue = "En/";
		}
			
	for(int i = 0; i < ennemisVague.Length; i++)
		{
			// A null list of seen enemies makes every enemy unknown.
			if(EstDansListe(ennemisVague[i],ennemisVus))
			{
				iconesMonstres[i] = Resources.Load("IconesEnnemis/" + ennemisVague[i],typeof(Texture2D)) as Texture2D;
				
				// A missing enemy icon is only logged, and the null entry stays in iconesMonstres.
				if(iconesMonstres[i] == null)
					Debug.Log(ennemisVague[i]);
				
				
				afficherTooltipsMonstres[i] = true;
				
				//preparation de la tooltip du monstre/soldat, Seul les monstres déjà vu ont leur tooltip
				tooltipsMonstres[i] = Resources.Load("TooltipsMonstres/"+ langue+ ennemisVague[i],typeof(Texture2D)) as Texture2D;
			}
			else
			{
				iconesMonstres[i] = ennemiInconnu;
				
				afficherTooltipsMonstres[i] = false;
				
				// Unknown enemies get the generic tooltip texture but are flagged not to show
				// their own.
				tooltipsMonstres[i] = Resources.Load("TooltipsMonstres/"+ langue+"EnnemiInconnu",typeof(Texture2D)) as Texture2D;
			}
		}
	}
	
	/// <summary>
	/// An exact string match is needed, and a null list gives false.
	/// </summary>
	bool EstDansListe(string nom,string[] liste)
	{
		bool reponse = false;
		if(liste != null)
		{
			for(int i = 0;i < liste.Length; i++)
				if(nom == liste[i]){
					reponse = true;
					break;
				}
		}
		return reponse;
	}
	
	/// <summary>
	/// This empties every power slot. It is used once in Start.
	/// </summary>
	private void ViderPouvoirs()
	{
		for(int i = 0; i < Pouvoir.pouvoirsDock.Length; i++)
			Pouvoir.pouvoirsDock[i] = null;
	}
	
	void Click()
	{
		// Only the first click starts the checker coroutine. Later clicks within its 0.4 s window
		// just raise the count.
		if (intClickCount==0)
		{
			intClickCount++;
			StartCoroutine("mCheckMouseClick");
		}
		else
			intClickCount++;
	}

	IEnumerator mCheckMouseClick()
	{
		if (intClickCount==1)
		{
		//pour avoir un poil plus de précision d'attente
		yield return new WaitForSeconds(0.4f);
			// Two or more clicks within 0.4 s count as a double-click. On a slot it empties that
			// slot and restores its default texture. Anywhere else it adds the selected item to
			// the first free slot.
			if (intClickCount > 1)
			{
				if(etape == 1)
				{
				
					if(tooltipActuel == "bouton1")
					{
						Tours.toursDock[0] = null;
						texturesBoutonsActuellesEtape2[0] = boutons[0];
					}
					else if(tooltipActuel == "bouton2")
					{
						Tours.toursDock[1] = null;
						texturesBoutonsActuellesEtape2[1] = boutons[1];
					}			
					else if(tooltipActuel == "bouton3")
					{
						Tours.toursDock[2] = null;
						texturesBoutonsActuellesEtape2[2] = boutons[2];
					}	
					else if(tooltipActuel == "bouton4")
					{
						Tours.toursDock[3] = null;
						texturesBoutonsActuellesEtape2[3] = boutons[3];
					}
					else if(tourSelectionnee != null)
						RajouterTour();
				}
				else if(etape == 2)
				{
			
					if(tooltipActuel == "bouton5")
					{
						Pouvoir.pouvoirsDock[0] = null;
						texturesBoutonsActuellesEtape3[0] = boutonsPouvoirs[0];
					}
					else if(tooltipActuel == "bouton6")
					{
						Pouvoir.pouvoirsDock[1] = null;
						texturesBoutonsActuellesEtape3[1] = boutonsPouvoirs[1];
					}			
					else if(tooltipActuel == "bouton7")
					{
						Pouvoir.pouvoirsDock[2] = null;
						texturesBoutonsActuellesEtape3[2] = boutonsPouvoirs[2];
					}	
					else if(tooltipActuel == "bouton8")
					{
						Pouvoir.pouvoirsDock[3] = null;
						texturesBoutonsActuellesEtape3[3] = boutonsPouvoirs[3];
					}
					else if(pouvoirSelectionne != null)
						RajouterSort();
				}
				
				intClickCount = 0;
				
				ResetDragAndDrop();
			}
		
			else
			{
				// A single click ends with the drag state reset. A drop, if any, was already
				// handled on mouse up in Update.
				intClickCount = 0;
				
				ResetDragAndDrop();
			}
		}
	}
	
	private void RajouterTour()
	{
		// Slots are tried in order 0 to 3 and only the first empty one is considered. When every
		// slot is full, nothing happens.
		if(Tours.toursDock[0] == null)
		{
			if(!EstDejaTourPosee(tourSelectionnee))
			{
				texturesBoutonsActuellesEtape2[0] = iconeSousSouris;
				
				Tours.toursDock[0] = tourSelectionnee;
					scriptSon.JouerSonBois();
			}
		}
		else if(Tours.toursDock[1] == null)
		{
			if(!EstDejaTourPosee(tourSelectionnee))
			{
				texturesBoutonsActuellesEtape2[1] = iconeSousSouris;
				
				Tours.toursDock[1] = tourSelectionnee;
					scriptSon.JouerSonBois();
			}
		}
		else if(Tours.toursDock[2] == null)
		{
			if(!EstDejaTourPosee(tourSelectionnee))
			{
				texturesBoutonsActuellesEtape2[2] = iconeSousSouris;
				
				Tours.toursDock[2] = tourSelectionnee;
					scriptSon.JouerSonBois();
			}
		}
		else if(Tours.toursDock[3] == null)
			if(!EstDejaTourPosee(tourSelectionnee))
			{
				texturesBoutonsActuellesEtape2[3] = iconeSousSouris;
				
				Tours.toursDock[3] = tourSelectionnee;
					scriptSon.JouerSonBois();
			}
	}
	
	/// <summary>
	/// Towers are compared by reference, so the same Tour object cannot take two slots.
	/// </summary>
	private bool EstDejaTourPosee(Tour tour)
	{
		for(int i = 0; i < Tours.toursDock.Length; i++)
			if(Tours.toursDock[i] == tour)
			{
				Debug.Log("tour déjà posée");
				return true;
			}
		return false;
	}
	
	private void RajouterSort()
	{
		if(Pouvoir.pouvoirsDock[0] == null)
		{
			if(!EstDejaPouvoirPose(pouvoirSelectionne))
			{
				texturesBoutonsActuellesEtape3[0] = iconeSousSouris;
				
				Pouvoir.pouvoirsDock[0] = pouvoirSelectionne;
					scriptSon.JouerSonBois();
			}
			
		}
		else if(Pouvoir.pouvoirsDock[1] == null)
		{
			if(!EstDejaPouvoirPose(pouvoirSelectionne))
			{
				texturesBoutonsActuellesEtape3[1] = iconeSousSouris;
				
				Pouvoir.pouvoirsDock[1] = pouvoirSelectionne;
					scriptSon.JouerSonBois();
			}
		}
		else if(Pouvoir.pouvoirsDock[2] == null)
		{
			if(!EstDejaPouvoirPose(pouvoirSelectionne))
			{
				texturesBoutonsActuellesEtape3[2] = iconeSousSouris;
				
				Pouvoir.pouvoirsDock[2] = pouvoirSelectionne;
					scriptSon.JouerSonBois();
			}
		}
		else if(Pouvoir.pouvoirsDock[3] == null)
			if(!EstDejaPouvoirPose(pouvoirSelectionne))
			{
				texturesBoutonsActuellesEtape3[3] = iconeSousSouris;
				
				Pouvoir.pouvoirsDock[3] = pouvoirSelectionne;
					scriptSon.JouerSonBois();
			}
	}
	
	private bool EstDejaPouvoirPose(Pouvoir pouvoir)
	{
		for(int i = 0; i < Pouvoir.pouvoirsDock.Length; i++)
			if(Pouvoir.pouvoirsDock[i] == pouvoir)
			{
				Debug.Log("pouvoir déjà posé");
				return true;
			}
		return false;
	}
	
	private Texture2D[] RecupererIconesToursParLeurNom(string[] toursNom)
	{
		Texture2D[] reponse = new Texture2D[toursNom.Length];
		for(int i = 0; i < toursNom.Length; i++)
		{
			for(int j = 0; j < Tours.mesTours.Length; j++)
				if(Tours.mesTours[j].GetNomTour() != CONSTANTES.NOMTOURVIDE && toursNom[i] == Tours.mesTours[j].GetPrefab().name){
					reponse[i] = ((TourelleGenerique)Tours.mesTours[j].GetPrefab().GetComponent(typeof(TourelleGenerique))).iconeTourNonSelectionnee;
					break;
				}
		}
		return reponse;
	}
	
	//return true si le dock est plein de tours ou faux si il y a encore de la place dans le dock
	private bool EstDockToursPlein()
	{
		// Only the first nombreToursDispos slots count, so the dock is full when those are all
		// set.
		for(int i = 0; i < nombreToursDispos; i++)
		{
			if(Tours.toursDock[i] == null)
				return false;
		}
		return true;
	}
	//return true si le dock est plein de pouvoirs ou faux si il y a encore de la place dans le dock
	private bool EstDockPouvoirsPlein()
	{
		for(int i = 0; i < nombrePouvoirsDispos; i++)
		{
			if(Pouvoir.pouvoirsDock[i] == null)
				return false;
		}
		return true;
	}
	
	private void RemplirDockTours()
	{
		for(int i = 0; i < nombreToursDispos; i++)
		{
			if(Tours.toursDock[i] == null)
			{
				// Empty slots are filled with available towers not yet docked, taken in mesTours
				// order.
				for(int j = 0; j < CONSTANTES.NOMBRETOURSDIFFERENTES; j++)
					if(!EstDansDockTour(Tours.mesTours[j]) && Tours.mesTours[j].EstDisponible())
					{
						texturesBoutonsActuellesEtape2[i] = ((TourelleGenerique)Tours.mesTours[j].GetPrefab().GetComponent(typeof(TourelleGenerique))).iconeTourNonSelectionnee;
						Tours.toursDock[i] = Tours.mesTours[j];
						break;
					}
			}
		}
	}
	
	private void RemplirDockPouvoirs()
	{
		for(int i = 0; i < nombrePouvoirsDispos; i++)
		{
			if(Pouvoir.pouvoirsDock[i] == null)
			{
				for(int j = 0; j < CONSTANTES.NOMBREPOUVOIRS; j++)
					if(!EstDansDockPouvoir(Pouvoir.mesPouvoirs[j]) && Pouvoir.mesPouvoirs[j].EstDisponible())
					{
						texturesBoutonsActuellesEtape3[i] = Pouvoir.mesPouvoirs[j].GetIconePassif();
						Pouvoir.pouvoirsDock[i] = Pouvoir.mesPouvoirs[j];
						break;
					}
			}
		}
	}
	
	//méthode qui permet de savoir si la tour est présente sur le dock
	private bool EstDansDockTour(Tour tour)
	{
		// A tower without a prefab is treated as already docked, so it is never auto-filled or
		// shown as selected.
		if(!(tour.GetPrefab()))
			return true;
		return EstDansDockTexture(((TourelleGenerique)tour.GetPrefab().GetComponent(typeof(TourelleGenerique))).iconeTourNonSelectionnee,"tour");
		
	}
	
	//méthode qui permet de savoir si le pouvoir est présent sur le dock
	private bool EstDansDockPouvoir(Pouvoir pouvoir)
	{
		return EstDansDockTexture(pouvoir.GetIconePassif(),"pouvoir");
	}
	
	//méthode qui permet de dire si la tour est dans la liste des textures acctuellement affichées en vert sur les boutons centraux
	private bool EstDansDockTexture(Texture2D textureTour,string cas)
	{
		Texture2D[] listeIcones = null;
		
		if(cas == "pouvoir")
		{
			listeIcones = texturesBoutonsActuellesEtape3;
			for(int i = 0; i < nombrePouvoirsDispos; i++)
				if(textureTour == listeIcones[i])
					return true;
		}
		else if(cas == "tour")
		{
			listeIcones = texturesBoutonsActuellesEtape2;
			for(int i = 0; i < nombreToursDispos; i++)
				if(textureTour == listeIcones[i])
					return true;
		}
		
		
		return false;
	}
	
	private void RemplirDocks()
	{
		// Only the dock of the current step is completed.
		if(etape == 1)
		{		
			if(!EstDockToursPlein())
				RemplirDockTours();
		}
		else if(etape ==2)
		{
			if(!EstDockPouvoirsPlein())
				RemplirDockPouvoirs();
		}
	}
	
	/// <summary>
	/// Both docks are completed regardless of step, so both are full when the attack starts.
	/// </summary>
	private void RemplirTousDocks()
	{
		if(!EstDockToursPlein())
			RemplirDockTours();
		if(!EstDockPouvoirsPlein())
			RemplirDockPouvoirs();
	}
	
	//méthodes appellée quand la souris passe sur un des boutons
	private void AnnulerAttaqueOnMouseOver()
	{
		boutonAnnulerAttaqueActuel = boutonAnnulerAttaqueOver;
	}
	
	//méthodes appellée quand la souris sort du survole du bouton
	private void AnnulerAttaqueOnMouseOut()
	{
		boutonAnnulerAttaqueActuel = boutonAnnulerAttaque;
	}
	
	//méthodes appellée quand la souris passe sur un des boutons
	private void PreparationOnMouseOver()
	{
		boutonPreparationAttaqueActuel = boutonPreparationAttaqueOver;
	}
	
	//méthodes appellée quand la souris sort du survole du bouton
	private void PreparationOnMouseOut()
	{
		boutonPreparationAttaqueActuel = boutonPreparationAttaque;
	}
	
	//méthodes appellée quand la souris passe sur un des boutons
	private void SelectionToursOnMouseOver()
	{
		boutonSelectionToursAttaqueActuel = boutonSelectionToursAttaqueOver;
	}
	
	//méthodes appellée quand la souris sort du survole du bouton
	private void SelectionToursOnMouseOut()
	{
		boutonSelectionToursAttaqueActuel = boutonSelectionToursAttaque;
	}
	
	//méthodes appellée quand la souris passe sur un des boutons
	private void SelectionPouvoirsOnMouseOver()
	{
		boutonSelectionPouvoirsAttaqueActuel = boutonSelectionPouvoirsAttaqueOver;
	}
	
	//méthodes appellée quand la souris sort du survole du bouton
	private void SelectionPouvoirsOnMouseOut()
	{
		boutonSelectionPouvoirsAttaqueActuel = boutonSelectionPouvoirsAttaque;
	}
	
	//méthodes appellée quand la souris passe sur un des boutons
	private void LancerAttaqueOnMouseOver()
	{
		boutonLancerAttaqueAttaqueActuel = boutonLancerAttaqueAttaqueOver;
	}
	
	//méthodes appellée quand la souris sort du survole du bouton
	private void LancerAttaqueOnMouseOut()
	{
		boutonLancerAttaqueAttaqueActuel = boutonLancerAttaqueAttaque;
	}
	
	//méthodes renvoie la texture de l'ile entre attaquant et attaqué (Chemin)
	private Texture2D RecupererIleChemin()
	{
		string ileAttaquant = Ile.ileActuelle.GetNom();
		string iLeAttaquee = Ile.ileAttaquee.GetNom();
		string chemin = ileAttaquant + "-" + iLeAttaquee;
		return Resources.Load("ImagesIlesChemins/"+chemin) as Texture2D;
	}
	
	//méthode qui renvoies la texture de l'ile attaquée
	private Texture2D RecupererIleAttaquee()
	{
		string iLeAttaquee = Ile.ileAttaquee.GetNom();
		return Resources.Load("ImagesIlesAttaquees/"+iLeAttaquee) as Texture2D;
	}

	//méthode qui vérifie si c'est une croisade
	private void VerifCroisadeEmbuscade ()
	{
		//on va chercher les vagues pour trouver une croisade
		string vague = Ile.ileAttaquee.GetVague();	
		
		// Crusade and ambush are only looked up when the attacked island carries the empty-island
		// name. Otherwise both stay false, as set in Start.
		if (Ile.ileAttaquee.GetNom() == CONSTANTES.NOMILEVIDE)
		{
			estCroisade = Vague.EstCroisade(vague);
			Joueurs.estCroisade = estCroisade;
			estEmbuscade = Vague.EstEmbuscade(vague);			
			Joueurs.estEmbuscade = estEmbuscade;
			Debug.Log("GGGGgg : " +estEmbuscade);
		}	
		
		if (estCroisade)
		{
			int indiceVague = Vague.GetIndiceWithNom (vague);
		
			//qui depend de la vague en indice
		if (indiceVague == 36)
				imageCroisade = imageCroisadeElfe;
			if (indiceVague == 37)
					imageCroisade = imageCroisadeGobElfe;
				
				if (indiceVague == 35)
						imageCroisade = imageCroisadeGob;
		}
	}
	
	/// <summary>
	/// The previous autosave entry is deleted before saving, so only one autosave exists. During an
	/// ambush nothing is saved. The method always returns true.
	/// </summary>
	bool AutoSave ()
	{
		//si ya pas d'embuscade, on save
		if (!estEmbuscade)
		{
			print ("JE SAUVE");
		
				foreach (LevelSerializer.SaveEntry entry in LevelSerializer.SavedGames[LevelSerializer.PlayerName])
				{
					
					if (entry.Name == CONSTANTES.AUTOSAVE){
					
						Debug.Log("Je le vois");
						entry.Delete();
						break;
					}
				}
			LevelSerializer.SaveGame(CONSTANTES.AUTOSAVE);
		}
		else
			UnityEngine.Debug.Log("JE SAUVE PAS ");
		return true;
			
	}
	
	/// <summary>
	/// The statics save and the autosave complete before the scene changes, because the load is the
	/// last step.
	/// </summary>
	IEnumerator LancerAttaque ()
	{
			
		// Saving, the sound and auto-filling both docks only happen when RecuperationStatiques
		// exists. The level load below always happens.
		if(GameObject.Find("RecuperationStatiques"))
					{				
						//recuperation de données pour sauvegarder
							((RecuprerStatiques)GameObject.Find("RecuperationStatiques").GetComponent(typeof(RecuprerStatiques))).SauvegarderTout();
							
							// Yielding a bool only waits one frame between the statics save and
							// the scene load.
							yield return AutoSave();
							
							scriptSon.JouerSonPierre();	
							// Slots left empty are filled automatically before the battle starts.
							RemplirTousDocks();
					}
					// The battle scene is the one named after the player's current island.
					Application.LoadLevel(Ile.ileActuelle.GetNom());	
	}
}

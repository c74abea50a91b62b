using UnityEngine;
using System.Collections;

#pragma warning disable 1591

public class MissionIG1 : MonoBehaviour{

	public int a;
	public int b;
	public int c;
	public int d;
	public int e;
	
	public GameObject deuxiemePortailAActiver;
	private GameObject objetTranslate;
	private LanguageManager scriptTrad;
	
	public Texture2D[] texturesPopUpFR;
	public Texture2D[] texturesPopUpEN;
	private Texture2D[] texturesPopUp;
	
	private bool afficherGUI; //gui du dialogue (objectif)
	private int etape= -1;
	public GUISkin skinBoutons;
	public Texture2D textureOk;
	public Texture2D textureOkSurvole;
	private Texture2D textureOkActuel;
	
	private GUIDialogue scriptDialogue;
	private string lastTooltip = "";
	private int nombreEnnemis; //nombre d'ennemis qu'ont doit spawner au début du tuto
	private int nombreEnnemisActuels; //nombre d'ennemis vivants
	private HUDLevel1 scriptHUDLvl1;

	private int infamie;
	private int infamieActuelle;
	private GestionDesRessourcesIle gestionDesRessources;
	
	public Texture2D textureFondMission;
	private GUIStyle texteStyle;
	public Font font;
	
	private int nombreTours;
	private int nombreEnnemisTues;
	private int nombreEnnemisDesintegres;
	public Texture2D textureH;
	
	private bool premierEnnemiTue; //pour compter le nombre de fois que le premier ennemi a été tué (vérification pour l'étape recuperation de l'infamie)
	
	private CreerTour scriptCreerTour;
	private GameObject maCamera;
	
	private GameObject[] tours;
	
	public Texture2D encartRouge;
	
	public Texture2D imageNexus;
	public Texture2D imageInfamie;
	public Texture2D imagePortail;
	
	private RecuperationDInfamie scriptRecupInfamie;
	public Texture2D textureSombreFond;
	
	private bool cheminAffiche;
	public GameObject cheminAAfficher;
	
	private bool attenteLancee;
	public float tempsAttenteMission;
	
	private JouerSonsInterface scriptSon;
	public int taillePolice;
	
	public Texture2D[] imagesQuetesFR;
	public Texture2D[] imagesQuetesEN;
	private Texture2D[] imagesQuetes;
	private bool clignottement;
	private int compteur;
	private int tempsAfficheClignottement=20;
	private int tempsNonAfficheClignottement=20;
	private float tempsDeDepart;
	public int tempsAvantPopUp;
	
	/******************************************************************/
	public virtual void Start(){
		attenteLancee = false;
		cheminAffiche = false;
		scriptSon = (JouerSonsInterface)(GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface)));
		afficherGUI = true; //déclenche l'affichage du GUI du Dialogue
		etape = -1; //démarre le dialogue
		textureOkActuel = textureOk;
		
		scriptDialogue = (GUIDialogue)(GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue))); //référence le script de dialogue
		scriptHUDLvl1 = (HUDLevel1)(GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))); //référence le script HUDLevel1
		scriptRecupInfamie = (RecuperationDInfamie)(GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(RecuperationDInfamie)));
		
		gestionDesRessources = (GestionDesRessourcesIle) GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
		
		texteStyle = new GUIStyle();
        texteStyle.font = font;
        texteStyle.fontSize = taillePolice + 20; //set la taille du texte
        texteStyle.normal.textColor = Color.black;
        texteStyle.alignment = TextAnchor.MiddleCenter;

		maCamera = GameObject.Find(CONSTANTES.CAMERA);
		scriptCreerTour = (CreerTour)maCamera.GetComponent(typeof(CreerTour));
		
		scriptHUDLvl1.DesactiverBoutonPlay();
		scriptHUDLvl1.DeAfficherTours();
		// Any language other than "fr" gets the English textures.
		if(LanguageManager.Instance.language == "fr"){
			texturesPopUp = texturesPopUpFR;
			imagesQuetes = imagesQuetesFR;
		}else{
			texturesPopUp = texturesPopUpEN;
			imagesQuetes = imagesQuetesEN;
		}
	}
	/******************************************************************/
	public virtual void Update(){//si le tutoriel ne fonctionne pas, verifier la langue dans le hudlevel1 du tutoriel car on utilise le script LanguageManager et un fichier extérieur
		
		texteStyle.fontSize = taillePolice + 20; //set la taille du texte
		
		// Waits until the intro dialogue is closed before showing the first popup.
		if(etape == -1 && scriptDialogue.estDialogueDesactive)
			etape=0;
		
		else if(etape == 0){	//clic sur le bouton pour le popup du jeu tuto

		}else if(etape == 1){ //clic sur le bouton pour le popup de bienvenue

		}else if(etape == 2){//portail
			if(VerifierPositionCameraSurPortail())
				EstArrivePortail();
		}else if(etape == 3){ //clic sur le bouton pour le popup du portail

		}else if(etape == 4){//arbre
			if(VerifierPositionCameraSurArbre()) //monté de la vitesse vers l'arbre
				EstArriveArbre();
		}else if(etape == 5){// clic sur le bouton pour le popup de l'arbre et sur le tour déf
			
		}else if(etape == 6){//Popup de quête qui prévient d'appuyer sur z pour zoomer sur le nexus

		}else if(etape == 7){//Popup pour dire de démarrer la vague pour commencer à défendre le nexus
			
		}else if(etape == 8){//le joueur doit tuer les ennemis de d'affilé sans laisser le nexus être touché
			// Any enemy reaching the nexus restarts the defence part; this is checked before the
			// kill count so a disintegration wins over a kill in the same frame.
			if(nombreEnnemisDesintegres > 0)
				ResetTuto();
			// premierEnnemiTue blocks a second coroutine start while the first one is still
			// waiting.
			if(nombreEnnemisTues == 1 && !premierEnnemiTue)
				StartCoroutine(PremierEnnemiTue());
		}else if(etape == 9){ //Popup qui annonce que le joueur va pouvoir récupérer de l'infamie!  

		}else if(etape == 10){
			infamie = gestionDesRessources.GetInfamieActuelle(); //on récupère l'infamie actuel du joueur
			if(infamie > infamieActuelle)
				InfamieRecuperee();
			// Freezes the game while the absorb-infamy quest is shown; step 11's OK resumes it
			// through PlayExterieur and step 17 forces timeScale back to 1.
			if(Time.timeScale == 1)
				Time.timeScale = 0; //pour permettre au joueur de lire en entier le popup sans que le jeu ne commence
			// Remembers this frame's value so only a rise on a later frame counts as infamy
			// recovered; a rise in the same frame as entering the step is compared against the
			// value stored by PremierEnnemiTue.
			infamieActuelle = infamie;
		}else if(etape == 11){ //Popup qui lui explique qu'il peut sélectionner un ennemis pour récupérer de l'infamie après avoir démarré le jeu

		}else if(etape == 12){ //Sélectionner les 3 humanoides rouges
			// Same reset rule as step 8: one enemy getting through throws the player back to step
			// 5.
			if(nombreEnnemisDesintegres > 0)
				ResetTuto();
			// Exactly 3 is required; kills during step 12 only come from the three red humanoids,
			// and the count indexes imagesQuetes[4..6] in OnGUI, so more kills would step past
			// those images.
			if(nombreEnnemisTues == 3)
				TousEnnemisMorts();
		}else if(etape == 13){ //Popup qui lui explique qu'il peut sélectionner 1 deuxième ennemis afin de récupérer de l'infamie jusqu'au deuxième tour des tours

		}else if(etape == 14){ //Popup qui explique où il pourra construire des tours dans le futur (sur les fils bleus)

		}else if(etape == 15){ //Popup qui explique pourquoi les tours sont bien positionnées.

		}else if(etape == 16){ //Popup qui explique d'où viendront les ennemis
			// The flag keeps the path and second portal from being activated again on every frame.
			if(!cheminAffiche){
				cheminAffiche = true;
				AfficherChemin();
			}
		}else if(etape == 17){ //Affichage d'un fil bleu vert et il peut construire une tour
			if(!attenteLancee){
				Time.timeScale = 1;
				attenteLancee = true;
				StartCoroutine(LancerAttente());
			}
			// Counts every object tagged as a tower, so towers placed by any means move the
			// tutorial on.
			tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TOUR);
			nombreTours = tours.Length;
			if(nombreTours >= 1)
				UneToursCree();
		}else if(etape == 18){ //Construire une tour sur le fil vert à cet endroit
			tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TOUR);
			nombreTours = tours.Length;
			if(nombreTours >= 1)
				UneToursCree();
		}else if(etape == 19){ //Popup qui explique qu'il peut créer une tour spéciale à partir d'un niveau ou il a + de 500 infamie (une explosion qui fait des degats en AOE)

		}else if(etape == 20){ //Construire une tour sur le fil vert à cet endroit
			tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TOUR);
			nombreTours = tours.Length;
			// Two or more; the pause keeps the game still while step 21's popup is read.
			if(nombreTours >= 2)
				DeuxToursCrees();
		}else if(etape == 21){ //Popup qui explique qu'il pourra améliorer ses tours dans le futur lorsqu'il aura + de 500 d'infamie ou en dessous de 50 d'infamie
			// Step 21 only advances once something else sets timeScale back to 1; each frame that
			// holds, tempsDeDepart is reset and a new LancerVraieVague is started, but that
			// coroutine bumps etape on its first run, so it fires once.
			if(Time.timeScale == 1){
				tempsDeDepart = Time.realtimeSinceStartup;
				StartCoroutine(LancerVraieVague());
			}
		}else if(etape == 22){ /*le jeu va lancer une vague pour montrer les tower qui passe en rouge, une coroutine pour activer l'UI des tours*/
			tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TOUR);
			nombreTours = tours.Length;
			// Advances only once at least two towers exist and tempsAvantPopUp real seconds have
			// passed since the wave was launched; realtime is used because timeScale may be
			// changed by the HUD.
			if(nombreTours >= 2 && Time.realtimeSinceStartup > tempsDeDepart + tempsAvantPopUp){
				scriptHUDLvl1.AppuyerPlayPause();
				etape++;
			}
		}else if(etape == 23){ //Popup qui indique que les contrôles de caméra sont à part totalement, et qu'il faut simplement cliquer sur une tour pour zoomer sur celle-ci, strafer avec A et D, descendre ou monter avec W et S, zoomer avec Z

		}
		
	}
	/******************************************************************/
	public virtual void OnGUI(){
		
		// Blink cycle counted in OnGUI calls, not frames: hidden for the first 20 calls, shown for
		// the next 20, then the counter restarts at 0.
		if(compteur == tempsNonAfficheClignottement)
			clignottement = true;
		else if(compteur == tempsAfficheClignottement + tempsNonAfficheClignottement){
			clignottement = false;
			compteur=0;
		}
		
		GUI.depth = 0;
		Matrix4x4 TheBeginning = GUI.matrix;
		// All popups are laid out on a 1280x720 canvas and stretched to the real screen; on
		// 1920x1080 the scale is 1.5 on both axes.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
						new Vector3((float)Screen.width / 1280, 
							(float)Screen.height / 720, 1.0f));
		
		if(etape == 0){ //clic sur le bouton pour le popup du jeu tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			// The OK button is drawn before the popup texture so the popup image lies over it; the
			// click area still works.
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}
			// Tower building stays off from the first popup until step 17 turns it back on.
			scriptCreerTour.enabled = false;

			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[0], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
			
		}else if(etape == 1){ //clic sur le bouton pour le popup de bienvenue
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}

			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[1], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 2){//portail
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[0], ScaleMode.StretchToFill, true, 0);
		}else if(etape == 3){ //clic sur le bouton pour le popup du portail
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}

			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[2], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 4){//arbre
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[1], ScaleMode.StretchToFill, true, 0);
		}else if(etape == 5){ // clic sur le bouton pour le popup de l'arbre et sur le tour déf
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}

			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[3], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
			if(clignottement)
				GUI.DrawTexture(new Rect(521,671,132,50), encartRouge, ScaleMode.StretchToFill, true, 0);

		}else if(etape == 6){//Popup de quête qui prévient d'appuyer sur z pour zoomer sur le nexus
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}
			// Rewritten every OnGUI call while this popup is open, so the camera cannot be moved
			// away from the nexus view.
			maCamera.transform.position = new Vector3(104.53f,95,61.5f);
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[4], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
			

		}else if(etape == 7){//Popup pour dire de démarrer la vague pour commencer à défendre le nexus
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					scriptHUDLvl1.ReactiverBoutonPlay();
					// Starts the first wave; the step then moves to 8 where kills and leaks are
					// watched.
					LancerPremierEnnemis();
					
					etape++;
			}

			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[5], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 8){//le joueur doit tuer les ennemis de d'affilé sans laisser le nexus être touché
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[2], ScaleMode.StretchToFill, true, 0);
		}else if(etape == 9){ //Popup qui annonce que le joueur va pouvoir récupérer de l'infamie!  
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					ActiverRecuperationInfamie();
					// Must be undone in InfamieRecuperee once the first absorb succeeds, otherwise
					// later absorbs keep the tutorial rate.
					ActiverEstCasParticulierTuto();//pour que l'affichage de texte devienne bleu et que le joueur gagne 2 d'infamie et pas 1
					etape++;
			}
			
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[6], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 10){
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[3], ScaleMode.StretchToFill, true, 0);
		}else if(etape == 11){ //Popup qui lui explique qu'il peut sélectionner un ennemis pour récupérer de l'infamie après avoir démarré le jeu
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					scriptHUDLvl1.PlayExterieur();
					nombreEnnemisTues = 0;
					etape++;
			}
			
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[7], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
			if(clignottement)
				GUI.DrawTexture(new Rect(543,622,186,50), encartRouge, ScaleMode.StretchToFill, true, 0);
			
		}else if(etape == 12){ //Sélectionner les 3 humanoides rouges
			// Quest image follows progress: 0 kills shows imagesQuetes[4], 2 kills shows [6]; at 3
			// kills Update has already moved on.
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[4 + nombreEnnemisTues], ScaleMode.StretchToFill, true, 0);
		}else if(etape == 13){ //Popup qui lui explique qu'il peut sélectionner 1 deuxième ennemis afin de récupérer de l'infamie jusqu'au deuxième tour des tours
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}
			

			// Index 8 of texturesPopUp is never shown by this script.
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[9], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 14){ //Popup qui explique où il pourra construire des tours dans le futur (sur les fils bleus)
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					scriptHUDLvl1.AfficherTours();
					etape++;
			}
			
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[10], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 15){ //Popup qui explique pourquoi les tours sont bien positionnées.
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();

					etape++;
			}
			
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[11], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 16){ //Popup qui explique d'où viendront les ennemis
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptSon.JouerSonPierre();
					etape++;
			}
			
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[12], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 17){ //Affichage d'un fil bleu vert et il peut construire une tour
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[8], ScaleMode.StretchToFill, true, 0);
			scriptCreerTour.enabled = true;
		}else if(etape == 18){ //affichage de la tour si le joueur en a construit une		
			// Step 18 lasts only one OnGUI call; Update may already have advanced it through
			// UneToursCree because a tower already exists.
			etape++;
		}else if(etape == 19){ //Popup qui explique qu'il peut créer une tour spéciale à partir d'un niveau ou il a + de 500 infamie (une explosion qui fait des degats en AOE)
			// Building is off while the popup is open so a click on OK cannot also place a tower,
			// and it is turned back on when OK is pressed.
			scriptCreerTour.enabled = false;
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button)) { 
					scriptCreerTour.enabled = true;
					scriptSon.JouerSonPierre();
					etape++;
			}
			
			// Reuses popup 11, the same image as step 15.
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[11], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}else if(etape == 20){ //Construire une tour sur le fil vert à cet endroit
			// nombreTours is refreshed by Update; with 1 tower this shows imagesQuetes[9], and at
			// 2 towers the step ends before [10] is drawn.
			GUI.DrawTexture(new Rect(392, 0, 496, 192), imagesQuetes[8 + nombreTours], ScaleMode.StretchToFill, true, 0);
		}else if(etape == 21){ //Popup qui explique qu'il pourra améliorer ses tours dans le futur lorsqu'il aura + de 500 d'infamie ou en dessous de 50 d'infamie
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			// No OK button here; this step ends through Update once timeScale is back to 1.
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[13], ScaleMode.StretchToFill, true, 0);
			if(clignottement)
				GUI.DrawTexture(new Rect(750,5,40,40), encartRouge, ScaleMode.StretchToFill, true, 0);
		}else if(etape == 22){ /*le jeu va lancer une vague pour montrer les tower qui passe en rouge, une coroutine pour activer l'UI des tours dans une bonne durée*/
			
		}else if(etape == 23){ //Popup qui indique que les contrôles de caméra sont à part totalement, et qu'il faut simplement cliquer sur une tour pour zoomer sur celle-ci, strafer avec A et D, descendre ou monter avec W et S, zoomer avec Z
			GUI.DrawTexture(new Rect(0, 0, 1280, 720),textureSombreFond, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(545,531,200,100),new GUIContent(textureOkActuel,"BoutonOK"), skinBoutons.button))
				RelancerNiveau();
								
			GUI.DrawTexture(new Rect(0, -40, 1280, 720), texturesPopUp[14], ScaleMode.StretchToFill, true, 0);	//popup du jeu tuto
		}
		compteur ++;
		// The matrix is restored before leaving so other OnGUI scripts draw unscaled.
		GUI.matrix = TheBeginning;
		
		//for Tooltips
		if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip) {    
			if (lastTooltip != "")   
				gameObject.SendMessage(lastTooltip+ "OnMouseOut", SendMessageOptions.DontRequireReceiver);   
			if (GUI.tooltip != "")    
				gameObject.SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);   
			lastTooltip = GUI.tooltip;    
		} 
	}
	/******************************************************************/
	private void StopGUI(){ //cache les dialogues
		afficherGUI=false;
	}
	/******************************************************************/
	private void LancerPremierEnnemis(){
		StartCoroutine(scriptHUDLvl1.LancerVague());
		StopGUI();
	}
	/******************************************************************/
	private IEnumerator PremierEnnemiTue(){ //coroutine qui laisse 0.2sec avant de recuperer l'infamie en etat "arrêter"
		premierEnnemiTue = true;
		yield return new WaitForSeconds(0.2f);
		infamieActuelle = gestionDesRessources.GetInfamieActuelle();
		// Leaves another second of play before pausing and moving to the infamy popup.
		yield return new WaitForSeconds(1);
		afficherGUI = true;
		etape++;	
		scriptHUDLvl1.PauseExterieure();
	}
	/******************************************************************/
	private void InfamieRecuperee(){
		
		DesactiverEstCasParticulierTuto();
		etape++;
	}
	/******************************************************************/
	private void TousEnnemisMorts(){
		etape++;
	}
	/******************************************************************/
	private void DeuxToursCrees(){
		scriptHUDLvl1.PauseExterieure();
		etape++;
	}
	/******************************************************************/
	private void UneToursCree(){
		etape++;
	}
	/******************************************************************/
	public virtual void AfficherChemin(){
		
		cheminAAfficher.SetActive(true);
		deuxiemePortailAActiver.SetActive(true);
		
	}
	/******************************************************************/
	public virtual IEnumerator LancerVraieVague(){
		// The step is bumped before the first yield so Update does not start this coroutine again
		// on the next frame.
		etape++;
		
		afficherGUI = false;
		scriptHUDLvl1.ReStart();
		
		// Waits 0.1 s after ReStart before playing; this is scaled time, so it does not finish
		// while timeScale is 0.
		yield return new WaitForSeconds(0.1f);
		
		scriptHUDLvl1.PlayExterieur();
		Joueurs.LireTuto(0);
		
	}
	/******************************************************************/
	public virtual bool VerifierPositionCameraSurPortail(){
		// True once the camera has moved down to z 61.5 or below, the portal position.
		if(maCamera.transform.position.z <= 61.5f)
			return true;
		else
			return false;
	}
	/******************************************************************/
	public virtual void EstArrivePortail(){
		etape++;
	}
	/******************************************************************/
	public virtual bool VerifierPositionCameraSurArbre(){
		// True once the camera has moved up to z 222 or beyond, the tree position.
		if(maCamera.transform.position.z >= 222)
			return true;
		else
			return false;
	}
	/******************************************************************/
	public virtual void EstArriveArbre(){
		etape++;
	}
	/******************************************************************/
	public virtual void BoutonOKOnMouseOver(){
		textureOkActuel = textureOkSurvole;
	}
	/******************************************************************/
	public virtual void BoutonOKOnMouseOut(){
		textureOkActuel = textureOk;
	}
	/******************************************************************/
	private void ActiverRecuperationInfamie(){
		scriptRecupInfamie.peuxRecupererInfamie = true;
	}
	/******************************************************************/
	private void ActiverEstCasParticulierTuto(){
		scriptRecupInfamie.estCasParticulierTuto = true;
	}
	/******************************************************************/
	private void DesactiverEstCasParticulierTuto(){
		scriptRecupInfamie.estCasParticulierTuto = false;
	}
	/******************************************************************/
	public virtual void EnnemiTue(){ //permet de savoir combien d'ennemis sont dans le rayon des tours
		nombreEnnemisTues++;
	}
	/******************************************************************/
	public virtual void EnnemiDesintegre(){ //permet de savoir combien d'ennemis sont dans le rayon des tours
		nombreEnnemisDesintegres++;
	}
	/******************************************************************/
	private IEnumerator LancerAttente(){
		yield return new WaitForSeconds(tempsAttenteMission);
	}
	/******************************************************************/
	private void ResetTuto(){
		GameObject[] ennemis;
		ennemis = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGHUMANOIDE);
		
		for(var i=0; i<ennemis.Length; i++)
			ennemis[i].SendMessage("Desintegre");
		
		nombreEnnemisTues = 0;
		nombreEnnemisDesintegres = 0;
		premierEnnemiTue = false;
		gestionDesRessources.SetInfamieActuelle(CONSTANTES.INFAMIEDEDEPART);
		infamie = CONSTANTES.INFAMIEDEDEPART;
		
		// Step 5 is the tree popup, so the player replays from there rather than from the very
		// start.
		etape = 5;
		
		((Nexus)(GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus)))).vie = 20; //set la vie du nexus à 20 pour ne pas faire perdre le joueur dans le tutoriel!
		// Assumes exactly one object carries this tag; FindGameObjectWithTag returns null if none
		// exists, and the next line would then throw.
		GameObject comportail = GameObject.FindGameObjectWithTag("PortailTDP3");
		comportail.BroadcastMessage("RelancerVague");
	}
	/******************************************************************/
	private void RelancerNiveau(){
		scriptHUDLvl1.AppuyerPlayPause();
		etape++;
	}
	/******************************************************************/
	public void Main () {}
}

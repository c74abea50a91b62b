using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class Nexus : MonoBehaviour
{
	public int a;
	public int aa;
	public int b;
	public int bb;
	public int c;
	public int cc;
	public int d;
	public int dd;
	public int e;
	public int ee;
	
	
	private GameObject objetTranslate; 
	
	
	private LanguageManager scriptTrad;
	
	public GUISkin skinBoutons;
	
	private string langue;
	
	private GUIStyle texteStyleDroite;
	public Font fontDroite;
	
	public float vie;
	private float vieMax;
	// Infamie générée toutes les 5 secondes par le nexus
	private float infamieGenereePar5Secs;

	//Les tags des ennemis que le Nexus peut collisionner
	private string[] listeDesTagsEnnemis;

	//booléan permettant de savoir si le Nexus a été détruit
	private bool estDetruit;
	
	//Booléan permettant de savoir si le joueur a gagné
	private bool victoire;
	//Booléan permettant de savoir si le log de victoire a été écrit
	private bool fichierVictoireEcrit;
	
	//Booléan permettant de savoir si le dernier ennemi de la partie a été créé
	private bool dernierEnnemiCree;
	
	//Nom de l'île où se trouve le nexus
	public string ile;
	
	private int nombreDIlesConquises;

	//File Writter permettant d'écrire le logFile 
	private StreamWriter fileWritterNexus;
	
	private string texteActuelDuFichierNexus; 

	public string separateurPourCsv;
	
	//Booléan permettant de savoir si le fichier csv est ouvert
	
	public bool estFichierNexusOuvert;
	
	//Parametres pour savoir s'il faut mettre la victoire d'embuscade ou de croisade
	private int infamieRecuperee;
	private int infamieNonRecuperee;
	private int indicePourcentageInfamieRecuperee;
	//Parametres pour l'écran de Fin variables
	private int ennemisTues;
	private int infamieMaxJoueur;
	private int infamieMaxDeltaJoueur;
	private int infamieParTourJoueur;
	private int infamieParTourDeltaJoueur;
	
	
	public Texture2D[] pourcentagesInfamie;
	
	public Texture2D fondRjouerSuivant;
	
	public Texture2D boutonRejouer;
	public Texture2D boutonRejouerGrise;
	
	public Texture2D boutonRejouerSurvole;
	private Texture2D boutonRejouerActuel;
	
	public Texture2D boutonContinuer;
	public Texture2D boutonContinuerGrise;
	public Texture2D boutonContinuerSurvole;
	private Texture2D boutonContinuerActuel;
	
	public GameObject[] lumieres;

	public Vector3 positionCameraDepart;
	
	public AudioClip sonDefaite;
	public AudioClip sonVictoire;
	
	//Variable permettant d'envoyer des messages au chargeur d'île
	private ChargerIle scriptChargerIle;
	
	
	//Variable permettant de savoir qu'est-ce qui suit l'écran de fin du niveau dans l'histoire du tuto
	private string prochainNiveau;
	
	//Parametre pour l'écran de victoire
	private int gainInfamieSiConquise;
	public Texture2D imageIle;
	
	//Style du texte droite
	private GUIStyle texteStyleVictoireDefaite;
	
	//Font pour police
	public Font font;
	
	private JouerSonsInterface scriptSon;
	
	
	private string lastTooltip = string.Empty;
	
	
	private GUIDialogue scriptDialogue;
	private bool dejaLanceVictoire;
	//Booléan permettant de savoir si la suite de la victoire a déjà été lancée
	private bool victoireContinuee;
	
	
	//Script permettant les effectuer les soins apres la competence alcool
	public GameObject objetRegen;
	
	//Parametres pour les degats du Nexus
	public GameObject prefabDegatsNexus;
	private GameObject prefabDegatsNexusPref;
		
	//Parametres pour les soins du Nexus		
	public GameObject prefabSoinsNexus;
	private GameObject prefabSoinsNexusPref;
	
	
	
	public Material matiereCercleNormal;
	public Material matiereCercleDegats;
	public GameObject objetCercle;
	
	
	//Images de victoire et de défaite
	public Texture2D imageVictoireFR;
	public Texture2D imageVictoireCroisadeFR;
	public Texture2D imageDefaiteFR;
	public Texture2D imageDefaiteCroisadeFR;
	
	public Texture2D imageVictoireEN;
	public Texture2D imageVictoireCroisadeEN;
	public Texture2D imageDefaiteEN;
	public Texture2D imageDefaiteCroisadeEN;
	
	private Texture2D imageVictoire;
	private Texture2D imageDefaite;

	
	
	/// <summary>
	/// Start is a coroutine. Everything after the 0.2 second wait runs later, so langue stays unset
	/// until then.
	/// </summary>
	public virtual IEnumerator Start(){
		
		if(vie<vieMax)
			StartCoroutine(DegatsNexus(0, "Rien", "Rien", "Rien"));
		dejaLanceVictoire = false;
		scriptDialogue = (GUIDialogue)GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue));
		scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
		
		Time.timeScale = 1;
		
		boutonContinuer = LanguageManager.Instance.GetTexture("BoutonContinuer") as Texture2D;
		boutonContinuerSurvole = LanguageManager.Instance.GetTexture("BoutonContinuerSurvole") as Texture2D;
		
		boutonContinuerActuel = this.boutonContinuer;		
		boutonRejouerActuel = this.boutonRejouer;
		
		infamieRecuperee = 0;
		infamieNonRecuperee = 0;
		// -1 means the end percentage has not been computed. OnGUI hides the percentage and
		// CalculValeursFinNiveau only computes it while the value is -1.
		indicePourcentageInfamieRecuperee = -1;
		
		ennemisTues = 0;
		infamieMaxJoueur = Joueurs.GetInfamieMaxActuelle();
		// The per-turn infamy is the max infamy times the multiplier, truncated to an int.
		infamieParTourJoueur = (int)(infamieMaxJoueur * CONSTANTES.MULTIPLICATEURINFAMIEPARTOUR);
		
		// Lancement loads the life values and enemy tags from Ile.ileActuelle. OnTriggerEnter
		// needs that tag list.
		Lancement();
		
		scriptChargerIle = (ChargerIle)GameObject.Find(CONSTANTES.CHARGERILE).GetComponent(typeof(ChargerIle));
		
		texteStyleDroite = new GUIStyle();
		texteStyleDroite.font = fontDroite;
		texteStyleDroite.fontSize = 18;
		texteStyleDroite.normal.textColor = new Color(.32f, 0.27f, 0.03f);
		texteStyleDroite.alignment = TextAnchor.MiddleCenter;
		
		if(Joueurs.estCroisade || Joueurs.estEmbuscade) 
		{
			imageVictoire = (LanguageManager.Instance.GetTexture("FondVictoireEmbuscade")) as Texture2D;
			imageDefaite = (LanguageManager.Instance.GetTexture("FondDefaite")) as Texture2D;
		}
		else
		{
			imageVictoire = (LanguageManager.Instance.GetTexture("FondVictoire")) as Texture2D;
			imageDefaite = (LanguageManager.Instance.GetTexture("FondDefaite")) as Texture2D;
		}
		
		texteStyleVictoireDefaite = new GUIStyle();
		texteStyleVictoireDefaite.font = font;
		texteStyleVictoireDefaite.fontSize = 24;
		texteStyleVictoireDefaite.normal.textColor = Color.black;
		texteStyleVictoireDefaite.alignment = TextAnchor.MiddleRight;
		

		
		RegenerationNexus scriptRege = (RegenerationNexus)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(RegenerationNexus));
		
		// The regen object is activated only after this 0.2 second delay, if the skill is active
		// then.
		yield return new WaitForSeconds(0.2f);
		if(scriptRege.estSortActif)
			objetRegen.SetActive(true);
			
		if(LanguageManager.Instance.language == "fr")
			langue = "fr";
		else
			langue = "en";
	}//Fin Start
	

	//Procedure lancement
	private void Lancement() {
		Time.timeScale = 1;
		
		listeDesTagsEnnemis = LesListesTransScripts.GetListeDesEnnemisParTags();

		estDetruit = false;
		victoire = false;

		// -1 sets the platform's default frame rate.
		Application.targetFrameRate = -1;

		SetInfosNexus();
	}

	//Procedure qui permet d'initialiser les informations du Nexus
	private void SetInfosNexus() {
		// All Nexus figures come from Ile.ileActuelle, which must be set before this component
		// starts.
		vieMax = Ile.ileActuelle.GetVieMaxNexus();
		vie = Ile.ileActuelle.GetVieNexus();
		infamieGenereePar5Secs = Ile.ileActuelle.GetInfamieGenereePar5Secs();
		ile = Ile.ileActuelle.GetNom();
	}

	//Update pour gérer la victoire et la défaite
	public virtual void Update () {
		// Défaite si le nexus est détruit
		if(vie <= 0 && !estDetruit) {
			estDetruit = true;
			// estDetruit is set first so this block runs only once. A timeScale of 0 freezes the
			// level behind the defeat screen, and it also freezes every WaitForSeconds started in
			// this component.
			Time.timeScale = 0;
			CalculValeursFinNiveau();
		}
		// This runs every frame once the last enemy exists. The dejaLanceVictoire flag inside
		// TestVictoire keeps only one pending check alive at a time.
		if(dernierEnnemiCree)
			StartCoroutine(TestVictoire());
		if(Debug.isDebugBuild)
			if(Input.GetKeyDown(KeyCode.PageUp)) {
				StartCoroutine(Victoire());
			}
	} //Fin de l'Update

	//Permet d'infliger des dégâts lorsqu'il y a une collision avec les ennemis     
	public virtual void OnTriggerEnter (Collider col) {
		for(int i = 0; i < listeDesTagsEnnemis.Length; i++){
			if(col.gameObject.tag == listeDesTagsEnnemis[i]){
				EnnemiGenerique ennemiScript = null;
				// Si l'objet est un ennemi, alors on fait les dégâts
					ennemiScript = (EnnemiGenerique)col.gameObject.GetComponent(typeof(EnnemiGenerique));
					float degatsEnnemis = ennemiScript.degatsAuNexus;
					//////////////////////////////////////////////////////////
					string vague = col.gameObject.name ;
					// The wave number and remaining life are passed as strings to DegatsNexus.
					// They are not used for the damage.
					int numVague = ennemiScript.GetVague();
					
					
					
					
					float vieDeLEnnemiEnPourcentage = ennemiScript.PourcentageDeVieActuelle();
					//////////////////////////////////////////////////////////
					
					StartCoroutine(DegatsNexus((int)degatsEnnemis, vague, numVague.ToString(), vieDeLEnnemiEnPourcentage.ToString()));
					// The enemy is notified only after the damage coroutine has started.
					col.gameObject.SendMessage("CollisionNexus");
			}
		}
	} //Fin OnTriggeringEnter	
	
	
	//Fonction qui gère la victoire pour une bataille contre une vague d'ennemis
	private IEnumerator TestVictoire () {
		string[] typeAEviter = new string[1];
		typeAEviter[0] = CONSTANTES.TAGOBJET;
		// Objects tagged CONSTANTES.TAGOBJET are left out, so only those objects remaining in the
		// scene cannot block victory.
		if(LesListesTransScripts.ListeDesEnnemis(typeAEviter).length == 0 && !dejaLanceVictoire)
		{
			dejaLanceVictoire = true;
			// The enemy list must still be empty after one second before victory starts. If an
			// enemy has appeared in the meantime, the flag is cleared so a later frame can test
			// again.
			yield return new WaitForSeconds(1);
			if(LesListesTransScripts.ListeDesEnnemis(typeAEviter).length == 0)
				StartCoroutine(Victoire());
			else
				dejaLanceVictoire = false;
		}			
	}
	
	
	//Gestion de la défaite du niveau (lancé du bouton rejouer et du bouton circulaire de la croix plus ou moins)
	private void ActiverDefaite () 
	{
		Ile.ileActuelle.FinCroisade();
		
		Ile.ileActuelle.Defaite();
		if(Joueurs.estCroisade)
		{
			Joueurs.estCroisade = false;
			// The crusade index is the wave index minus CONSTANTES.NOMBREILES, so crusade waves
			// are indexed after that many island waves.
			int indiceCroisadeAttaquante = Vague.GetIndiceWithNom(Ile.ileAttaquee.GetVague()) - CONSTANTES.NOMBREILES;
			Croisade.mesCroisades[indiceCroisadeAttaquante].ActiverDefaiteJoueur();
		}
		else if(Joueurs.estEmbuscade)
		{
			Joueurs.estEmbuscade = false;
		}
		Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
	}

	//Gère les dégâts sur le nexus
	//L'activation d'un écran de défaite est gérée dans l'update
	public virtual IEnumerator DegatsNexus (int degats, string ennemiQuiLAtteint, string vague, string vieDeLEnnemiEnPourcentage) {
		// Life is not clamped here and may drop below zero. Update treats any value of 0 or less
		// as defeat.
		vie -= degats;
		audio.Play();
		AffichageLumieres();
		((MeshRenderer)objetCercle.GetComponent(typeof(MeshRenderer))).material = matiereCercleDegats;
		prefabDegatsNexusPref = (GameObject)Object.Instantiate(prefabDegatsNexus, prefabDegatsNexus.transform.position, Quaternion.identity);
		prefabDegatsNexusPref.SetActive(true);
		prefabDegatsNexusPref.AddComponent(typeof(DureeDeVie));
		((DureeDeVie)prefabDegatsNexusPref.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = 1.0f;
		// ignoretimescale lets the shake play even when timeScale is 0.
		iTween.ShakePosition(GameObject.Find(CONSTANTES.CAMERA), iTween.Hash("x", 2, "y", 0, "z", 2, "time", .5f, "ignoretimescale", true));
		// This wait uses scaled time. While timeScale is 0, the circle keeps its damage material
		// until time runs again.
		yield return new WaitForSeconds(1.0f);
		((MeshRenderer)objetCercle.GetComponent(typeof(MeshRenderer))).material = matiereCercleNormal;
	}//Fin DegatsNexus
	
	
	//Lance la victoire après l'arrêt des dialogues
	private IEnumerator Victoire () {
		scriptChargerIle.StopperScriptsDialogue();
		// For these 3.5 seconds, victoire is still false, so EstJeuStoppe returns false and the
		// end screen is not drawn.
		yield return new WaitForSeconds(3.5f);
		victoire = true;
		CalculValeursFinNiveau();
		Croisade.ALanceCroisade(Ile.GetIndiceIle(Ile.ileAttaquee));
	} //Fin De la procédure Victoire
	
	
	//Active et gère la suite du jeu quand le nexus est victorieux
	private IEnumerator ActiverVictoire ()
	{
		int indiceCroisadeAttaquante = 0;
		
		// The story scenes are checked first. When one of them matches, the island list and the
		// crusade or ambush state are left untouched.
		if(Application.loadedLevelName == CONSTANTES.PREMIERNIVEAUCOMBAT)
			Application.LoadLevel("Video");
		else if(CompareTag(CONSTANTES.TAGPREMIEREPARTIENEXUSDERNIERNIVEAU))
			Application.LoadLevel("THE BRIGHT CATHEDRAL 1");
		else if(CompareTag(CONSTANTES.TAGDEUXIEMEPARTIENEXUSDERNIERNIVEAU))
			Application.LoadLevel("THE BRIGHT CATHEDRAL 2");
		else if(CompareTag(CONSTANTES.TAGTROISIEMEPARTIENEXUSDERNIERNIVEAU))
			Application.LoadLevel(CONSTANTES.NOMSCENEBDFINALE + langue);
		else
		{
			//On met à jour l'île actuelle
			Ile.mesIles[Ile.GetIndiceIle()] = Ile.ileActuelle;
			
			if(Joueurs.estCroisade)
			{
				indiceCroisadeAttaquante = Vague.GetIndiceWithNom(Ile.ileAttaquee.GetVague()) - CONSTANTES.NOMBREILES;
				Croisade.mesCroisades[indiceCroisadeAttaquante].ActiverVictoireJoueur();
				Joueurs.estCroisade = false;
				// GrandirCroisade is called with the index computed from the attacked island's
				// wave.
				Joueurs.GrandirCroisade(indiceCroisadeAttaquante);
			}
			else if(Joueurs.estEmbuscade)
			{
				Joueurs.estEmbuscade = false;
				
				//Récupération de la graine de l'île
				if(Ile.mesIles[Ile.GetIndiceIle()].GetGraine())
				{
					Joueurs.GagnerGraine();
					Ile.mesIles[Ile.GetIndiceIle()].SetGraine(false);
					Ile.mesIles[Ile.GetIndiceIle()].PasserMessageRecupererGraine();
				}
				
				// When a comic is loaded here, TerminerNiveauAvecBonus has already been called for
				// this victory.
				if(Ile.ileActuelle.LancerBD() && EnsembleDesBDs.JouerBD())
				{
					TerminerNiveauAvecBonus();
					ChargerBD(Ile.ileActuelle.GetBD());
				}
				
				if(CompareTag(CONSTANTES.TAGNEXUSCOLLISE))
					Croisade.mesCroisades[indiceCroisadeAttaquante].DesactiverCroisade();
			}
			else
			{
				//On lance la conquete de l'île
				yield return Ile.ileAttaquee.Conquete();
				
				if(Ile.ileAttaquee.LancerBD() && EnsembleDesBDs.JouerBD() && !Ile.embuscade)
				{
					TerminerNiveauAvecBonus();
					if(Ile.ileActuelle.GetBD() == CONSTANTES.GRAINEBD)
						ChargerBD(Ile.ileActuelle.GetBD());
					else
						ChargerBD(Ile.ileAttaquee.GetBD());
				}
			}
			
			yield return new WaitForSeconds(0.2f);
			// This is also reached after a comic scene has been requested above, so the bonus call
			// runs again in that case.
			TerminerNiveauAvecBonus();
			Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		}
	} //Fin ActiverVictoire
	
	
	//Donne le bonus d'infamie de l'île attaquée et termine le niveau
	private void TerminerNiveauAvecBonus()
	{
		GestionDesRessourcesIle scriptRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
		// The bonus always comes from the attacked island, even in the ambush and crusade
		// branches.
		scriptRessources.GainInfamieParBonus((float)Ile.ileAttaquee.GetGainInfamieSiConquise());
		scriptRessources.FinNiveau();
	}
	
	
	//Charge la scène de la BD dans la langue du joueur (avec le nombre de graines pour la BD des graines)
	private void ChargerBD(string bd)
	{
		string nomScene = bd;
		if(bd == CONSTANTES.GRAINEBD)
			nomScene += Joueurs.GetNombreGraines().ToString();
		nomScene += langue;
		Debug.Log(nomScene);
		Application.LoadLevel(nomScene);
	}
	
	
	public virtual void DernierEnnemiCree () {
		Debug.Log("DernierEnnemiCréé");
		dernierEnnemiCree = true;
		//Dans le cas que c'est le premier niveau, c'est à dire que c'est la première activation, 
		//on active le dernier ennemi crée pour le message d'achat
		
		if(Application.loadedLevelName == CONSTANTES.PREMIERNIVEAUCOMBAT)
		{
			GameObject.Find(CONSTANTES.MISSION).SendMessage("DernierEnnemiCree");
		}
	} //Fin DernierEnnemiCree

	//Procedure qui gère l'affichage
	public virtual void OnGUI () {
		Matrix4x4 previousMatrix = GUI.matrix;

		// Everything below is laid out on a virtual 1280x720 screen and scaled to the real one. At
		// 1920x1080 both factors are 1.5.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/1280.0f, Screen.height/720.0f, 1)); 
			
			
		// OnGUI can run several times per frame. JouerSonDefaite only restarts the sound when the
		// clip actually changes.
		if(estDetruit && !scriptDialogue.EstDialogueLance()){
			JouerSonDefaite();
			StartCoroutine(scriptChargerIle.StopperScripts());
			
			//On met le background de la fin
			
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), imageDefaite, ScaleMode.StretchToFill, true, 0);
			
			//texte ennemis tués
			GUI.Label(new Rect(965, 382, 100, 20), ennemisTues.ToString(), texteStyleVictoireDefaite);
			
			//texte infamie gagnée
			GUI.Label(new Rect(965, 460, 100, 20), "0", texteStyleVictoireDefaite);
			
			//texte infamie max
			GUI.Label(new Rect(965, 499, 100, 20), (infamieMaxJoueur.ToString()) + " - " + (infamieMaxDeltaJoueur.ToString()), texteStyleVictoireDefaite);
			
			//texte infamie par tour
			GUI.Label(new Rect(965, 538, 100, 20), (infamieParTourJoueur.ToString()) + " - " + (infamieParTourDeltaJoueur.ToString()), texteStyleVictoireDefaite);
				

			//Image de l'île en fait on est obligé de faire un Button et non pas une étiquette comme pour la victoire parce que
			//on ne peut pas avoir les deux textures intégrées pour les tooltips en même temps
			GUI.Button(new Rect (42, 93, 259, 165), imageIle, skinBoutons.button);

			
			//Pourcentage infamie récupérée
			if(indicePourcentageInfamieRecuperee != -1){
				int indicePourcent = indicePourcentageInfamieRecuperee;
				// The percentage from 0 to 100 is divided by 10 to pick the texture: 67 gives
				// index 6 and 100 gives index 10, so pourcentagesInfamie needs 11 entries.
				GUI.Button(new Rect(989, 225, 128, 128), pourcentagesInfamie[indicePourcentageInfamieRecuperee/10], skinBoutons.button);
				GUI.Label(new Rect(850, 225, 128, 128), indicePourcent.ToString() + " %", texteStyleVictoireDefaite);
			}
				
			
         	
	      		//Bouton Continuer
         	if(Application.loadedLevelName != CONSTANTES.NOMSCENETHEDARKPEAK1 && GUI.Button(new Rect(517, 625, 246, 86), new GUIContent(boutonContinuerActuel, "Continuer"), skinBoutons.button)){
				scriptSon.JouerSonPierre();
            	ActiverDefaite();
            }
		}	
		
		else if(victoire && !scriptDialogue.EstDialogueLance() && Application.loadedLevelName != CONSTANTES.PREMIERNIVEAUCOMBAT)
		{	
			JouerSonVictoire();

			GUI.DrawTexture(new Rect(0, 0, 1280, 720), imageVictoire, ScaleMode.StretchToFill, true, 0);
		
		
			//texte ennemis tués
			GUI.Label(new Rect(965, 382, 100, 20), ennemisTues.ToString(), texteStyleVictoireDefaite);
			
			//texte vie du nexus
			GUI.Label(new Rect(965, 421, 100, 20), (vie.ToString()) + " / " + (vieMax.ToString()), texteStyleVictoireDefaite);
			
			//texte infamie gagnée
			GUI.Label(new Rect(965, 460, 100, 20), ("+ " + gainInfamieSiConquise.ToString()) , texteStyleVictoireDefaite);
			
			//texte infamie max
			GUI.Label(new Rect(965, 499, 100, 20), (infamieMaxJoueur.ToString()) + " + " + (infamieMaxDeltaJoueur.ToString()), texteStyleVictoireDefaite);
			
			//texte infamie par tour
			GUI.Label(new Rect(965, 538, 100, 20), (infamieParTourJoueur.ToString()) + " + " + (infamieParTourDeltaJoueur.ToString()), texteStyleVictoireDefaite);
				

			//Image de l'île en fait on est obligé de faire un Button et non pas une étiquette comme pour la victoire parce que
			//on ne peut pas avoir les deux textures intégrées pour les tooltips en même temps
			GUI.Button(new Rect (42, 93, 259, 165), imageIle, skinBoutons.button);

			
			//Pourcentage infamie récupérée
			if(indicePourcentageInfamieRecuperee != -1){
				int pourcent = indicePourcentageInfamieRecuperee;
				GUI.Button(new Rect(989, 225, 128, 128), pourcentagesInfamie[indicePourcentageInfamieRecuperee/10], skinBoutons.button);
				GUI.Label(new Rect(850, 225, 128, 128), pourcent.ToString() + " %", texteStyleVictoireDefaite);
			}
			
         	//Bouton Continuer
         	if(GUI.Button(new Rect(517, 625, 246, 86), new GUIContent(boutonContinuerActuel, "Continuer"), skinBoutons.button) && !victoireContinuee){
				victoireContinuee = true;
				scriptSon.JouerSonPapier();
				StartCoroutine(ActiverVictoire());
			}
    } //Fin des if
    
    
		GUI.matrix = previousMatrix;
		// GUI.tooltip is compared only during Repaint. A change sends, for example,
		// "ContinuerOnMouseOut" and "ContinuerOnMouseOver", which swap the button textures.
		if(Event.current.type == EventType.Repaint)
		{
			// The old tooltip gets its MouseOut message before the new one gets MouseOver.
			if(GUI.tooltip != lastTooltip)
			{
				if(lastTooltip != string.Empty)
				{
					// The message name is the tooltip text plus a suffix. DontRequireReceiver
					// means a tooltip with no matching method is ignored.
					gameObject.SendMessage((lastTooltip + "OnMouseOut"), SendMessageOptions.DontRequireReceiver);	
				}
				if(GUI.tooltip != string.Empty)
				{
					gameObject.SendMessage((GUI.tooltip + "OnMouseOver"), SendMessageOptions.DontRequireReceiver);	
				}
				// The tooltip is stored so the messages are only sent when it changes.
				lastTooltip = GUI.tooltip;
			}
	    }
	} //Fin OnGUI

	//Permet de lire le contenu du fichier du Nexus
	private string LireFichier (string emplacementDuFichier) {
		return null;
	} //Fin LireFichier


	//Permet d'ouvrir le fichier du Nexus
	private void OuvrirFichierNexus () {
		texteActuelDuFichierNexus = LireFichier("Assets/Equilibrage/GestionNexus/Nexus.csv");
		fileWritterNexus = new StreamWriter("Assets/Equilibrage/GestionNexus/Nexus.csv");
		estFichierNexusOuvert = true;
		fileWritterNexus.WriteLine(texteActuelDuFichierNexus);
	} //Fin OuvrirFichierNexus

	//Permet d'écrire dans le fichier les informations dont on a besoin pour les analyser par la suite
	private void EcrireDansFichierNexus (string ennemiQuiLAtteint, string vague, string vieDeLEnnemiEnPourcentage) {
	}
	
	//Permet de retourner sous forme de chaîne de caractères séparés de "," les informations données en paramètre
	private string TexteFichierNexus (string ennemiQuiLAtteint, string vague, string vieDeLEnnemiEnPourcentage) {
		string texte = "";
		texte += ile;
		texte += separateurPourCsv;
		texte += nombreDIlesConquises.ToString();
		texte += separateurPourCsv;
		
		texte += vie.ToString();
		texte += separateurPourCsv;
		
		texte += ennemiQuiLAtteint;
		texte += separateurPourCsv;
		texte += vague;
		texte += separateurPourCsv;
		texte += vieDeLEnnemiEnPourcentage;
		return texte;
	} //Fin TexteFichierNexus

	//Fermeture des fichiers
	public virtual void OnDestroy () {
		if(estFichierNexusOuvert && estFichierNexusOuvert) {
			fileWritterNexus.Flush();
			fileWritterNexus.Close();
			estFichierNexusOuvert = false;
		}
	}

	//Envoie le résultat à toutes les tours
	private void EnvoyerResultatAuxTours(string resultat) {
		GameObject[] listeTuiles = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR);

		foreach(GameObject uneTuile in listeTuiles){
			uneTuile.SendMessage(resultat);
		}
	} //Fin EnvoyerResultatAuxTours

	//Renvoie le pourcentage de vie actuel du nexus
	//Returns : pourcentage de vie actuel du nexus
	public virtual float GetPourcentageVie () {
		// A vieMax of 0 reports 100 instead of dividing by zero. For example, 30 life out of 120
		// gives 25.
		float valeurARetourner = (vieMax == 0)?(100):(vie/vieMax*100);
		return valeurARetourner;
	} //Fin GetPourcentageVie

	//Permet de rejouer un niveau (chargement d'une nouvelle instance de l'ile)
	private void Rejouer () 
	{
		Ile.ileActuelle = new Ile (Ile.mesIles[Ile.GetIndiceIle()]);
		StartCoroutine(scriptChargerIle.StopperScripts());
		Application.LoadLevel(Application.loadedLevel);
	} //Fin Rejouer

	//Infamie générée toutes les 5 secondes par le Nexus
	//Returns : l'infamie générée toutes les 5 secondes par le Nexus
	public virtual int GetInfamieGenereePar5Secs () {
		// The stored float is truncated, so 4.9 is returned as 4.
		return (int)infamieGenereePar5Secs;
	} //Fin GetInfamieGenereePar5Secs
	
	
	//Procedure permettant de gérer les lumieres affichées
	
	
	private void AffichageLumieres()
	{
		//Si il y a bien 10 lumieres définies dans les attributs du nexus
		
		if(lumieres.Length == 10)
		{
			// The number of lights turned off is 10 minus a tenth of the percentage, truncated. At
			// 25 % that is 7 off and 3 on. Negative life gives more than 10, which the next check
			// caps.
			int pourcentageAAfficher = (int)(10 - GetPourcentageVie() / 10);
			
			if(pourcentageAAfficher > 10)
			pourcentageAAfficher = 10;
			
			for(int u = 0; u < 10; u++){
			
				// Lights below the index go dark, so the lights turn off starting from index 0.
				if(u < pourcentageAAfficher)
					((MeshRenderer)lumieres[u].GetComponent(typeof(MeshRenderer))).active = false;
				else
					((MeshRenderer)lumieres[u].GetComponent(typeof(MeshRenderer))).active = true;
			}
		}
	} //Fin des lumieres en fonction du nombre de vie restante



	
	
	
	
	
	
	
	
	//Procedure permettant d'ajouter un certain nombre de vie au nexus
	public virtual void GainVie(float combien)
	{
		Debug.Log("Dans Gain Vie");
		// Healing never takes life above vieMax.
		if(vie + combien < vieMax)
			vie += combien;
		else
			vie = vieMax;
		
		
		AffichageLumieres();
		prefabSoinsNexusPref = (GameObject)Object.Instantiate(prefabSoinsNexus, prefabSoinsNexus.transform.position, Quaternion.identity);
		prefabSoinsNexusPref.SetActive(true);
		prefabSoinsNexusPref.AddComponent(typeof(DureeDeVie));
		((DureeDeVie)prefabSoinsNexusPref.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = 1;	
	}



	//Procedure pour informer le nexus qu'il a activé une compétence de type saccrifice
	public virtual void LancerParticulesSacrifice()
	{

	}
	//Procedure pour informer le nexus qu'il a activé une compétence de type richesse
	public virtual void LancerParticulesRichesse()
	{

	}
	
	//Procedure permettant de savoir si le jeu est stoppé (victoire ou defaite)
	public virtual bool EstJeuStoppe() { return victoire || estDetruit; }
	
	//Procedure permettant de connaitre la vie max
	public virtual int GetVieMax () {
		// The value is truncated, so a max of 99.7 is returned as 99.
		return (int)vieMax;
	} //Fin du GetVieMax
	
	//Procedure permettant de connaitre la vie actuelle
	public virtual int GetVie()
	{
		// Life is truncated toward zero, so -0.5 is returned as 0 even though the Nexus counts as
		// destroyed.
		return (int)vie;
	}
	
	//Procedure pour augmenter le nombre d'infamie recuperée
	public virtual void RecupererInfamie()
	{
		infamieRecuperee ++;
	}
	
	//Procedure pour augmenter le nombre d'infamie ratée
	
	public virtual void RaterInfamie()
	{
		infamieNonRecuperee ++;
	}
	
	//Procedure pour augmenter le nombre d'ennemis tués
	public virtual void TuerEnnemi()
	{
		ennemisTues ++;
	}
	
	//Procedure pour calculer les valeurs à la fin du niveau
	
	public virtual void CalculValeursFinNiveau()
	{
		
		
		//Si on n'a pas déjà calculé ces valeurs (vues que le nexus envoie la méthode deux fois à cause des croisades)
		if(indicePourcentageInfamieRecuperee == -1)
		{
		if(estDetruit)
		{
			// On defeat the deltas come from the current island. On victory they come from the
			// attacked island.
			infamieMaxDeltaJoueur = Ile.ileActuelle.GetPuissanceInfamie() * CONSTANTES.MULTIPLICATEURINFAMIEMAX;
			infamieParTourDeltaJoueur = (int)(infamieMaxDeltaJoueur*CONSTANTES.MULTIPLICATEURINFAMIEPARTOUR);
			
			imageIle = Resources.Load("ImagesIles/" + Ile.ileActuelle.GetNom()) as Texture2D;
			
			// On defeat the island's conquest gain is stored as a negative number.
			gainInfamieSiConquise = Ile.ileActuelle.GetGainInfamieSiConquise() * -1;
		}
		else if(victoire)
		{
			infamieMaxDeltaJoueur = Ile.ileAttaquee.GetPuissanceInfamie() * CONSTANTES.MULTIPLICATEURINFAMIEMAX;
			infamieParTourDeltaJoueur = (int)(infamieMaxDeltaJoueur*CONSTANTES.MULTIPLICATEURINFAMIEPARTOUR);
			imageIle = Resources.Load("ImagesIles/" + Ile.ileAttaquee.GetNom()) as Texture2D;
			
			gainInfamieSiConquise = Ile.ileAttaquee.GetGainInfamieSiConquise();
		}
		
		CalculPourcentageInfamieRecuperee();
		}
	}
	
	public virtual void CalculPourcentageInfamieRecuperee()
	{
		// If nothing was collected or missed, the result is 0 % instead of dividing by zero.
		// Integer division truncates, so 2 collected out of 3 gives 66.
		if(infamieRecuperee + infamieNonRecuperee == 0)
		indicePourcentageInfamieRecuperee = 0;
		else
		indicePourcentageInfamieRecuperee = 100 * infamieRecuperee / (infamieRecuperee + infamieNonRecuperee);
	}
	
	
	//Procedures concernant les boutons pour l'écran de fin
	public virtual void RejouerOnMouseOver()
	{
		boutonRejouerActuel = boutonRejouerSurvole;
	}
	
	public virtual void RejouerOnMouseOut()
	{
		boutonRejouerActuel = boutonRejouer;
	}
	
	public virtual void ContinuerOnMouseOver()
	{
		boutonContinuerActuel = boutonContinuerSurvole;
	}
	
	public virtual void ContinuerOnMouseOut()
	{
		boutonContinuerActuel = boutonContinuer;
	}
	
	
	//Procedure pour savoir si le nexus est full vie
	public virtual bool EstFullVie()
	{
		// This is an exact float comparison. GainVie assigns vieMax directly when capping, so a
		// full heal makes it true.
		return (vie == vieMax);
	}

	//procedure pour changer le son de la snd source en son de defaite
	private void JouerSonDefaite()
	{
		// The clip is compared before playing because this is called on every OnGUI pass. Without
		// the check the sound would restart each time.
		if(audio.clip != sonDefaite)
		{
			audio.clip = sonDefaite;
			audio.Play();
		}
	}
	
	//procedure pour changer le son de la snd source en son de victoire
	private void JouerSonVictoire()
	{
		if(audio.clip != sonVictoire)
		{
			audio.clip = sonVictoire;
			audio.Play();
		}
	}

} //Fin de la classe

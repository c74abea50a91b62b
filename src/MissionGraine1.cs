using UnityEngine;

/// <summary>
/// Seed mission tutorial: runs when the player has seeds and all four forces are at zero, shows one
/// pop-up and then leaves a quest banner on screen.
/// </summary>
[System.Serializable]
public	class	MissionGraine1	:	MonoBehaviour
{
	public int a;
	public int b;
	public int c;
	public int d;

	private GameObject	objetTranslate;
	private LanguageManager	scriptTrad;
	private GUIStyle	texteStyle;
	public	Font	font;
	
	public	Texture2D	textureOk;
	public	Texture2D	textureOkSurvole;
	private Texture2D	textureOkActuel;
	
	private bool	afficherGUI;
	private int	etape;
	public GUISkin	skinBoutons;
	private GUIDialogue	scriptDialogue;//Le script du gui du texte du héros (la sphère)
	
	private string	lastTooltip = string.Empty;
	
	//Les images de popups en français
	public Texture2D[]	texturesPopUpFR;
	//Les images de popups en anglais
	public Texture2D[]	texturesPopUpEN;
	//Les images des popUp à utiliser pour la tutorial
	private Texture2D[]	texturesPopUp;//Différent en fonction de la langue
	
	public Texture2D	textureFondMission;	//L'image à utiliser au lancement d'une mission (bandeau)
	public Texture2D	textureSombreFond;		//L'ombre sur tout l'écran noir
	
	//scripts
	private CreerTour	scriptCreerTour;		//Le script de la création des tours pour arrêter la patrouille (suite a un clic droit pour enlever les tours)
	
	public Texture2D	encartRouge;			//l'encart rouge lors de l'ajout d'une tour sur une île
	private JouerSonsInterface	scriptSon;	//Le script des sons de l'interface
	
	/***Mes GUITEXt, ces textes sont en français, j'écris des string que j'utiliserais par la suite...***/
	
	private HUDStrategieCarte	scriptCarte;	//Le script de la carte, qui contient les textes que j'ai besoin de translate
	
	//Les images de quêtes en français
	public Texture2D[]	imagesQuetesFR;
	//Les images de quêtes en anglais
	public Texture2D[]	imagesQuetesEN;
	//Les images de quêtes à utiliser pour la tutorial
	private Texture2D[]	imagesQuetes;//Différent en fonction de la langue
	
	
	//Au début du jeu
	public void Start()
	{
		scriptCarte = GameObject.Find( CONSTANTES.OBJETHUDCARTE ).GetComponent<HUDStrategieCarte>();
		// Unlike the other tutorials, this does not check tutosLus, so it starts again on every
		// load while these conditions hold.
		if(  Joueurs.GetNombreGraines() > 0 && Joueurs.GetForce( CONSTANTES.PESTE ) == 0 && Joueurs.GetForce( CONSTANTES.FAMINE ) == 0 && Joueurs.GetForce( CONSTANTES.GUERRE ) == 0 && Joueurs.GetForce( CONSTANTES.MORT ) == 0 )
		{
			scriptSon = GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent<JouerSonsInterface>();
			etape = -1;
			textureOkActuel = textureOk;
			texteStyle = new GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = Color.black;
			texteStyle.alignment = TextAnchor.MiddleCenter;
			scriptDialogue = GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent<GUIDialogue>();
			
			//Selon la langue
			if (LanguageManager.Instance.language == "fr")//Français
			{
				texturesPopUp = texturesPopUpFR;
				imagesQuetes = imagesQuetesFR;
			}
			else
			{
				texturesPopUp = texturesPopUpEN;
				imagesQuetes = imagesQuetesEN;
			}
		}
		else
		{
			etape = -2;
			Destroy(gameObject);
		}
	}
	
	public void Update()
	{
		// Waits until the hero dialogue is closed and the map has no message showing, so the
		// pop-up does not cover them.
		if( etape == -1 && scriptDialogue.estDialogueDesactive && !scriptCarte.afficherMessage )
		{
			Joueurs.LireTuto(CONSTANTES.MISSIONGRAINE1);
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonGraines = false;
			scriptCarte.enableBoutonPasser = false;
			scriptCarte.enableIlesAttaquees = false;
			scriptCarte.enableIlesActuelles = false;
			scriptCarte.enableIles = false;
			// Every map input is locked here; step 0 then keeps only the seed button enabled.
			etape = 0;
		}
		if( etape == 0 )
		{
			// Repeated on every frame during step 0, which keeps the top buttons locked even if
			// another script enables them again.
			Joueurs.LireTuto(CONSTANTES.MISSIONGRAINE1);
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonGraines = true;
		}
	}
	
	public void OnGUI()
	{
		GUI.depth = 0;
		var	matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( (Screen.width/(1280F)),(Screen.height/(720F) ),1F) );
		
		if( etape == 0 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			// The whole pop-up is a full-screen button, so a click anywhere plays the paper sound
			// and closes it.
			if( GUI.Button(new Rect(0,0,1280,720), texturesPopUp[0], skinBoutons.button) )
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else	if( etape == 1 )
		{
			// Step 1 is final: the quest banner stays visible, and a and b shift it from its base
			// position 392,66.
			GUI.DrawTexture(new Rect(392+a,66+b,496,192), imagesQuetes[0]);
		}
		
		GUI.matrix = matrix;
			
		if( Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip )
		{//begin detecting tooltip changes
			if( lastTooltip != string.Empty )
				SendMessage( lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver );
			 
			 if( GUI.tooltip != string.Empty )
				SendMessage( GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver );
				
			 lastTooltip = GUI.tooltip;     
		}
	}
		
	/*************************** F   U   N   C   T   I   O   N   S ******************************/
		
	/** Quand on passe la souris sur le bouton OK d'un message**/
	public void BoutonOKOnMouseOver()
	{
		textureOkActuel = textureOkSurvole;
	}
	
	/** Quand on enlève la souris du bouton OK d'un message**/
	public void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
}

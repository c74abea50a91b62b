using UnityEngine;

/// <summary>
/// Second seed tutorial: four pop-ups, then a quest banner until no free seeds are left, then a
/// last pop-up.
/// </summary>
[System.Serializable]
public	class	MissionGraine2	:	MonoBehaviour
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
	
	private HUDStrategieGraines	scriptGraine;	//Le script du HUD situé sur les graines
	
	//Les images de quêtes en français
	public Texture2D[]	imagesQuetesFR;
	//Les images de quêtes en anglais
	public Texture2D[]	imagesQuetesEN;
	//Les images de quêtes à utiliser pour la tutorial
	private Texture2D[]	imagesQuetes;//Différent en fonction de la langue
	
	
	//Au début du jeu
	public void Start()
	{
		scriptGraine = GameObject.Find( CONSTANTES.OBJETHUDCARTE ).GetComponent<HUDStrategieGraines>();
		// Needs at least one seed; otherwise the object is destroyed and etape stays -2.
		if( !Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE2] && Joueurs.GetNombreGraines() > 0 )//Si le tuto n'a pas déjà été lu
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
		// Waits for the hero dialogue to close before locking the top buttons and showing the
		// first pop-up.
		if( etape == -1 && scriptDialogue.estDialogueDesactive )
		{
			scriptGraine.enableBoutonsHaut = false;
			etape = 0;
		}
		
		if( etape == 4 )
		{
			// Marked read as soon as the quest begins, so leaving the scene before finishing does
			// not show the tutorial again.
			Joueurs.LireTuto(CONSTANTES.MISSIONGRAINE2);
			// Step 4 ends only when every seed has been used; the top buttons stay locked until
			// then.
			if( Joueurs.GetNombreGrainesLibres() == 0 )
			{//On développe ou pas la graine
				scriptGraine.enableBoutonsHaut = true;
				etape++;
			}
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
			// The OK button is drawn before the pop-up image, so the image is painted over it, but
			// the button still takes clicks in its 536,573 area. Its tooltip "BoutonOK" drives the
			// hover texture.
			if( GUI.Button( new Rect(536,573,200,100), new GUIContent( textureOkActuel,"BoutonOK"), skinBoutons.button) )
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[0]);
		}
		else	if( etape == 1 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			if( GUI.Button( new Rect(536,573,200,100), new GUIContent( textureOkActuel,"BoutonOK"), skinBoutons.button) )
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[1]);
		}
		else	if( etape == 2 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			if( GUI.Button( new Rect(536,573,200,100), new GUIContent( textureOkActuel,"BoutonOK"), skinBoutons.button) )
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[2]);
		}
		else	if( etape == 3 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			if( GUI.Button( new Rect(536,573,200,100), new GUIContent( textureOkActuel,"BoutonOK"), skinBoutons.button) )
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[3]);
		}
		else	if( etape == 4 )
		{
			// The banner sits at y=40 here, not 66 as in MissionGraine1; a and b still offset it.
			GUI.DrawTexture(new Rect(392+a,40+b,496,192), imagesQuetes[0]);
		}
		else	if( etape == 5 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			if( GUI.Button( new Rect(536,573,200,100), new GUIContent( textureOkActuel,"BoutonOK"), skinBoutons.button) )
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			// The fifth pop-up needs texturesPopUp to hold at least five images. Clicking OK moves
			// to 6, where nothing is drawn.
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[4]);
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

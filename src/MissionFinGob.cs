using UnityEngine;
using System.Collections;

/// <summary>
/// Tutorial shown once after island 19 is conquered; it steps through four full-screen pop-ups on
/// left clicks, with the map buttons locked until the last one.
/// </summary>
[System.Serializable]
public	class	MissionFinGob	:	MonoBehaviour
{
	public int	a;
	public int	b;
	public int	c;
	public int	d;
	
	//textes
	public Texture2D	textureOk;
	public Texture2D	textureOkSurvole;
	private Texture2D	textureOkActuel;
	
	private bool	afficherGUI;
	/// <summary>
	/// -2 means inactive, so neither Update nor OnGUI draws or advances anything before Start has
	/// decided whether to run.
	/// </summary>
	private int	etape = -2;
	public GUISkin	skinBoutons;
	private GUIDialogue	scriptDialogue;//Le script du gui du texte du héros
	
	private string	lastTooltip = string.Empty;
	
	//Les images de popups en français
	public Texture2D[]	texturesPopUpFR;
	//Les images de popups en anglais
	public Texture2D[]	texturesPopUpEN;
	//Les images des popUp à utiliser pour la tutorial
	private Texture2D[]	texturesPopUp;//Différent en fonction de la langue
	
	public Texture2D	textureSombreFond;		//L'ombre sur tout l'écran noir
	
	//scripts
	private JouerSonsInterface	scriptSon;		//Le script des sons de l'interface
	
	public float	tempsAppuyage;			//Permet de gérer le fait que si un joueur utilise une touche pour différentes actions, il n'active pas les deux actions
	
	/***Mes GUITEXt, ces textes sont en français, j'écris des string que j'utiliserais par la suite...***/
	private HUDPreparation2	scriptPrepa;	//Le script de la strategie, qui contient les textes que j'ai besoin de translate
	private HUDStrategieCarte	scriptCarte;	//Le script de la carte, qui contient les textes que j'ai besoin de translate
	
	//Au début du jeu
	public IEnumerator Start()
	{
		tempsAppuyage = Time.realtimeSinceStartup;
		scriptCarte = GameObject.Find( CONSTANTES.OBJETHUDCARTE ).GetComponent<HUDStrategieCarte>();
		// Waits half a second, so the ambush flag and the defeat state on the map are read after
		// the scene has settled.
		yield return new WaitForSeconds(0.5f);
		// If any condition fails, the object is destroyed, so the tutorial never shows, including
		// when an ambush or a defeat is active.
		if( !Joueurs.tutosLus[CONSTANTES.MISSIONFINGOB] && Ile.mesIles[ 19 ].EstConquise() && !scriptCarte.GetEmbuscade() && !Ile.defaiteActivee )//Si le tuto n'a pas déjà été lu, que Gob a été battu, qu'il n'y a pas eu de combat lors de la dernière attaque et qu'on est pas battu
		{
			etape = -1;
			scriptCarte.enableBoutonGraines = false;
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonPasser = false;
			scriptCarte.enableIlesAttaquees = false;
			scriptCarte.enableIlesActuelles = false;
			scriptCarte.enableIles = false;
			scriptSon = GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent<JouerSonsInterface>();
			textureOkActuel = textureOk;
			scriptDialogue = GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent<GUIDialogue>();
			
			//Selon la langue
			bool	francais = LanguageManager.Instance.language == "fr";
			if (francais)
				texturesPopUp = texturesPopUpFR;
			else
				texturesPopUp = texturesPopUpEN;
		}
		else
			Destroy(gameObject);
	}
	
	public void Update()
	{
		// -1 becomes 0 one frame later, so OnGUI starts drawing only after Start has finished the
		// setup.
		if(etape == -1)
			etape = 0;
		
		// The clicks turn the pages in OnGUI.
		if( etape == 4 )
		{
			// This runs on every frame once etape reaches 4, so the buttons are re-enabled and the
			// tutorial is marked read again on each frame for as long as the object exists.
			scriptCarte.enableBoutonGraines = true;
			scriptCarte.enableBoutonsHaut = true;
			scriptCarte.enableBoutonPasser = true;
			scriptCarte.enableIlesAttaquees = true;
			scriptCarte.enableIlesActuelles = true;
			scriptCarte.enableIles = true;
			Joueurs.LireTuto(CONSTANTES.MISSIONFINGOB);
		}
	}
	
	public void OnGUI()
	{
		GUI.depth = 0;
		var	matrix = GUI.matrix;
		// All rectangles are in a 1280x720 reference space; on 1920x1080 the scale is 1.5, so
		// Rect(0,0,1280,720) fills the screen.
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( (Screen.width/(1280F)),(Screen.height/(720F) ),1F) );
		
		if( etape == 0 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			
			// Step 0 has no delay check, so the first click anywhere goes straight to pop-up 1.
			if( Event.current.type == EventType.MouseDown )
			{
				tempsAppuyage = Time.realtimeSinceStartup;
				etape++;
			}
			
			if( texturesPopUp != null )
				GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[0]);
		}
		else	if( etape == 1 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			
			// Requires 0.2 s since the last click, so one press read several times in the same
			// frame cannot skip several pop-ups at once.
			if( Event.current.type == EventType.MouseDown && Time.realtimeSinceStartup > tempsAppuyage+0.2f )
			{
				tempsAppuyage = Time.realtimeSinceStartup;
				etape++;
			}
				
			// Needs at least four images in the chosen language array; only step 0 checks for
			// null.
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[1]);
		}
		else	if( etape == 2 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			
			if( Event.current.type == EventType.MouseDown && Time.realtimeSinceStartup > tempsAppuyage+0.2f )
			{
				tempsAppuyage = Time.realtimeSinceStartup;
				etape++;
			}
				
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[2]);
		}
		else	if( etape == 3 )
		{
			GUI.DrawTexture(new Rect(0,0,1280,720), textureSombreFond);
			
			if( Event.current.type == EventType.MouseDown && Time.realtimeSinceStartup > tempsAppuyage+0.2f )
			{
				tempsAppuyage = Time.realtimeSinceStartup;
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0,0,1280,720), texturesPopUp[3]);
		}
		
		// The matrix is restored before the tooltip handling, so other GUI scripts are not drawn
		// with this scaling.
		GUI.matrix = matrix;
		
		// The tooltip is only reliable during Repaint. A change sends "<tooltip>OnMouseOut" and
		// "<tooltip>OnMouseOver", e.g. "BoutonOK" calls BoutonOKOnMouseOver below.
		if( Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip )
		{//begin detecting tooltip changes
			if( lastTooltip != string.Empty )
				SendMessage( lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver );
			 
			 if( GUI.tooltip != string.Empty )
				SendMessage( GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver );
				
			 lastTooltip = GUI.tooltip;     
		}
	}
	
	//Arrêter le GUI après que le tuto est été lu
	private void	StopGUI()
	{
		afficherGUI = false;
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

/*
 * Runs a four-page tutorial on the strategy map the first time the first crusade becomes visible,
 * if that tutorial is unread and no map message is showing. Update waits about a second through
 * Attente, then loads the sound, dialogue and popup textures. Once the character dialogue is off,
 * it disables the map's buttons and islands. OnGUI then shows popups 0 to 3, each click advancing
 * etape, and the last OK click re-enables the map controls; Update marks the tutorial read at step
 * 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionCroisade1 : MonoBehaviour
{
	//-------------------------------Reservé pour la voix off---------------------------------------------
	public int a;
	public int b;
	public int c;
	public int d;
	//-------------------------------Variables pour la traduction---------------------------------------------
	private GameObject objetTranslate;
	private LanguageManager scriptTrad;
	
	private GUIStyle texteStyle;
	public Font font;
	
	private bool afficherGUI = false;
	
	/// <summary>
	/// Step: -2 waiting, -1 waiting for the dialogue, 0 to 3 popup pages, 4 finished.
	/// </summary>
	private int etape;
	
	public GUISkin skinBoutons;
	
	public Texture2D textureOk;
	public Texture2D textureOkSurvole;
	private Texture2D textureOkActuel;
	
	private GUIDialogue scriptDialogue;
	
	public Texture2D[] texturesPopUpFR;
	public Texture2D[] texturesPopUpEN;
	private Texture2D[] texturesPopUp;
	
	public Texture2D textureFondMission;
	
	public Texture2D textureSombreFond;
	private CreerTour scriptCreerTour;
	
	public Texture2D encartRouge;
	
	private JouerSonsInterface scriptSon;
	
	private HUDStrategieCarte scriptCarte;
	
	private bool attenteEffectuee;
	
	public MissionCroisade1()
	{
		lastTooltip = string.Empty;
	}
	
	// Use this for initialization
	public void Start ()
	{
		scriptCarte = (HUDStrategieCarte)GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDStrategieCarte));
	
		attenteEffectuee = false;
		etape = -2;
	}
	
	private string lastTooltip;
	
	// Update is called once per frame
	public void Update ()
	{
		// Until attenteEffectuee is set, this branch starts Attente on each matching frame; about
		// a second later the flag flips and the else branch runs once, since it moves etape off
		// -2.
		if(!Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE1] && Croisade.mesCroisades[0].EstVisible() == true && etape == -2 && !scriptCarte.afficherMessage && !attenteEffectuee)
			StartCoroutine(Attente());
		else if(!Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE1] && Croisade.mesCroisades[0].EstVisible() == true && etape == -2 && !scriptCarte.afficherMessage)
		{		
			scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
			
			etape = -1;
			
			textureOkActuel = textureOk;

			texteStyle = new GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = Color.black;
			texteStyle.alignment = TextAnchor.MiddleCenter;
			
			scriptDialogue = (GUIDialogue)GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue));
			
			/*LANGAGE*/
			if(LanguageManager.Instance.language == "fr")
        		texturesPopUp = texturesPopUpFR;
       		else
				texturesPopUp = texturesPopUpEN;
		}
		
		// etape is tested first, so scriptDialogue, assigned only in the branch above, is not read
		// before it exists.
		if(etape == -1 && scriptDialogue.estDialogueDesactive == true && !scriptCarte.afficherMessage)
		{
			scriptCarte.enableBoutonGraines = false;
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonPasser = false;
			scriptCarte.enableIlesAttaquees = false;
			scriptCarte.enableIlesActuelles = false;
			scriptCarte.enableIles = false;
			
			etape= 0;
		}
	
		// Steps 0 to 2 advance only through clicks in OnGUI; these returns just skip the check
		// below.
		if(etape == 0)
		{
			return;
		}
		
		if(etape == 1)
		{
			return;
		}
		
		if(etape == 2)
		{
			return;
		}
		
		if(etape == 3)
		{
			// Runs on each frame at step 3, while the last page is still on screen, not after its
			// click.
			Joueurs.LireTuto(CONSTANTES.MISSIONCROISADE1);
		}

	}
	
	public void OnGUI()
	{		
		GUI.depth = 0;
		Matrix4x4 matrice = GUI.matrix;
		// Layout uses a 1280x720 canvas scaled to the screen: at 1920x1080 the scale is 1.5, so
		// the OK button at (545, 571) lands at (817.5, 856.5).
		GUI.matrix = Matrix4x4.TRS(new Vector3(0 ,0, 0), Quaternion.identity, new Vector3((float)Screen.width/1280, (float)Screen.height/720, 1));
		
		if(etape == 0)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true);
			
			// The first page is itself a full-screen button in the skin's button style, so a click
			// anywhere turns it.
			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[0], skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 1)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true);
			
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK")))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			// Drawn after the button so the page covers it; DrawTexture takes no input, so the OK
			// button underneath still receives clicks.
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[1], ScaleMode.StretchToFill, true);
		}
		else if(etape == 2)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true);
			
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK")))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[2], ScaleMode.StretchToFill, true);
		}
		else if(etape == 3)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true);
			
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK")))
			{
				scriptSon.JouerSonPierre();
				// Undoes the controls disabled when etape went from -1 to 0, and etape 4 then
				// matches no branch.
				scriptCarte.enableBoutonGraines = true;
				scriptCarte.enableBoutonsHaut = true;
				scriptCarte.enableBoutonPasser = true;
				scriptCarte.enableIlesAttaquees = true;
				scriptCarte.enableIlesActuelles = true;
				scriptCarte.enableIles = true;
				
				etape++;
			}
			
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[3], ScaleMode.StretchToFill, true);
		}
		
		GUI.matrix = matrice;
		
		if (Event.current.type == EventType.Repaint)
		{
		    // Checked only on Repaint; when the hovered tooltip changes, the old name plus
		    // OnMouseOut and the new name plus OnMouseOver are sent to this object.
		    if(GUI.tooltip != lastTooltip)
			{
				if (lastTooltip != string.Empty)
					SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
				if (GUI.tooltip != string.Empty)
					SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
				
				lastTooltip = GUI.tooltip;
			}
		}
	}
	
	public void BoutonOKOnMouseOver()
	{
		textureOkActuel = textureOkSurvole;
	}
	
	public void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
	
	IEnumerator Attente()
    {
		yield return new WaitForSeconds(1);
		
		attenteEffectuee = true;
	}
	
	public void Main ()
	{
	}
}

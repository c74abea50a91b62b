/*
 * Runs a two-page tutorial on the strategy map the first time the first crusade has arrived, if
 * that tutorial is unread and no map message is showing. After about a second of waiting through
 * Attente, Update loads the sound, dialogue and popup textures and sets etape to -1. Once the
 * dialogue is off, it disables the map's top buttons, skip button and islands and sets etape to 0.
 * OnGUI shows page 0 as a full-screen button and page 1 with an OK button whose click re-enables
 * those controls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionCroisade2 : MonoBehaviour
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
	/// Step: -2 waiting, -1 waiting for the dialogue, 0 and 1 popup pages, 2 finished.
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
	
	public MissionCroisade2()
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
		// Until attenteEffectuee is set, each matching frame starts Attente; the else branch then
		// runs once, because it moves etape off -2.
		if(!Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE2] && Croisade.mesCroisades[0].EstArrivee() == true && etape == -2 && !scriptCarte.afficherMessage && !attenteEffectuee)
			StartCoroutine(Attente());
		else if(!Joueurs.tutosLus[CONSTANTES.MISSIONCROISADE2] && Croisade.mesCroisades[0].EstArrivee() == true && etape == -2 && !scriptCarte.afficherMessage)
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
		
		// The etape test comes first, so scriptDialogue is not read before the branch above
		// assigns it; the seed button is left enabled here.
		if(etape == -1 && scriptDialogue.estDialogueDesactive == true && !scriptCarte.afficherMessage)
		{
		
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonPasser = false;
			scriptCarte.enableIlesAttaquees = false;
			scriptCarte.enableIlesActuelles = false;
			scriptCarte.enableIles = false;
			
			etape= 0;
		}
	
		if(etape == 0)
		{
			return;
		}
		
		if(etape == 1)
		{
			// Marks the tutorial read on each frame at step 1, while page 1 is still on screen.
			Joueurs.LireTuto(CONSTANTES.MISSIONCROISADE2);
		}

	}
	
	public void OnGUI()
	{		
		GUI.depth = 0;
		Matrix4x4 matrice = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0 ,0, 0), Quaternion.identity, new Vector3((float)Screen.width/1280, (float)Screen.height/720, 1));
		
		if(etape == 0)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true);
			
			// A click anywhere on the full-screen page plays the paper sound and moves to page 1.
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
				
				// Restores exactly the controls switched off at step -1, after etape has moved to
				// 2, where no branch draws.
				scriptCarte.enableBoutonsHaut = true;
				scriptCarte.enableBoutonPasser = true;
				scriptCarte.enableIlesAttaquees = true;
				scriptCarte.enableIlesActuelles = true;
				scriptCarte.enableIles = true;		
			}
			
			// texturesPopUp needs at least two pages, for indexes 0 and 1.
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[1], ScaleMode.StretchToFill, true);
		}
		
		GUI.matrix = matrice;
		
		if (Event.current.type == EventType.Repaint)
		{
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
		// WaitForSeconds counts scaled game time, so the one-second delay stretches if
		// Time.timeScale is below 1.
		yield return new WaitForSeconds(1);
		
		attenteEffectuee = true;
	}
	
	public void Main ()
	{
	}
}

/*
 * Shows a one-page popup the first time a boss appears, but only while that tutorial is still
 * marked unread. ApparitionBoss raises bossApparu, and Update then moves etape from 0 to 1 and
 * holds Time.timeScale at 0. OnGUI draws the popup over a darkened screen until OK is clicked,
 * which restores time and moves to etape 2, where Update marks the tutorial read. The OK button
 * swaps its texture on hover through tooltip messages sent back to this component.
 */
using UnityEngine;

[System.Serializable]
public class MissionBoss : MonoBehaviour
{
	//-------------------------------Reservé pour la voix off---------------------------------------------
	public int a;
	public int b;
	public int c;
	public int d;
	
	private bool afficherGUI= false;
	
	/// <summary>
	/// Tutorial step: -1 idle, 0 waiting for the boss, 1 popup shown with time paused, 2 finished.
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
	
	public Texture2D textureSombreFond;
	
	private JouerSonsInterface scriptSon;
	private HUDPreparation2 scriptPrepa;
	private HUDStrategieCarte scriptCarte;
	
	private bool bossApparu;
	
	public MissionBoss()
	{
		etape = -1;
		lastTooltip = string.Empty;
	}
	
	// Use this for initialization
	public void Start ()
	{
		etape = -1;
		
		bossApparu = false;
		
		scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
		
		// Only an unread tutorial arms the sequence; otherwise etape stays -1 and neither Update
		// nor OnGUI does anything.
		if(!Joueurs.tutosLus[CONSTANTES.MISSIONBOSS])
		{
			etape = 0;
			
			textureOkActuel = textureOk;
			
			/*LANGAGE*/
			if(LanguageManager.Instance.language == "fr")
        		texturesPopUp = texturesPopUpFR;
       		else
				texturesPopUp = texturesPopUpEN;
		}
	}
	
	private string lastTooltip;
	
	// Update is called once per frame
	public void Update ()
	{
		if(etape == 0)
		{
			if(bossApparu == true)
				etape = 1;
		}
		else if(etape == 1)
		{
			// Reapplied on every frame of step 1, so the game stays paused until the OK click sets
			// it back to 1.
			Time.timeScale = 0;
		}
		else if(etape == 2)
		{
			Joueurs.LireTuto(CONSTANTES.MISSIONBOSS);
		}
	}
	
	public void OnGUI()
	{		
		GUI.depth = 0;
		Matrix4x4 matrice = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0 ,0, 0), Quaternion.identity, new Vector3((float)Screen.width/1280, (float)Screen.height/720, 1));
		
		if(etape == 1)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true);
			
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK")))
			{
				scriptSon.JouerSonPierre();
				Time.timeScale = 1;
				etape++;
			}
			
			// Drawn after the button so the popup covers it; DrawTexture takes no input, so the
			// button underneath still receives the click.
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[0], ScaleMode.StretchToFill, true);
		}
		
		GUI.matrix = matrice;
		
		if (Event.current.type == EventType.Repaint)
		{
		    // Checked only on Repaint; a change sends the old tooltip plus OnMouseOut and the new
		    // one plus OnMouseOver, so the "BoutonOK" tooltip reaches the two methods below.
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
	
	public void ApparitionBoss()
	{
		if(!Joueurs.tutosLus[CONSTANTES.MISSIONBOSS])
			bossApparu = true;
	}
	
	public void Main ()
	{
	}
}

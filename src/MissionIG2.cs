/*
 * Runs a one-time in-game tutorial as a step machine held in the integer etape. Start sets the
 * tutorial up only while it is unread, and otherwise destroys the object. Update advances etape
 * when the player builds a tower, selects it, waits through a wave or selects an enemy. OnGUI
 * draws the banner or popup for the current step and advances etape when its OK button is clicked.
 * Both methods share etape, tours and Time.timeScale, which the steps pause and resume, and the OK
 * button's hover texture is swapped through tooltip messages sent from OnGUI.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionIG2 : MonoBehaviour
{
	GameObject objetTranslate;
	LanguageManager scriptTrad;
	GUIStyle texteStyle;
	public Font font;
	bool afficherGUI;
	/// <summary>
	/// Tutorial step. At -1 it waits for the dialogue to close, 0 to 9 are the steps that Update
	/// and OnGUI branch on, and 10 is reached only after the last quest delay.
	/// </summary>
	int etape;
	public GUISkin skinBoutons;
	public Texture2D textureOk;
	public Texture2D textureOkSurvole;
	Texture2D textureOkActuel;
	GUIDialogue scriptDialogue;
	string lastTooltip = string.Empty;
	public Texture2D[] texturesPopUpFR;
	public Texture2D[] texturesPopUpEN;
	Texture2D[] texturesPopUp;
	public Texture2D textureFondMission;
	public Texture2D textureSombreFond;
	CreerTour scriptCreerTour;
	
	JouerSonsInterface scriptSon;
	int nombreTours;
	/// <summary>
	/// Filled by Update at step 0 and read by OnGUI for the tower counter. Unity calls Update
	/// before OnGUI within a frame, so it is set before it is read.
	/// </summary>
	GameObject[] tours;
	HUDLevel1 scriptHUDLvl1;
	/// <summary>
	/// Guards step 9 so that LancerDerniereQuete is started once rather than on every frame.
	/// </summary>
	bool derniereQueteLancee;
	public float tempsAffichageDerniereQuete;
	
	public Texture2D[] imagesQuetesFR;
	public Texture2D[] imagesQuetesEN;
	Texture2D[] imagesQuetes;
	
	public virtual void Start()
	{
		// An already-read tutorial removes its own object, so none of the lookups below run and
		// Update and OnGUI never execute for it.
		if(!Joueurs.tutosLus[CONSTANTES.MISSIONIG2])
		{
			scriptSon = (JouerSonsInterface) GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
			derniereQueteLancee = false;
			objetTranslate = GameObject.Find(CONSTANTES.TRAD);
			scriptTrad = (LanguageManager) objetTranslate.GetComponent(typeof(LanguageManager));
			afficherGUI = true;
			etape = - 1;
			textureOkActuel = textureOk;
			
			scriptDialogue = (GUIDialogue) GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue));
			scriptHUDLvl1 = (HUDLevel1) GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1));
			scriptCreerTour = (CreerTour) GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(CreerTour));
			
			texteStyle = new GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = Color.black;
			texteStyle.alignment = TextAnchor.MiddleCenter;
			
			// Any language other than "fr" falls back to the English textures.
			if(LanguageManager.Instance.language == "fr")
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
			Destroy(gameObject);
	}
	
	public virtual void Update()
	{
		// Step -1 holds the tutorial until the character dialogue has been closed.
		if(((etape == (- 1))) && scriptDialogue.estDialogueDesactive)
			etape = 0;
		
		if((etape == 0))
		{
			tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TOUR);
			// Step 0 advances as soon as at least one object tagged as a tower exists.
			if(tours.Length >= 1)
				UneToursCree();
		}
		else
		{
			if((etape == 1))
				return;
			
			if((etape == 2))
			{
				// TourCliquee pauses time and moves to step 3, whose popup OnGUI then shows.
				if(scriptHUDLvl1.EstTourSelectionnee())
					TourCliquee();
			}
			else
			{
				if((etape == 3))
					return;
				if((etape == 4))
				{
					// Step 4 waits until Time.timeScale is back at 1 after the pause from step 2.
					// The coroutine moves etape to 5 at once, so it is not started again on the
					// next frame.
					if(Time.timeScale == 1)
						StartCoroutine(VagueLancee());
				}
				else
				{
					if((etape == 5))
						return;
					if((etape == 6))
						return;
					if((etape == 7))
					{
						if(scriptHUDLvl1.EsUniteSelectionnee())
							EnnemiClique();
					}
					else
					{
						if((etape == 8))
							return;
						if(((etape == 9) && !derniereQueteLancee))
						{
							derniereQueteLancee = true;
							Joueurs.LireTuto(CONSTANTES.MISSIONIG2);
							StartCoroutine(LancerDerniereQuete());
						}
					}
				}
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.depth = 0;
		Matrix4x4 matriceInitiale = GUI.matrix;
		// Scales a virtual 1280x720 canvas to the screen, so every Rect below is in that space. At
		// 1920x1080 the factor is 1.5, and the OK button at (545, 571) lands at (817.5, 856.5).
		// The saved matrix is restored before the tooltip handling.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1));
		if((etape == 0))
		{
			// Re-enabled on every GUI call of step 0, so tower building stays available while this
			// step is shown.
			scriptCreerTour.enabled = true;
			GUI.DrawTexture(new Rect(345, 49, 589, 152), textureFondMission, ScaleMode.StretchToFill);
			GUI.Label(new Rect(345, 49, 589, 152), scriptTrad.GetTextValue("TutoIG1_texte1"), texteStyle);
			
			
			
			// Live tower count shown next to a fixed target of one, matching the check in Update.
			GUI.Label(new Rect(743, 49, 10, 152), tours.Length.ToString(), texteStyle);
			GUI.Label(new Rect(770, 49, 10, 152), "/ 1", texteStyle);
		}
		else
		{
			if((etape == 1))
			{
				GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
				// Clicking OK plays the sound and moves to the next step. The popup is drawn after
				// the button, so it appears above it, but drawing a texture does not take the
				// click away from the button.
				if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
				{
					scriptSon.JouerSonPierre();
					
					
					
					etape++;
				}
				GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[0], ScaleMode.StretchToFill);
			}
			else
			{
				if((etape == 2))
				{
					GUI.DrawTexture(new Rect(345, 49, 589, 152), textureFondMission, ScaleMode.StretchToFill);
					GUI.Label(new Rect(345, 49, 589, 152), scriptTrad.GetTextValue("TutoIG1_texte2"), texteStyle);
				}
				else
				{
					if((etape == 3))
					{
						GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
						if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
						{
							scriptSon.JouerSonPierre();
							
							
							
							etape++;
						}
						GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[1], ScaleMode.StretchToFill);
					}
					else
					{
						if((etape == 4))
						{
							GUI.DrawTexture(new Rect(345, 49, 589, 152), textureFondMission, ScaleMode.StretchToFill);
							GUI.Label(new Rect(345, 49, 589, 152), scriptTrad.GetTextValue("TutoIG1_texte3"), texteStyle);
						}
						else
						{
							if((etape == 6))
							{
								GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
								if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
								{
									scriptSon.JouerSonPierre();
									
									
									
									etape++;
								}
								GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[2], ScaleMode.StretchToFill);
							}
							else
							{
								if((etape == 8))
								{
									GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
									if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
									{
										scriptSon.JouerSonPierre();
										// Resumes the time paused by VagueLancee before the final
										// step.
										Time.timeScale = 1;
										etape++;
									}
									GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[3], ScaleMode.StretchToFill);
								}
								else
								{
									if((etape == 9))
									{
										GUI.DrawTexture(new Rect(345, 49, 589, 152), textureFondMission, ScaleMode.StretchToFill);
										GUI.Label(new Rect(345, 49, 589, 152), scriptTrad.GetTextValue("TutoIG1_texte4"), texteStyle);
									}
								}
							}
						}
					}
				}
			}
		}
		GUI.matrix = matriceInitiale;
		
		// Tooltip
		if(Event.current.type==EventType.Repaint && GUI.tooltip!=lastTooltip) 
    	{
			// GUI.tooltip is read only on Repaint. On a change, the old name plus "OnMouseOut" and
			// the new name plus "OnMouseOver" are sent, so the "BoutonOK" tooltip reaches
			// BoutonOKOnMouseOut and BoutonOKOnMouseOver below.
			if(lastTooltip != string.Empty)
			{
				SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
			}
			if(GUI.tooltip != string.Empty)
			{
        		SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
			}
        	lastTooltip = GUI.tooltip; 
    	}
	}
	
	private void StopGUI()
	{
		afficherGUI = false;
	}
	
	public virtual void BoutonOKOnMouseOver()
	{
		// Reached through SendMessage from OnGUI; it swaps the texture that every OK button draws.
		textureOkActuel = textureOkSurvole;
	}
	
	public virtual void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
	
	private void UneToursCree()
	{
		etape = etape + 1;
	}
	
	private void TourCliquee()
	{
		Time.timeScale = 0;
		etape = etape + 1;
	}
	
	private System.Collections.IEnumerator VagueLancee()
	{
		etape = etape + 1;
		// WaitForSeconds counts scaled time, so this two-second wait relies on timeScale being 1,
		// as step 4 checks. Afterwards the game is paused for the popup of step 6.
		yield return new WaitForSeconds(2);
		Time.timeScale = 0;
		etape = etape + 1;
	}
	
	private void EnnemiClique()
	{
		etape = etape + 1;
	}
	
	private System.Collections.IEnumerator LancerDerniereQuete()
	{
		// Keeps the step 9 banner up for tempsAffichageDerniereQuete seconds. The resulting step
		// 10 has no branch in Update or OnGUI, so nothing further is drawn.
		yield return new WaitForSeconds(tempsAffichageDerniereQuete);
		etape = etape + 1;
		
		Joueurs.LireTuto(CONSTANTES.MISSIONIG2);
	}
}

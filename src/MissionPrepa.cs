/*
 * Runs the one-time tutorial of the mission preparation screen as a step machine in etape, shared
 * by Update and OnGUI. Start locks the four buttons of the HUDPreparation2 component, but only
 * while the tutorial is unread; otherwise the object destroys itself. OnGUI shows full-screen
 * popups whose OK button advances etape. For the other steps it shows quest images while Update
 * waits on the HUD for a monster tooltip, for the HUD's own step counter, or for a filled tower or
 * power dock. Each of those steps unlocks the next group of HUD buttons, ending with the mission
 * launch button.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionPrepa : MonoBehaviour
{
	/// <summary>
	/// a and b shift every quest image rect in OnGUI along x and y.
	/// </summary>
	public int a;
	public int b;
	public int c;
	public int d;
	GameObject objetTranslate;
	LanguageManager scriptTrad;
	GUIStyle texteStyle;
	public Font font;
	bool afficherGUI;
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
	
	public Texture2D encartRouge;
	JouerSonsInterface scriptSon;
	bool clignottement = false;
	int compteur = 0;
	int tempsAfficheClignottement = 20;
	int tempsNonAfficheClignottement = 20;
	HUDPreparation2 scriptPrepa;
	
	
	public Texture2D[] imagesQuetesFR;
	public Texture2D[] imagesQuetesEN;
	Texture2D[] imagesQuetes;
	
	public virtual void Start()
	{
		scriptPrepa = (HUDPreparation2) GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDPreparation2));
		if(!Joueurs.tutosLus[CONSTANTES.MISSIONPREPA])
		{
			scriptSon = (JouerSonsInterface) GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
			etape = - 1;
			textureOkActuel = textureOk;
			
			texteStyle = new GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = Color.black;
			texteStyle.alignment = TextAnchor.MiddleCenter;
			
			scriptDialogue = (GUIDialogue) GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue));
			// All four HUD actions start locked. Steps 2, 6 and 9 then unlock towers, powers and
			// the launch button in turn.
			scriptPrepa.enableTour = false;
			scriptPrepa.enablePouvoir = false;
			scriptPrepa.enableLancerMission = false;
			scriptPrepa.enableAnnuler = false;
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
		// No dialogue wait here: step -1 becomes 0 on the first frame.
		if((etape == (- 1)))
			etape = 0;
		
		if((etape == 0))
		{
			return;
		}
		else
		{
			if((etape == 1))
			{
				// Step 1 ends once the HUD reports that a monster tooltip is shown.
				if(scriptPrepa.afficheTooltipMonstre)
					etape = etape + 1;
			}
			else
			{
				if((etape == 2))
					return;
				if((etape == 3))
					return;
				if((etape == 4))
				{
					// Steps 4 and 7 follow the HUD's own step counter: HUD step 1 ends step 4, and
					// HUD step 2 ends step 7.
					if((scriptPrepa.etape == 1))
						etape = etape + 1;
				}
				else
				{
					if((etape == 5))
						return;
					if((etape == 6))
					{
						// Step 6 ends when the tower dock holds as many towers as can be used.
						// With a count of 1, slot 0 must be filled; with a count of 2, slots 0 and
						// 1 must be. Towers are then locked and powers unlocked.
						if((Tours.toursDock[0] != null) && (Tours.NombreToursUtilisablesPossible() == 1))
						{
							
							scriptPrepa.enableTour = false;
							scriptPrepa.enablePouvoir = true;
							etape = etape + 1;
						}
						else
						{
							if((Tours.toursDock[0] != null) && (Tours.toursDock[1] != null) && (Tours.NombreToursUtilisablesPossible() == 2))
							{
								
								scriptPrepa.enableTour = false;
								scriptPrepa.enablePouvoir = true;
								etape = etape + 1;
							}
						}
					}
					else
					{
						if((etape == 7))
						{
							if((scriptPrepa.etape == 2))
								etape = etape + 1;
						}
						else
						{
							if((etape == 8))
								return;
							if((etape == 9))
							{
								// The same rule applies to the power dock in step 9, after which
								// only the launch button stays enabled.
								if((Pouvoir.pouvoirsDock[0] != null) && (Pouvoir.NombrePouvoirsUtilisablesPossible() == 1))
								{
									scriptPrepa.enableTour = false;
									scriptPrepa.enablePouvoir = false;
									scriptPrepa.enableLancerMission = true;
									etape = etape + 1;
								}
								else
								{
									if((Pouvoir.pouvoirsDock[0] != null) && (Pouvoir.pouvoirsDock[1] != null) && (Pouvoir.NombrePouvoirsUtilisablesPossible() == 2))
									{
										scriptPrepa.enableTour = false;
										scriptPrepa.enablePouvoir = false;
										scriptPrepa.enableLancerMission = true;
										etape = etape + 1;
									}
								}
							}
							else
							{
								if((etape == 10))
								{
									// Called on every frame spent in step 10, not once.
									Joueurs.LireTuto(CONSTANTES.MISSIONPREPA);
								}
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void OnGUI()
	{
		// Blink cycle driven by compteur: the flag turns on at 20 calls and turns off at 40, where
		// the counter resets. compteur counts OnGUI calls, which happen several times per frame
		// (layout, repaint, input), so the cycle is not measured in frames.
		if((compteur == tempsNonAfficheClignottement))
			clignottement = true;
		else
		{
			if((compteur == (tempsAfficheClignottement + tempsNonAfficheClignottement)))
			{
				clignottement = false;
				compteur = 0;
			}
		}
		GUI.depth = 0;
		Matrix4x4 matriceInitiale = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1));
		if((etape == 0))
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			// Popup indices follow the order of the popup steps: 0 for step 0, then 1, 2, 3, 4 and
			// 5 for steps 2, 3, 5, 8 and 10.
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[0], ScaleMode.StretchToFill);
		}
		else
		{
			if((etape == 1))
			{
				// Quest image for a step in which Update waits on the player. Steps 1 and 4 sit at
				// y 87 and the later ones at y 47, all moved by a and b.
				GUI.DrawTexture(new Rect(372+a, 87+b, 496, 192), imagesQuetes[0], ScaleMode.StretchToFill);
			}
			else
			{
				if((etape == 2))
				{
					GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
					if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
					{
						scriptSon.JouerSonPierre();
						
						// Dismissing popup 1 unlocks the tower buttons needed by the steps that
						// follow.
						scriptPrepa.enableTour = true;
						etape++;
					}
					GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[1], ScaleMode.StretchToFill);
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
						GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[2], ScaleMode.StretchToFill);
					}
					else
					{
						if((etape == 4))
						{
							GUI.DrawTexture(new Rect(372+a, 87+b, 496, 192), imagesQuetes[1], ScaleMode.StretchToFill);
						}
						else
						{
							if((etape == 5))
							{
								GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
								if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
								{
									scriptSon.JouerSonPierre();
									etape++;
								}
								GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[3], ScaleMode.StretchToFill);
							}
							else
							{
								if((etape == 6))
								{
									GUI.DrawTexture(new Rect(372+a, 47+b, 496, 192), imagesQuetes[2], ScaleMode.StretchToFill);
								}
								else
								{
									if((etape == 7))
									{
										GUI.DrawTexture(new Rect(372+a, 47+b, 496, 192), imagesQuetes[3], ScaleMode.StretchToFill);
									}
									else
									{
										if((etape == 8))
										{
											GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
											if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
											{
												scriptSon.JouerSonPierre();
												etape++;
											}
											GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[4], ScaleMode.StretchToFill);
										}
										else
										{
											if((etape == 9))
											{
												GUI.DrawTexture(new Rect(372+a, 47+b, 496, 192), imagesQuetes[4], ScaleMode.StretchToFill);
											}
											else
											{
												if((etape == 10))
												{
													GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill);
													if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"),skinBoutons.button))
													{
														scriptSon.JouerSonPierre();
														etape++;
													}
													GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[5], ScaleMode.StretchToFill);
												}
												else
												{
													if((etape == 11))
													{
														// Step 11 follows the last popup. Update has no
														// branch for it, so this image stays on screen.
														GUI.DrawTexture(new Rect(372+a, 47+b, 496, 192), imagesQuetes[5], ScaleMode.StretchToFill);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		GUI.matrix = matriceInitiale;
		// Counted after drawing, so the blink checks at the top see the previous call's count.
		compteur = compteur + 1;
		// Tooltip
		if(Event.current.type==EventType.Repaint && GUI.tooltip!=lastTooltip) 
    	{
			// Same tooltip dispatch as the in-game tutorial: the "BoutonOK" tooltip becomes calls
			// to BoutonOKOnMouseOver and BoutonOKOnMouseOut.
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
		// Called by SendMessage from the tooltip dispatch in OnGUI.
		textureOkActuel = textureOkSurvole;
	}
	
	public virtual void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
}

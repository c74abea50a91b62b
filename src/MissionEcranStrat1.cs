/*
 * Runs a one-time, step-by-step tutorial over the strategy map, driven by the integer etape. Start
 * skips the tutorial and destroys the object when the first evolution of the war, plague or famine
 * tree is already learned or being learned; otherwise it loads the French or English images.
 * Update moves from the waiting state -1 to step 0 once dialogue is closed and the map shows no
 * message, and it advances steps 8 and 9 from map state. OnGUI draws each step's pop-up and
 * advances the click-driven steps. OK-button hover works through the tooltip string, which OnGUI
 * turns into SendMessage calls on this object.
 */
using System;

[System.Serializable]
public class MissionEcranStrat1 : UnityEngine.MonoBehaviour
{
	public virtual void Main()
	{
	}
	
	public int a;
	
	public int b;
	
	public int c;
	
	public int d;
	
	private UnityEngine.GameObject objetTranslate;
	
	private LanguageManager scriptTrad;
	
	private UnityEngine.GUIStyle texteStyle;
	
	public UnityEngine.Font font;
	
	private bool afficherGUI;
	
	private int etape;
	
	public UnityEngine.GUISkin skinBoutons;
	
	public UnityEngine.Texture2D textureOk;
	
	public UnityEngine.Texture2D textureOkSurvole;
	
	private UnityEngine.Texture2D textureOkActuel;
	
	private GUIDialogue scriptDialogue;
	
	private string lastTooltip = string.Empty;
	
	public UnityEngine.Texture2D[] texturesPopUpFR;
	
	public UnityEngine.Texture2D[] texturesPopUpEN;
	
	private UnityEngine.Texture2D[] texturesPopUp;
	
	public UnityEngine.Texture2D textureFondMission;
	
	public UnityEngine.Texture2D textureSombreFond;
	
	private CreerTour scriptCreerTour;
	
	public UnityEngine.Texture2D encartRouge;
	
	private JouerSonsInterface scriptSon;
	
	private bool clignottement;
	
	private int compteur;
	
	private int tempsAfficheClignottement = 20;
	
	private int tempsNonAfficheClignottement = 20;
	
	private HUDStrategieCarte scriptCarte;
	
	private UnityEngine.Texture2D textureCarte;
	
	public UnityEngine.Texture2D textureEvo;
	
	public UnityEngine.Texture2D textureOption;
	
	private UnityEngine.Texture2D textureGraine;
	
	public UnityEngine.Texture2D[] imagesQuetesFR;
	
	public UnityEngine.Texture2D[] imagesQuetesEN;
	
	private UnityEngine.Texture2D[] imagesQuetes;
	
	public virtual void Start()
	{
		scriptCarte = ((HUDStrategieCarte)UnityEngine.GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDStrategieCarte)));
		// The "as" casts give null if the returned asset is not a Texture2D; these two textures
		// are drawn only at step 10.
		textureCarte = LanguageManager.Instance.GetTexture("BoutonStratCarteActive") as UnityEngine.Texture2D;
		textureGraine = LanguageManager.Instance.GetTexture("BoutonStratGraines") as UnityEngine.Texture2D;
		// afficher stays true only when none of the three first evolutions is learned or in
		// progress; the else chain stops at the first match.
		bool afficher = true;
		if (Evolution.evolutionGuerre[0].EstEnTrainDEtreApprise() || Evolution.evolutionGuerre[0].EstApprise())
		{
			afficher = false;
		}
		else
		{
			if (Evolution.evolutionPeste[0].EstEnTrainDEtreApprise() || Evolution.evolutionPeste[0].EstApprise())
			{
				afficher = false;
			}
			else
			{
				if (Evolution.evolutionFamine[0].EstEnTrainDEtreApprise() || Evolution.evolutionFamine[0].EstApprise())
				{
					afficher = false;
				}
			}
		}
		if (afficher)
		{
			scriptSon = ((JouerSonsInterface)UnityEngine.GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface)));
			// -1 is the waiting state that Update turns into step 0.
			etape = -1;
			textureOkActuel = textureOk;
			texteStyle = new UnityEngine.GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = UnityEngine.Color.black;
			texteStyle.alignment = UnityEngine.TextAnchor.MiddleCenter;
			scriptDialogue = ((GUIDialogue)UnityEngine.GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue)));
			// Any language other than "fr" uses the English arrays. texturesPopUp needs at least 9
			// entries (indexes 0 to 8) and imagesQuetes at least 2.
			if (LanguageManager.Instance.language == "fr")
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
			// -2 matches no step in Update or OnGUI, so nothing runs before Destroy removes the
			// object.
			etape = -2;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void Update()
	{
		// vraiErreur is always true here, so step 8's first check tests whether
		// passerAuProchainEvennement is true.
		bool vraiErreur = true;
		// scriptDialogue is assigned only in Start's display branch; in the skip branch etape is
		// -2, so the first test fails before scriptDialogue is read.
		if (etape == -1 && scriptDialogue.estDialogueDesactive && !scriptCarte.afficherMessage)
		{
			// Locks the map controls so the player can only click through pop-ups. Step 8
			// re-enables the pass button and step 11 the top buttons; no step here re-enables the
			// others.
			scriptCarte.enableBoutonGraines = false;
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonPasser = false;
			scriptCarte.enableIlesAttaquees = false;
			scriptCarte.enableIlesActuelles = false;
			scriptCarte.enableIles = false;
			etape = 0;
		}
		// Steps 0 to 7 and 10 have no work here; OnGUI advances them on clicks.
		if (etape == 0)
		{
		}
		else
		{
			if (etape == 1)
			{
			}
			else
			{
				if (etape == 2)
				{
				}
				else
				{
					if (etape == 3)
					{
					}
					else
					{
						if (etape == 4)
						{
						}
						else
						{
							if (etape == 5)
							{
							}
							else
							{
								if (etape == 6)
								{
								}
								else
								{
									if (etape == 7)
									{
									}
									else
									{
										if (etape == 8)
										{
											// Set again every frame while on step 8.
											scriptCarte.enableBoutonPasser = true;
											// Either check moves on to step 9, once, which then
											// waits for the time to stop.
											if (scriptCarte.passerAuProchainEvennement == vraiErreur)
											{
												etape++;
											}
											else if (scriptCarte.infamieAAfficher == scriptCarte.infamieMaxAAfficher)
											{
												etape++;
											}
										}
										else
										{
											if (etape == 9)
											{
												// Step 9 waits until passing is off and
												// infamieAAfficher is at least 200. For example, 150
												// keeps waiting and 200 moves on to step 10.
												if (!scriptCarte.passerAuProchainEvennement && scriptCarte.infamieAAfficher >= 200)
												{
													etape++;
												}
											}
											else
											{
												if (etape == 10)
												{
												}
												else
												{
													if (etape == 11)
													{
														// Step 11 is the last one and runs every frame, so
														// LireTuto is called each frame with this mission's
														// constant.
														scriptCarte.enableBoutonsHaut = true;
														Joueurs.LireTuto(CONSTANTES.MISSIONIECRANSTRAT1);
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
	}
	
	public virtual void OnGUI()
	{
		// compteur counts OnGUI calls, not frames, because OnGUI runs once per GUI event. With
		// both times at 20, the highlight is hidden for counts 0 to 19 and shown for 20 to 39. At
		// 40 it is hidden again and the count resets to 0, which makes it blink.
		if (compteur == tempsNonAfficheClignottement)
		{
			clignottement = true;
		}
		else
		{
			if (compteur == (tempsAfficheClignottement + tempsNonAfficheClignottement))
			{
				clignottement = false;
				compteur = 0;
			}
		}
		UnityEngine.GUI.depth = 0;
		// Saved so it can be restored at the end, which keeps the scaling from affecting other GUI
		// drawing.
		UnityEngine.Matrix4x4 svgMatrix = UnityEngine.GUI.matrix;
		// All rects below use a 1280×720 design space. At 1920×1080 the scale is 1.5 on both axes,
		// so the OK button at (545,571) lands at (817.5,856.5).
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3((UnityEngine.Screen.width / 1280f), (UnityEngine.Screen.height / 720f), 1f));
		if (etape == 0)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
			// The whole screen is the button and its image is the pop-up itself, so a click
			// anywhere advances. The "BoutonOK" tooltip still swaps textureOkActuel, but these
			// steps do not draw it.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 1280, 720), new UnityEngine.GUIContent(texturesPopUp[0], "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else
		{
			if (etape == 1)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 1280, 720), new UnityEngine.GUIContent(texturesPopUp[1], "BoutonOK"), skinBoutons.button))
				{
					scriptSon.JouerSonPapier();
					etape++;
				}
			}
			else
			{
				if (etape == 2)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 1280, 720), new UnityEngine.GUIContent(texturesPopUp[2], "BoutonOK"), skinBoutons.button))
					{
						scriptSon.JouerSonPapier();
						etape++;
					}
				}
			}
		}
		// This chain is separate from the one for steps 0 to 2. A click at step 2 sets etape to 3,
		// so step 3 is drawn in the same OnGUI call.
		if (etape == 3)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
			// The pop-up image is drawn after the button, so it paints over the button's area. The
			// button still takes clicks in its rect because DrawTexture handles no input.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(545, 571, 200, 100), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), texturesPopUp[3], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else
		{
			if (etape == 4)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(545, 571, 200, 100), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
				{
					scriptSon.JouerSonPierre();
					etape++;
				}
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), texturesPopUp[4], UnityEngine.ScaleMode.StretchToFill, true, 0);
			}
			else
			{
				if (etape == 5)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(545, 571, 200, 100), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
					{
						scriptSon.JouerSonPierre();
						etape++;
					}
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), texturesPopUp[5], UnityEngine.ScaleMode.StretchToFill, true, 0);
					if (clignottement)
					{
						// While clignottement is true, the red frame is drawn over a fixed area,
						// so it blinks in step with the counter.
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(107, 2, 99, 25), encartRouge, UnityEngine.ScaleMode.StretchToFill, true, 0);
					}
				}
				else
				{
					if (etape == 6)
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
						if (UnityEngine.GUI.Button(new UnityEngine.Rect(545, 571, 200, 100), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
						{
							scriptSon.JouerSonPierre();
							etape++;
						}
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), texturesPopUp[6], UnityEngine.ScaleMode.StretchToFill, true, 0);
						if (clignottement)
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(118, 28, 79, 25), encartRouge, UnityEngine.ScaleMode.StretchToFill, true, 0);
						}
					}
					else
					{
						if (etape == 7)
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
							if (UnityEngine.GUI.Button(new UnityEngine.Rect(545, 571, 200, 100), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
							{
								scriptSon.JouerSonPierre();
								etape++;
							}
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), texturesPopUp[7], UnityEngine.ScaleMode.StretchToFill, true, 0);
						}
						else
						{
							if (etape == 8)
							{
								// a and b are added to the image's position at (392,66). Step 8
								// draws no darkened backdrop and no button, so the map stays
								// usable while Update watches for the step to end.
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(392 + a, 66 + b, 496, 192), imagesQuetes[0], UnityEngine.ScaleMode.StretchToFill, true, 0);
								if (clignottement)
								{
									UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 82, 239, 80), encartRouge, UnityEngine.ScaleMode.StretchToFill, true, 0);
								}
							}
							else
							{
								// Step 9 draws nothing while Update waits on the map.
								if (etape == 9)
								{
								}
								else
								{
									if (etape == 10)
									{
										UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true, 0);
										if (UnityEngine.GUI.Button(new UnityEngine.Rect(545, 571, 200, 100), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
										{
											scriptSon.JouerSonPierre();
											etape++;
										}
										UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), texturesPopUp[8], UnityEngine.ScaleMode.StretchToFill, true, 0);
										// Rects inside the group are relative to (444,0), so the
										// four textures sit at design-space x 444, 617, 799 and
										// 971.
										UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(444, 0, 836, 71));
										UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 172, 71), textureCarte);
										UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(173, 0, 172, 71), textureEvo);
										UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(355, 0, 172, 71), textureGraine);
										UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(527, 0, 172, 71), textureOption);
										UnityEngine.GUI.EndGroup();
									}
									else
									{
										if (etape == 11)
										{
											// The final step keeps the second quest image on
											// screen.
											UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(392 + a, 66 + b, 496, 192), imagesQuetes[1], UnityEngine.ScaleMode.StretchToFill, true, 0);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		UnityEngine.GUI.matrix = svgMatrix;
		compteur++;
		// The tooltip is compared only on Repaint events, so the hover state changes at most once
		// per drawn pass.
		if (UnityEngine.Event.current.type == (UnityEngine.EventType.Repaint))
		{
			if (UnityEngine.GUI.tooltip != lastTooltip)
			{
				if (lastTooltip != string.Empty)
				{
					// Leaving a control sends a name such as "BoutonOKOnMouseOut", which reaches
					// the method of that name below. DontRequireReceiver avoids an error when no
					// component has a matching method.
					SendMessage(lastTooltip + "OnMouseOut", UnityEngine.SendMessageOptions.DontRequireReceiver);
				}
				if (UnityEngine.GUI.tooltip != string.Empty)
				{
					SendMessage(UnityEngine.GUI.tooltip + "OnMouseOver", UnityEngine.SendMessageOptions.DontRequireReceiver);
				}
				// Stored so the next change sends the matching OnMouseOut.
				lastTooltip = UnityEngine.GUI.tooltip;
			}
		}
	}
	
	private void StopGUI()
	{
		afficherGUI = false;
	}
	
	/// <summary>
	/// Reached by name through SendMessage from OnGUI. It shows the hover image on the OK button in
	/// the steps that draw textureOkActuel.
	/// </summary>
	public virtual void BoutonOKOnMouseOver()
	{
		textureOkActuel = textureOkSurvole;
	}
	
	/// <summary>
	/// Also reached through SendMessage; it restores the normal OK image when the tooltip leaves
	/// "BoutonOK".
	/// </summary>
	public virtual void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
}

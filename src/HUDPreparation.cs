/*
 * Drives a four-stage preparation screen drawn with Unity's immediate-mode GUI, where the player
 * steps forward and back between stages and, in stage 2, drags tower icons from a grid into a row
 * of dock slots. Start clears the shared Tours dock, records design sizes and sets the stage to 1.
 * Each frame, Update rescales those sizes to the screen and routes left-mouse press, hold and
 * release to the drag methods. OnGUI draws the background, top bar, centre grid and bottom slots,
 * and stores the tooltip of the control under the mouse, which is how the drag methods learn what
 * was pressed or targeted. The chosen towers are written into Tours.toursDock, and the last
 * stage's next button loads the level named by Ile.ileActuelle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class HUDPreparation : MonoBehaviour
{
	/// <summary>
	/// Style passed to each grid icon, dock slot and reset button; the top-bar buttons use the
	/// current GUI skin instead.
	/// </summary>
	public GUISkin skinBoutons;
	/// <summary>
	/// Tooltip of the control under the mouse at the last repaint. Tower icons carry the tower's
	/// name and other controls carry fixed labels; the drag methods branch on this text.
	/// </summary>
	private String tooltipActuel;
	/// <summary>
	/// Name of the tower picked up on mouse press, used to look it up in Tours; set to an empty
	/// string when a drag ends.
	/// </summary>
	private String nomIconeDragAndDrop;
	/// <summary>
	/// Mouse position in GUI coordinates, with the origin at the top-left, where the current press
	/// started; it is compared with the live position to detect movement.
	/// </summary>
	private Vector2 position;
	private bool dragAndDropActive;
	/// <summary>
	/// Icon drawn under the cursor while dragging. A non-null value means a drag is in progress,
	/// and PoserTourOuSort checks it before placing anything.
	/// </summary>
	private Texture2D iconeSousSouris;
	private Tour tourSelectionnee;
	private float hauteurEcranLayout;
	private float largeurEcranLayout;
	/// <summary>
	/// Current stage, from 1 to 4. It selects the top-bar texture and buttons, and in stages 2 and
	/// 3 the centre and bottom contents. Next raises it after a short delay, while previous lowers
	/// it at once.
	/// </summary>
	private int etape;
	private float hauteurImageFondInitiale;
	public Texture2D imageFond;
	/// <summary>
	/// Each ...Initiale value is a size or offset in design pixels, and its ...Actuelle partner is
	/// that value divided by the screen divisor every frame. The drawing code reads only the
	/// ...Actuelle values.
	/// </summary>
	private float hauteurHautLayoutActuelle;
	private float largeurHautLayoutActuelle;
	private float hauteurHautLayoutInitiale;
	private float largeurHautLayoutInitiale;
	public Texture2D textureHautEtape1;
	public Texture2D textureHautEtape2;
	public Texture2D textureHautEtape3;
	public Texture2D textureHautEtape4;
	private float hauteurPlacementBoutonDroiteInitiale;
	private float largeurPlacementBoutonDroiteInitiale;
	private float hauteurPlacementBoutonDroiteActuelle;
	private float largeurPlacementBoutonDroiteActuelle;
	private float hauteurPlacementBoutonGaucheInitiale;
	private float largeurPlacementBoutonGaucheInitiale;
	private float hauteurPlacementBoutonGaucheActuelle;
	private float largeurPlacementBoutonGaucheActuelle;
	/// <summary>
	/// Top-bar buttons are square, so this one value is both width and height.
	/// </summary>
	private float tailleBoutonHautInitiale;
	private float tailleBoutonHautActuelle;
	public Texture2D textureFondMarbre;
	public Texture2D textureTourNon;
	private float largeurLayoutCentreInitial;
	private float hauteurLayoutCentreInitial;
	private float largeurLayoutCentreActuel;
	private float hauteurLayoutCentreActuel;
	/// <summary>
	/// Row and column offsets of the centre grid cells. Tower i goes to row i / 5 and column i % 5,
	/// so the three rows and five columns hold at most 15 towers.
	/// </summary>
	private float[] positionIconeLigneActuel;
	private float[] positionIconeColoneActuel;
	private float[] positionIconeLigneInitial;
	private float[] positionIconeColoneInitial;
	private float largeurLayoutBasInitial;
	private float hauteurLayoutBasInitial;
	private float largeurLayoutBasActuel;
	private float hauteurLayoutBasActuel;
	public Texture2D bouton1;
	public Texture2D bouton2;
	public Texture2D bouton3;
	public Texture2D bouton4;
	public Texture2D textureBoutonReset;
	/// <summary>
	/// Icon shown in each of the four stage-2 dock slots: either the default slot texture or the
	/// icon of the tower dropped there. Whether a tower is docked is judged by comparing against
	/// these textures.
	/// </summary>
	private Texture2D[] texturesBoutonsActuellesEtape2;
	/// <summary>
	/// Icons shown in the four stage-3 slots; they change only on screen and write nothing to
	/// Tours.
	/// </summary>
	private Texture2D[] texturesBoutonsActuellesEtape3;
	/// <summary>
	/// Side of the square reset button in pixels. Unlike the other sizes, it is copied to its
	/// ...Actuelle field without being divided.
	/// </summary>
	private float hauteurTextureBoutonResetInitiale;
	private float hauteurTextureBoutonResetActuelle;

	public HUDPreparation () {}
	public virtual void Start ()
	{
		// Empties the shared dock so the screen opens with no towers chosen.
		Tours.ViderToursDock ();
		etape = 1;
		dragAndDropActive = false;
		largeurEcranLayout = Screen.width;
		hauteurEcranLayout = Screen.height;
		// The top-bar design size comes from the stage-1 texture; its width also sets the screen
		// divisor.
		hauteurHautLayoutInitiale = textureHautEtape1.height;
		largeurHautLayoutInitiale = textureHautEtape1.width;
		hauteurHautLayoutActuelle = hauteurHautLayoutInitiale;
		largeurHautLayoutActuelle = largeurHautLayoutInitiale;
		largeurLayoutCentreInitial = textureFondMarbre.width;
		hauteurLayoutCentreInitial = textureFondMarbre.height;
		// Fixed design-pixel values, scaled later by the same divisor as the texture sizes.
		largeurLayoutBasInitial = 963;
		hauteurLayoutBasInitial = 107;
		hauteurPlacementBoutonDroiteInitiale = 13;
		largeurPlacementBoutonDroiteInitiale = 731;
		hauteurPlacementBoutonGaucheInitiale = 13;
		largeurPlacementBoutonGaucheInitiale = 16;
		tailleBoutonHautInitiale = 44;
		tailleBoutonHautActuelle = tailleBoutonHautInitiale;
		positionIconeColoneInitial = new float[5];
		positionIconeColoneActuel = new float[5];
		positionIconeLigneInitial = new float[3];
		positionIconeLigneActuel = new float[3];
		positionIconeLigneInitial[0] = 82;
		positionIconeLigneInitial[1] = 224;
		positionIconeLigneInitial[2] = 363;
		positionIconeColoneInitial[0] = 38;
		positionIconeColoneInitial[1] = 244;
		positionIconeColoneInitial[2] = 455;
		positionIconeColoneInitial[3] = 662;
		positionIconeColoneInitial[4] = 871;
		hauteurTextureBoutonResetInitiale = 60;
		texturesBoutonsActuellesEtape2 = new Texture2D[4];
		texturesBoutonsActuellesEtape3 = new Texture2D[4];
		// Slot textures must be set and the ...Actuelle values computed before the first OnGUI
		// call, which reads both.
		ResetTexturesTours ();
		ModifierValeursEnFonctionTailleEcran ();
	}

	private void ModifierValeursEnFonctionTailleEcran()
	{
		largeurEcranLayout = Screen.width;
		hauteurEcranLayout = Screen.height;
		// The divisor is the integer part of top-bar width over screen width, used only when the
		// bar is wider than the screen. For example, a 2100-pixel bar on a 1000-pixel screen gives
		// 2 and halves everything, while on a 1280-pixel screen 2100/1280 = 1.64 truncates to 1
		// and nothing shrinks. It never drops below 1, so the divisions below are safe from zero.
		int diviseur = 1;
		if ( largeurHautLayoutInitiale > Screen.width )
		{
			diviseur = ( int )( largeurHautLayoutInitiale / Screen.width );
		}
		else
		{
			;
		}
		hauteurHautLayoutActuelle = hauteurHautLayoutInitiale / diviseur;
		largeurHautLayoutActuelle = largeurHautLayoutInitiale / diviseur;
		hauteurPlacementBoutonDroiteActuelle = hauteurPlacementBoutonDroiteInitiale / diviseur;
		hauteurPlacementBoutonGaucheActuelle = hauteurPlacementBoutonGaucheInitiale / diviseur;
		largeurPlacementBoutonDroiteActuelle = largeurPlacementBoutonDroiteInitiale / diviseur;
		largeurPlacementBoutonGaucheActuelle = largeurPlacementBoutonGaucheInitiale / diviseur;
		tailleBoutonHautActuelle = tailleBoutonHautInitiale / diviseur;
		hauteurLayoutCentreActuel = hauteurLayoutCentreInitial / diviseur;
		largeurLayoutCentreActuel = largeurLayoutCentreInitial / diviseur;
		hauteurLayoutBasActuel = hauteurLayoutBasInitial / diviseur;
		largeurLayoutBasActuel = largeurLayoutBasInitial / diviseur;
		positionIconeLigneActuel[0] = positionIconeLigneInitial[0] / diviseur;
		positionIconeLigneActuel[1] = positionIconeLigneInitial[1] / diviseur;
		positionIconeLigneActuel[2] = positionIconeLigneInitial[2] / diviseur;
		positionIconeColoneActuel[0] = positionIconeColoneInitial[0] / diviseur;
		positionIconeColoneActuel[1] = positionIconeColoneInitial[1] / diviseur;
		positionIconeColoneActuel[2] = positionIconeColoneInitial[2] / diviseur;
		positionIconeColoneActuel[3] = positionIconeColoneInitial[3] / diviseur;
		positionIconeColoneActuel[4] = positionIconeColoneInitial[4] / diviseur;
		hauteurTextureBoutonResetActuelle = hauteurTextureBoutonResetInitiale;
	}

	public virtual void OnGUI()
	{
		// Background stretched over the whole screen, in its own group so the later groups draw
		// over it.
		GUI.BeginGroup ( new Rect (0, 0, largeurEcranLayout, hauteurEcranLayout ) );
		GUI.DrawTexture ( new Rect (0, 0, largeurEcranLayout, hauteurEcranLayout ), imageFond, ScaleMode.StretchToFill, true, 0);
		GUI.EndGroup ();

		// Top-bar group, centred horizontally at the top of the screen; button rectangles inside
		// it are relative to its corner.
		GUI.BeginGroup ( new Rect (largeurEcranLayout/2 - largeurHautLayoutActuelle/2, 0, largeurHautLayoutActuelle, hauteurHautLayoutActuelle ) );
		if ( etape == 1 )
		{
			GUI.DrawTexture ( new Rect (0, 0, largeurHautLayoutActuelle, hauteurHautLayoutActuelle ), textureHautEtape1, ScaleMode.ScaleToFit, true, 0);
			// Stage 1 has only a next button. The empty text with a tooltip gives each top button
			// a label that PrendreSort recognises and ignores.
			if ( GUI.Button ( new Rect (largeurPlacementBoutonDroiteActuelle, hauteurPlacementBoutonDroiteActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "suivant" ) ) )
			{
				StartCoroutine_Auto ( PasserEtapeSuivant () );
			}

			else
			{
				;
			}

		}

		else
		{
			if ( etape == 2 )
			{
				GUI.DrawTexture ( new Rect (0, 0, largeurHautLayoutActuelle, hauteurHautLayoutActuelle ), textureHautEtape2, ScaleMode.ScaleToFit, true, 0);
				if ( GUI.Button ( new Rect (largeurPlacementBoutonDroiteActuelle, hauteurPlacementBoutonDroiteActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "suivant" ) ) )
				{
					// Leaving stage 2 requires every usable dock slot to be filled. Otherwise
					// RemplirDockTours fills the empty slots and then advances the stage itself.
					if ( EstDockToursPlein () )
					{
						StartCoroutine_Auto ( PasserEtapeSuivant () );
					}

					else
					{
						RemplirDockTours ();
					}

				}

				else
				{
					;
				}

				if ( GUI.Button ( new Rect (largeurPlacementBoutonGaucheActuelle, hauteurPlacementBoutonGaucheActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "precedant" ) ) )
				{
					// Going back is immediate, unlike going forward, which waits inside
					// PasserEtapeSuivant.
					etape -= 1;
				}

				else
				{
					;
				}

			}

			else
			{
				if ( etape == 3 )
				{
					GUI.DrawTexture ( new Rect (0, 0, largeurHautLayoutActuelle, hauteurHautLayoutActuelle ), textureHautEtape3, ScaleMode.ScaleToFit, true, 0);
					if ( GUI.Button ( new Rect (largeurPlacementBoutonDroiteActuelle, hauteurPlacementBoutonDroiteActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "suivant" ) ) )
					{
						StartCoroutine_Auto ( PasserEtapeSuivant () );
					}

					else
					{
						;
					}

					if ( GUI.Button ( new Rect (largeurPlacementBoutonGaucheActuelle, hauteurPlacementBoutonGaucheActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "precedant" ) ) )
					{
						etape -= 1;
					}

					else
					{
						;
					}

				}

				else
				{
					if ( etape == 4 )
					{
						GUI.DrawTexture ( new Rect (0, 0, largeurHautLayoutActuelle, hauteurHautLayoutActuelle ), textureHautEtape4, ScaleMode.ScaleToFit, true, 0);
						if ( GUI.Button ( new Rect (largeurPlacementBoutonDroiteActuelle, hauteurPlacementBoutonDroiteActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "suivant" ) ) )
						{
							// The last stage's next button leaves this screen by loading the scene
							// named after the current island.
							Application.LoadLevel ( Ile.ileActuelle.GetNom () );
						}

						else
						{
							;
						}

						if ( GUI.Button ( new Rect (largeurPlacementBoutonGaucheActuelle, hauteurPlacementBoutonGaucheActuelle, tailleBoutonHautActuelle, tailleBoutonHautActuelle ), new GUIContent ( String.Empty, "precedant" ) ) )
						{
							etape -= 1;
						}

						else
						{
							;
						}

					}

				}

			}

		}

		GUI.EndGroup ();

		// Centre group, centred horizontally and centred vertically in the space between the top
		// bar and the bottom bar. With a 768-pixel screen, a 120-pixel top bar, a 450-pixel grid
		// and a 107-pixel bottom bar: y = 120 + (768 - 107 - 450 - 120) / 2 = 165.5.
		GUI.BeginGroup ( new Rect (largeurEcranLayout / 2 - largeurLayoutCentreActuel/2, hauteurHautLayoutActuelle + ( hauteurEcranLayout - hauteurLayoutBasActuel - hauteurLayoutCentreActuel - hauteurHautLayoutActuelle ) / 2, largeurLayoutCentreActuel, hauteurLayoutCentreActuel ) );
		GUI.DrawTexture ( new Rect (0, 0, largeurLayoutCentreActuel, hauteurLayoutCentreActuel ), textureFondMarbre, ScaleMode.StretchToFill, true, 0);
		if ( etape == 2 )
		{
			float positionLigne = default(float);
			float positionColone = default(float);
			for ( int i = 0;i < CONSTANTES.NOMBRETOURSDIFFERENTES; i++ )
			{
				// Cells are square, with the bottom-bar height as their side. Tower 7, for
				// example, lands in row 1 (7 / 5) and column 2 (7 % 5).
				positionLigne = positionIconeLigneActuel[i / 5];
				positionColone = positionIconeColoneActuel[i % 5];
				if ( Tours.mesTours[i].EstDisponible () )
				{
					if ( EstDansDockTour ( Tours.mesTours[i] ) )
					{
						// A docked tower shows its selected icon with no tooltip. Pressing it
						// gives an empty tooltip, which PrendreSort ignores, so it cannot be
						// dragged a second time.
						GUI.Button ( new Rect (positionColone, positionLigne, hauteurLayoutBasActuel, hauteurLayoutBasActuel), ((TourelleGenerique)Tours.mesTours[i].GetPrefab ().GetComponent ( typeof( TourelleGenerique ) ) ).iconeTourSelectionnee, skinBoutons.button);
					}

					else
					{
						// An available tower that is not yet docked carries its name as the
						// tooltip, and PrendreSort uses that name to start a drag.
						GUI.Button ( new Rect (positionColone, positionLigne, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( ((TourelleGenerique)Tours.mesTours[i].GetPrefab ().GetComponent ( typeof( TourelleGenerique ) ) ).iconeTourNonSelectionnee, Tours.mesTours[i].GetNomTour () ), skinBoutons.button);
					}

				}

				else
				{
					// Unavailable towers all share one texture and the nonDispo tooltip, which
					// PrendreSort rejects.
					GUI.Button ( new Rect (positionColone, positionLigne, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( textureTourNon, "nonDispo" ), skinBoutons.button);
				}

			}

		}

		else
		{
			;
		}

		GUI.EndGroup ();

		// Bottom-bar group, centred horizontally and resting on the bottom edge of the screen.
		GUI.BeginGroup ( new Rect (largeurEcranLayout/2 - largeurLayoutBasActuel/2, hauteurEcranLayout - hauteurLayoutBasActuel, largeurLayoutBasActuel, hauteurLayoutBasActuel ) );
		if ( etape == 2 )
		{
			// compteurGauche counts positions in button widths. Each shown slot advances it by 2,
			// leaving a one-button gap. With toursUtilisables = 3, the slots sit at 0, 2 and 4
			// widths and the reset button at 6.
			int compteurGauche = 0;
			if ( Tours.toursUtilisables >= 1 )
			{
				GUI.Button ( new Rect (0, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape2[0], "bouton1" ), skinBoutons.button);
				compteurGauche += 2;
			}

			else
			{
				;
			}

			if ( Tours.toursUtilisables >= 2 )
			{
				GUI.Button ( new Rect (compteurGauche * hauteurLayoutBasActuel, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape2[1], "bouton2" ), skinBoutons.button);
				compteurGauche += 2;
			}

			else
			{
				;
			}

			if ( Tours.toursUtilisables >= 3 )
			{
				GUI.Button ( new Rect (compteurGauche * hauteurLayoutBasActuel, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape2[2], "bouton3" ), skinBoutons.button);
				compteurGauche += 2;
			}

			else
			{
				;
			}

			if ( Tours.toursUtilisables >= 4 )
			{
				GUI.Button ( new Rect (compteurGauche * hauteurLayoutBasActuel, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape2[3], "bouton4" ), skinBoutons.button);
				compteurGauche += 2;
			}

			else
			{
				;
			}

			// The reset button is centred vertically in the bar, (107 - 60) / 2 = 23.5 pixels down
			// at design size. It clears both the slot icons and the dock entries.
			if ( GUI.Button ( new Rect (compteurGauche * hauteurLayoutBasActuel, (hauteurLayoutBasActuel - hauteurTextureBoutonResetActuelle) / 2, hauteurTextureBoutonResetActuelle, hauteurTextureBoutonResetActuelle), textureBoutonReset, skinBoutons.button ) )
			{
				ResetTexturesTours ();
				ResetTours ();
			}

			else
			{
				;
			}

		}

		else
		{
			;
		}

		if ( etape == 3 )
		{
			// Stage 3 always shows four slots whatever toursUtilisables is, with the reset button
			// fixed at 8 widths.
			GUI.Button ( new Rect (0, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape3[0], "bouton5" ), skinBoutons.button);
			GUI.Button ( new Rect (2 * hauteurLayoutBasActuel, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape3[1], "bouton6" ), skinBoutons.button);
			GUI.Button ( new Rect (4 * hauteurLayoutBasActuel, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape3[2], "bouton7" ), skinBoutons.button);
			GUI.Button ( new Rect (6 * hauteurLayoutBasActuel, 0, hauteurLayoutBasActuel, hauteurLayoutBasActuel), new GUIContent ( texturesBoutonsActuellesEtape3[3], "bouton8" ), skinBoutons.button);
			if ( GUI.Button ( new Rect (8 * hauteurLayoutBasActuel, (hauteurLayoutBasActuel - hauteurTextureBoutonResetActuelle) / 2, hauteurTextureBoutonResetActuelle, hauteurTextureBoutonResetActuelle), textureBoutonReset, skinBoutons.button ) )
			{
				// Only the stage-3 icons are reset; the tower dock is left unchanged.
				ResetTexturesSorts ();
			}

			else
			{
				;
			}

		}

		else
		{
			;
		}

		GUI.EndGroup ();

		// Drawn last and outside any group, so the dragged icon stays in screen coordinates,
		// centred on the pointer.
		if ( iconeSousSouris != null )
		{
			Vector2 mousPos = RecupererPosition ();
			GUI.DrawTexture ( new Rect (mousPos.x - hauteurLayoutBasActuel / 2, mousPos.y - hauteurLayoutBasActuel / 2, hauteurLayoutBasActuel, hauteurLayoutBasActuel ), iconeSousSouris );
		}

		else
		{
			;
		}

		// GUI.tooltip holds the tooltip of the control under the mouse during this OnGUI pass.
		// It is copied into tooltipActuel on each repaint, so it is empty when no control is
		// under the mouse. Update reads it to know what was pressed and where something was
		// dropped.
		if ( Event.current.type == EventType.Repaint )
		{
			tooltipActuel = GUI.tooltip;
		}

		else
		{
			;
		}

	}

	public virtual void Update()
	{
		// Layout is recomputed every frame, so a resized window takes effect on the next draw.
		ModifierValeursEnFonctionTailleEcran ();
		// The three mouse checks are independent. On a frame with both a press and a release,
		// PrendreSort runs before PoserTourOuSort, and both use tooltipActuel from the latest
		// repaint.
		if ( Input.GetMouseButtonDown ( 0 ) )
		{
			PrendreSort ();
		}

		else
		{
			;
		}

		if ( Input.GetMouseButton ( 0 ) )
		{
			VerificationDeDeplacement ();
		}

		else
		{
			;
		}

		if ( Input.GetMouseButtonUp ( 0 ) )
		{
			PoserTourOuSort ();
		}

		else
		{
			;
		}

	}

	public virtual void PrendreSort()
	{
		// An empty or null tooltip, a navigation label, a slot label or nonDispo does not mark a
		// tower icon, so nothing is picked up. Any other text is treated as a tower name.
		if ( tooltipActuel == "nonDispo" || tooltipActuel == string.Empty || tooltipActuel == null || tooltipActuel == "suivant" || tooltipActuel == "precedant" || tooltipActuel == "bouton1" || tooltipActuel == "bouton2" || tooltipActuel == "bouton3" || tooltipActuel == "bouton4" || tooltipActuel == "bouton5" || tooltipActuel == "bouton6" || tooltipActuel == "bouton7" || tooltipActuel == "bouton8" )
		{
			return;
		}

		nomIconeDragAndDrop = tooltipActuel;
		position = RecupererPosition ();
		// The tower is looked up by name with second argument 1, and its unselected icon becomes
		// the cursor icon.
		iconeSousSouris = ((TourelleGenerique)Tours.GetTour ( nomIconeDragAndDrop, 1).GetPrefab ().GetComponent ( typeof( TourelleGenerique ) ) ).iconeTourNonSelectionnee;
		tourSelectionnee = Tours.GetTour ( nomIconeDragAndDrop, 1);
	}

	public virtual void ResetDragAndDrop()
	{
		// Setting iconeSousSouris back to null signals that no drag is in progress;
		// dragAndDropActive is not changed here.
		nomIconeDragAndDrop = string.Empty;
		position = Vector2.zero;
		iconeSousSouris = null;
		tourSelectionnee = null;
	}

	public virtual Vector2 RecupererPosition()
	{
		// Input.mousePosition has its origin at the bottom-left while the GUI uses the top-left,
		// so y is flipped. On a 768-pixel-high screen, an input y of 700 becomes 68.
		return new Vector2 ( Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}

	public virtual void VerificationDeDeplacement()
	{
		// Squared distance avoids a square root. The threshold of 10 means a move of more than
		// about 3.2 pixels from the press point.
		float distanceCourse = (position - RecupererPosition ()).SqrMagnitude ();
		if ( nomIconeDragAndDrop != string.Empty && distanceCourse > 10 )
		{
			dragAndDropActive = true;
		}

		else
		{
			;
		}

	}

	public virtual void PoserTourOuSort()
	{
		// A drop is placed only if a tower was picked up. The tooltip under the pointer at release
		// chooses the target. bouton1 to bouton4 set both the stage-2 icon and the matching
		// Tours.toursDock entry, replacing any tower already there, while bouton5 to bouton8
		// change only the stage-3 icon. Any other target discards the drag.
		if ( iconeSousSouris != null && !RuntimeServices.EqualityOperator(tourSelectionnee, null) )
		{
			if ( tooltipActuel == "bouton1" )
			{
				texturesBoutonsActuellesEtape2[0] = iconeSousSouris;
				Tours.toursDock[0] = tourSelectionnee;
			}

			else
			{
				if ( tooltipActuel == "bouton2" )
				{
					texturesBoutonsActuellesEtape2[1] = iconeSousSouris;
					Tours.toursDock[1] = tourSelectionnee;
				}

				else
				{
					if ( tooltipActuel == "bouton3" )
					{
						texturesBoutonsActuellesEtape2[2] = iconeSousSouris;
						Tours.toursDock[2] = tourSelectionnee;
					}

					else
					{
						if ( tooltipActuel == "bouton4" )
						{
							texturesBoutonsActuellesEtape2[3] = iconeSousSouris;
							Tours.toursDock[3] = tourSelectionnee;
						}

						else
						{
							if ( tooltipActuel == "bouton5" )
							{
								texturesBoutonsActuellesEtape3[0] = iconeSousSouris;
							}

							else
							{
								if ( tooltipActuel == "bouton6" )
								{
									texturesBoutonsActuellesEtape3[1] = iconeSousSouris;
								}

								else
								{
									if ( tooltipActuel == "bouton7" )
									{
										texturesBoutonsActuellesEtape3[2] = iconeSousSouris;
									}

									else
									{
										if ( tooltipActuel == "bouton8" )
										{
											texturesBoutonsActuellesEtape3[3] = iconeSousSouris;
										}

										else
										{
											;
										}

									}

								}

							}

						}

					}

				}

			}

		}

		else
		{
			;
		}

		// Runs on every release, whether or not anything was placed, so the next press starts
		// clean.
		ResetDragAndDrop ();
	}

	public virtual void ResetTours()
	{
		// Clears the whole dock array, including slots beyond toursUtilisables.
		for (int i = 0; i < Tours.toursDock.Length; i++)
		{
			Tours.toursDock[i] = null;
		}

	}

	public virtual void ResetTexturesTours()
	{
		// Restoring the default textures also makes every tower count as undocked again for
		// EstDansDockTour.
		texturesBoutonsActuellesEtape2[0] = bouton1;
		texturesBoutonsActuellesEtape2[1] = bouton2;
		texturesBoutonsActuellesEtape2[2] = bouton3;
		texturesBoutonsActuellesEtape2[3] = bouton4;
	}

	public virtual void ResetTexturesSorts()
	{
		texturesBoutonsActuellesEtape3[0] = bouton1;
		texturesBoutonsActuellesEtape3[1] = bouton2;
		texturesBoutonsActuellesEtape3[2] = bouton3;
		texturesBoutonsActuellesEtape3[3] = bouton4;
	}

	public virtual bool EstDockToursPlein()
	{
		// Only the first toursUtilisables slots are checked; with zero usable slots, the loop is
		// skipped and the dock counts as full.
		for (int i = 0; i < Tours.toursUtilisables; i++)
		{
			if ( RuntimeServices.EqualityOperator(Tours.toursDock[i], null) )
			{
				return false;
			}

			else
			{
				;
			}

		}

		return true;
	}

	public virtual void RemplirDockTours()
	{
		// Each empty usable slot receives the first available tower, in mesTours order, that is
		// not already docked. The slot texture is set before moving on, so EstDansDockTour sees it
		// and the same tower is not picked again. If no candidate remains, the slot stays null.
		for (int i = 0; i < Tours.toursUtilisables; i++)
		{
			if ( RuntimeServices.EqualityOperator(Tours.toursDock[i], null) )
			{
				for (int j = 0;j < CONSTANTES.NOMBRETOURSDIFFERENTES; j++ )
				{
					if ( !EstDansDockTour ( Tours.mesTours[j] ) && Tours.mesTours[j].EstDisponible () )
					{
						texturesBoutonsActuellesEtape2[i] = ((TourelleGenerique)Tours.mesTours[j].GetPrefab ().GetComponent ( typeof( TourelleGenerique ) ) ).iconeTourNonSelectionnee;
						Tours.toursDock[i] = Tours.mesTours[j];
						break;
					}

				}

			}

		}

		// The stage advances even if some slots could not be filled.
		StartCoroutine_Auto ( PasserEtapeSuivant () );
	}

	public virtual bool EstDansDockTour(Tour tour)
	{
		// A tower counts as docked when its unselected icon matches the texture of a usable slot.
		return EstDansDockTexture ( ((TourelleGenerique)tour.GetPrefab ().GetComponent ( typeof( TourelleGenerique ) ) ).iconeTourNonSelectionnee );
	}

	public virtual bool EstDansDockTexture(Texture2D textureTour)
	{
		// Compares using Unity object equality, and only against the first toursUtilisables slot
		// textures.
		for (int i = 0; i < Tours.toursUtilisables; i++)
		{
			if ( textureTour == (texturesBoutonsActuellesEtape2[i]) )
			{
				return true;
			}

			else
			{
				;
			}

		}

		return false;
	}

	public virtual IEnumerator PasserEtapeSuivant()
	{
		// The stage changes 0.1 seconds of scaled game time after the call. Each started coroutine
		// adds exactly one, so two starts within that window advance two stages.
		yield return new WaitForSeconds ( 0.1f );
		etape += 1;
	}

	public virtual void Main()
	{
	}

}

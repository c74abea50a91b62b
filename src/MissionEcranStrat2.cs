using System;
using UnityEngine;

/// <summary>
/// Tutorial state machine for the strategy map. Update advances the steps that wait on game state,
/// OnGUI draws the current step and advances the steps that wait on a button click. Step -1 waits
/// for the opening dialogue, -2 means the mission was not started and the object is destroyed.
/// </summary>
[Serializable]
public class MissionEcranStrat2 : MonoBehaviour
{
	public int a;
	public int b;
	public int c;
	public int d;

	private GameObject objetTranslate;
	private LanguageManager scriptTrad;
	private GUIStyle texteStyle;
	public Font font;

	//Gerer l'affichage de la GUI
	private bool afficherGUI = false;

	//Pour gérer l'avancement de la mission
	private int etape = 0;

	//le skin pour les boutons
	public GUISkin skinBoutons;

	public Texture2D textureOk;
	public Texture2D textureOkSurvole;
	private Texture2D textureOkActuel;

	private GUIDialogue scriptDialogue;

	// Le tooltip du précédent controle de la GUI rendu par la méthode OnGUI
	private string lastTooltip = string.Empty;

	//Textures pour les pop-ups d'étapes d'un tuto
	public Texture2D[] texturesPopUpFR;
	public Texture2D[] texturesPopUpEN;
	private Texture2D[] texturesPopUp;

	public Texture2D textureFondMission;
	public Texture2D textureSombreFond;
	private CreerTour scriptCreerTour;

	//texture pour l'encart rouge
	public Texture2D encartRouge;

	//les parametres pour le front qui clignotte:
	private JouerSonsInterface scriptSon;
	private bool clignottement;
	private int compteur = 0;
	private int tempsAfficheClignottement = 20;
	private int tempsNonAfficheClignottement = 20;

	private HUDStrategieCarte scriptCarte;

	public Texture2D[] imagesQuetesFR;
	public Texture2D[] imagesQuetesEN;
	private Texture2D[] imagesQuetes;

	// Use this for initialization
	public virtual void Start()
	{
		// Start reads this component even when the mission is about to be destroyed, so the map
		// HUD object must exist in every scene that holds this script.
		scriptCarte = ((HUDStrategieCarte)GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDStrategieCarte)));

		//si le joueur a pas encore appris une evolution et qu'il est pas en train d'apprendre, c'est le premier lancement de la strat avec un nouveau profil
		bool bNouveauProfil = false;
		// A new profile is one where exactly one of the three first evolutions is being learned
		// and the other two are not learned yet.
		if(((Evolution.evolutionGuerre[0].EstEnTrainDEtreApprise()) && (!Evolution.evolutionPeste[0].EstApprise()) && (!Evolution.evolutionFamine[0].EstApprise())) ||
			((!Evolution.evolutionGuerre[0].EstApprise()) && (Evolution.evolutionPeste[0].EstEnTrainDEtreApprise()) && (!Evolution.evolutionFamine[0].EstApprise())) ||
			((!Evolution.evolutionGuerre[0].EstApprise()) && (!Evolution.evolutionPeste[0].EstApprise()) && (Evolution.evolutionFamine[0].EstEnTrainDEtreApprise())))
			bNouveauProfil = true;

		// Any first evolution already learned overrides the test above, so the tutorial never
		// replays on a profile that has progressed.
		if((Evolution.evolutionGuerre[0].EstApprise()) || (Evolution.evolutionPeste[0].EstApprise()) || (Evolution.evolutionFamine[0].EstApprise()))
			bNouveauProfil = false;

		if(bNouveauProfil)
		{
			scriptSon = ((JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface)));

			//mettre la mission en attente de dialogue avec Pierre
			etape = -1;

			textureOkActuel = textureOk;

			//style de texte
			texteStyle = new GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = Color.black;
			texteStyle.alignment = TextAnchor.MiddleCenter;

			//scripts
			scriptDialogue = ((GUIDialogue)GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue)));

			// Any language other than "fr" falls back to the English textures, so both arrays must
			// hold the same number of images in the same order.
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
		{
			// Destroying the object stops Update and OnGUI, so the fields set in the branch above
			// are only needed on a new profile.
			etape = -2;
			Destroy(this.gameObject);
		}
	}

	// Update is called once per frame
	public virtual void Update()
	{
		//démarrage: attente de fin du dialoague avec Pierre
		if((etape == -1) && (scriptDialogue.estDialogueDesactive) && (!scriptCarte.afficherMessage))
		{
			// Every map control is locked before the first pop-up. Later steps unlock them one at
			// a time, so the player can only make the move the current step asks for.
			scriptCarte.enableBoutonGraines = false;
			scriptCarte.enableBoutonsHaut = false;
			scriptCarte.enableBoutonPasser = false;
			scriptCarte.enableIlesAttaquees = false;
			scriptCarte.enableIlesActuelles = false;
			scriptCarte.enableBoutonAttaquer = false;
			scriptCarte.enableBoutonDefendre = false;
			scriptCarte.enableIles = false;

			etape = 0;
		}
		//attente de clique sur "suivant"
		else if(etape == 0)
		{
		}
		//attendre la fin de l'évolution en cours et du message avant de passer au suivant
		else if(etape == 1)
		{
			// Also waiting on the map message keeps the next pop-up from being drawn over it.
			if(!Evolution.EstEvoEnCours() && !scriptCarte.afficherMessage)
				etape++;
		}
		//attente de clique sur "suivant"
		else if(etape == 2)
		{
		}
		//attendre la fin du deroulement de tour
		else if(etape == 3)
		{
			// The turn is over when no event is pending and the displayed infamy has caught up
			// with its target value.
			if(!scriptCarte.passerAuProchainEvennement && scriptCarte.infamieAAfficher == scriptCarte.infamieMaxAAfficher)
				etape++;

		}
		//attente de clique sur "suivant"
		else if(etape == 4)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 5)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 6)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 7)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 8)
		{
		}
		//attendre le clique du joueur sur une île
		else if(etape == 9)
		{
			Ile iSelectionnee = scriptCarte.GetIleSelectionnee();
			// A conquered island does not count, so the player must pick one that can still be
			// attacked.
			if(iSelectionnee != null && !iSelectionnee.EstConquise())
				etape++;
		}
		//attendre le clique sur "suivant"
		else if (etape == 10)
		{

		}
		//attendre le clique sur "attaquer"
		else if (etape == 11)
		{
			Ile iSelectionnee = scriptCarte.GetIleSelectionnee();
			if(iSelectionnee != null && !iSelectionnee.EstConquise() && scriptCarte.GetIleAttaqueeSelectionee())
			{
				// Island selection is locked again once the attack starts, so the attacked island
				// cannot change before step 12 checks it.
				scriptCarte.enableIlesAttaquees = false;
				etape++;
			}
		}
		//attendre la victoire sur l'île attaquée
		else if (etape == 12)
		{
			Ile iSelectionnee = scriptCarte.GetIleSelectionnee();
			if(iSelectionnee != null && scriptCarte.GetIleAttaqueeSelectionee() && iSelectionnee.EstConquise())
				etape++;
		}
		//attendre le clique sur "suivant"
		else if (etape == 13)
		{
			// This runs every frame while step 13 lasts, not once, so the call has to tolerate
			// being repeated.
			Joueurs.LireTuto(CONSTANTES.MISSIONIECRANSTRAT2);
		}
		//attendre le clique sur "suivant"
		else if (etape == 14)
		{
		}
		//tuto fini win
		else if (etape == 15)
		{
		}



	}

	/// <summary>
	/// Draws the current step. The whole layout is written for 1280x720 and scaled to the screen.
	/// Each step that waits on a click advances etape here rather than in Update.
	/// </summary>
	public virtual void OnGUI()
	{
		//on fait clignotter le mentor de temps en temps
		if(compteur == tempsNonAfficheClignottement)
			clignottement = true;
		else if(compteur == tempsAfficheClignottement + tempsNonAfficheClignottement)
		{
			clignottement = false;
			compteur = 0;
		}

		//on met un depth pour pas passer derriere le HUD
		GUI.depth = 0;

		//on memorise la matrice à l'origine, pour pouvoir la restaurer après
		Matrix4x4 lastMatrix = GUI.matrix;

		//on modifie la matrice pour passer en 1280*720
		GUI.matrix = Matrix4x4.TRS(new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity,
			new Vector3(Screen.width / 1280.0f, Screen.height/720.0f, 1)); 

		//quand le joueur arrive dans la scene, pour ouvrir le tuto de prise en main
		if(etape == 0)
		{
			//on desactive tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			// The button is drawn before the full-screen pop-up so the pop-up image appears over
			// it, while the button still takes the click. The "BoutonOK" tooltip drives the hover
			// swap handled at the end of OnGUI.
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				// Unlocking the end-turn button here lets the player end a turn during the quest
				// of steps 1 to 3.
				scriptCarte.enableBoutonPasser = true;

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[0],  ScaleMode.StretchToFill, true, 0);
		}
		//attendre la fin de l'évolution en cours
		else if(etape == 1)
		{
			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392, 66, 496, 192), imagesQuetes[0], ScaleMode.StretchToFill, true, 0);

			if(clignottement)
				GUI.DrawTexture(new Rect(0, 82, 239, 80), encartRouge, ScaleMode.StretchToFill, true, 0);

		}
		//clique sur le bouton suivant
		else if(etape == 2)
		{
			//on active tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				scriptCarte.enableBoutonPasser = true;

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[1], ScaleMode.StretchToFill, true, 0);
		}
		//attendre la fin du derouement du tour
		else if(etape == 3)
		{
			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392, 66, 496, 192), imagesQuetes[1], ScaleMode.StretchToFill, true, 0);

			if(clignottement)
				GUI.DrawTexture(new Rect(0, 82, 239, 80), encartRouge, ScaleMode.StretchToFill, true, 0);
		}
		//clique sur le bouton suivant
		else if(etape == 4)
		{
			//on active tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[2], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur le bouton suivant
		else if(etape == 5)
		{
			//on desactive tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[3], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur le bouton suivant
		else if(etape == 6)
		{
			//on desactive tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[4], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur le bouton suivant
		else if(etape == 7)
		{
			//on desactive tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			// Unlike the other OK buttons, this one plays no sound.
			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
				etape++;

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[5], ScaleMode.StretchToFill, true, 0);

		}
		//clique sur le bouton suivant
		else if(etape == 8)
		{
			//on active tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[6], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur la carte pour selectionner une île
		else if(etape == 9)
		{
			// Island selection is unlocked from OnGUI, so it is set again on every GUI event while
			// step 9 lasts.
			scriptCarte.enableIlesAttaquees = true;

			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392, 66, 496, 192), imagesQuetes[2], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur "suivant"
		else if(etape == 10)
		{
			//on desactive tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[7], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur le bouton attaquer
		else if(etape == 11)
		{
			scriptCarte.enableBoutonAttaquer = true;

			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392, 66, 496, 192), imagesQuetes[3], ScaleMode.StretchToFill, true, 0);
		}
		//attendre la fin de l'attaque
		else if(etape == 12)
		{
			scriptCarte.enableIlesActuelles = true;

			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392, 66, 496, 192), imagesQuetes[4], ScaleMode.StretchToFill, true, 0);
		}
		//clique sur suivant
		else if(etape == 13)
		{
			//on desactive tout l'ecran histoire de ...
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();

				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, -67, 1280, 720), texturesPopUp[8], ScaleMode.StretchToFill, true, 0);
		}
		//attente du clique sur "defendre" pour finir la mission
		else if(etape == 14)
		{
			// Nothing here checks the defend click: from step 14 the mission does not advance, and
			// its end depends on code outside this class.
			scriptCarte.enableBoutonDefendre = true;

			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392, 66, 496, 192), imagesQuetes[5], ScaleMode.StretchToFill, true, 0);
		}

		//on remet la matrice à l'état initial pour ne pas perturber les dessins du reste de l'application
		GUI.matrix = lastMatrix;

		// compteur only resets at 40, so it stays in the range 0 to 40.
		compteur ++;

		//On s’occupe du tooltip
		if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
		{
			// Tooltips are compared only during Repaint, because GUI.tooltip is reliable only
			// then. A tooltip "X" triggers methods "XOnMouseOver" and "XOnMouseOut" on this
			// object. DontRequireReceiver keeps a missing handler from logging an error.
			if (lastTooltip != string.Empty) SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
			if (GUI.tooltip != string.Empty) SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
			lastTooltip = GUI.tooltip;
		}
	}

	public virtual void BoutonOKOnMouseOver()
	{
		// The new texture is used from the next OnGUI pass.
		textureOkActuel = textureOkSurvole;
	}

	public virtual void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
}

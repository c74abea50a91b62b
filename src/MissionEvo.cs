using System;
using UnityEngine;

/// <summary>
/// Tutorial state machine for the evolution screen. Every step advances on a click in OnGUI. Update
/// only waits for the opening dialogue.
/// </summary>
[Serializable]
public class MissionEvo : MonoBehaviour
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

	private HUDStrategieEvos scriptEvo;

	public Texture2D[] imagesQuetesFR;
	public Texture2D[] imagesQuetesEN;
	private Texture2D[] imagesQuetes;

	// Use this for initialization
	public virtual void Start()
	{
		// The same HUD object as the map mission, read here as the evolution HUD, so both
		// components must sit on it.
		scriptEvo = ((HUDStrategieEvos)GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDStrategieEvos)));

		//on ne lance la mission que si aucune evolution n'est apprise ni en cours d'apprentissage
		bool bPremierLancement = true;

		// The tutorial starts only while none of the three first evolutions is learned or being
		// learned, which is the state just before the map mission's new-profile test becomes true.
		if(Evolution.evolutionGuerre[0].EstEnTrainDEtreApprise() || Evolution.evolutionGuerre[0].EstApprise())
			bPremierLancement = false;
		else if(Evolution.evolutionPeste[0].EstEnTrainDEtreApprise() || Evolution.evolutionPeste[0].EstApprise())
			bPremierLancement = false;
		else if(Evolution.evolutionFamine[0].EstEnTrainDEtreApprise() || Evolution.evolutionFamine[0].EstApprise())
			bPremierLancement = false;

		if(bPremierLancement)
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

			//on desactive les boutons de la carte pour pas faire n'importe quoi
			scriptEvo.enableBoutonevos = false;
			scriptEvo.enableBoutonHaut = false;
			scriptEvo.enableBoutonGraines = false;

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
			Destroy(this.gameObject);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		//démarrage: attente de fin du dialoague avec Pierre
		if((etape == -1) && (scriptDialogue.estDialogueDesactive))
			etape = 0;
		//attente de clique sur "suivant"
		else if(etape == 0)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 1)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 2)
		{
		}
		//attente de clique sur "suivant"
		else if(etape == 3)
		{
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
		//attente de clique sur "suivant"
		else if(etape == 9)
		{
		}
		//attente de selection du joueur sur les évolutions
		else if(etape == 10)
		{
		}
		//attente de fin de la séance d'entrainement
		else if(etape == 11)
		{
		}
	}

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
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			//affichage du tuto
			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[0],  skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 1)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			//affichage du tuto
			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[1], skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 2)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			//affichage du tuto
			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[2], skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 3)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[3], skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 4)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[4], skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 5)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(0, 0, 1280, 720), texturesPopUp[5], skinBoutons.button))
			{
				scriptSon.JouerSonPapier();
				etape++;
			}
		}
		else if(etape == 6)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			// This OK button sits 37 units higher than the one in later steps, matching this
			// pop-up's layout.
			if(GUI.Button(new Rect(545, 534, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[6],  ScaleMode.StretchToFill, true, 0);
		}
		else if(etape == 7)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[7],  ScaleMode.StretchToFill, true, 0);
		}
		else if(etape == 8)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[8],  ScaleMode.StretchToFill, true, 0);
		}
		else if(etape == 9)
		{
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), textureSombreFond, ScaleMode.StretchToFill, true, 0);

			if(GUI.Button(new Rect(545, 571, 200, 100), new GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				// The evolution buttons unlock and the tutorial is recorded as read in the same
				// click. A player who leaves after this point will not see the tutorial again.
				scriptEvo.enableBoutonevos = true;
				Joueurs.LireTuto(CONSTANTES.MISSIONEVO);
				etape++;
			}

			//affichage du tuto
			GUI.DrawTexture(new Rect(0, 0, 1280, 720), texturesPopUp[9],  ScaleMode.StretchToFill, true, 0);
		}
		else if(etape == 10)
		{
			//on dessine l'image de la quête
			GUI.DrawTexture(new Rect(392 + a, 0 + b, 496, 192), imagesQuetes[0], ScaleMode.StretchToFill, true, 0);
		}
		else if(etape == 11)
		{
		}
		//on remet la matrice à l'état initial pour ne pas perturber les dessins du reste de l'application
		GUI.matrix = lastMatrix;

		// compteur is updated here, but no step in this class draws the red box, so clignottement
		// is never used.
		compteur ++;

		//On s’occupe du tooltip
		if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
		{
			if (lastTooltip != string.Empty) SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
			if (GUI.tooltip != string.Empty) SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
			lastTooltip = GUI.tooltip;
		}
	}

	public virtual void BoutonOKOnMouseOver()
	{
		textureOkActuel = textureOkSurvole;
	}

	public virtual void BoutonOKOnMouseOut()
	{
		textureOkActuel = textureOk;
	}
}

using UnityEngine;
using System.Collections;
using UnityScript.Lang;

/// <summary>
/// Script for the strategic evolutions menu.
/// </summary>
[System.Serializable]
public class HUDStrategieEvos : MonoBehaviour
{
	public int a;
	public int b;
	public int c;
	//the length of each evolution down
	private int descente = 5;
	/// <summary>
	/// The boutons skin.
	/// </summary>
	public GUISkin skinBoutons;
	/// <summary>
	/// The objet for language.
	/// </summary>
	private GameObject objetTranslate;
	/// <summary>
	/// The object for the language manager
	/// </summary>
	private LanguageManager scriptTrad;
	/// <summary>
	/// The selected evolution.
	/// </summary>
	private Evolution evoSelect;
	/// <summary>
	/// The backgroud.
	/// </summary>
	public Texture2D imageFondEvolutions;
	//the small background
	public Texture2D imageFondArbres;
	/// <summary>
	/// The image title above each evolution's tree.
	/// </summary>
	public Texture2D imageTitresArbres;
	/// <summary>
	/// The image below wich displays time of the end of the evolution.
	/// </summary>
	public Texture2D imageTempsEvosBas;
	/// <summary>
	/// Determines whether this instance display the popup.
	/// </summary>
	private bool afficherPopUp = false;
	/// <summary>
	/// The table of the evolutions, used to know wich evolution to upgrade.
	/// </summary>
	private Evolution[] arbreEvolutionPourUpgrade;
	/// <summary>
	/// The index of the evolution, wich is the same that the rects's table.
	/// 
	/// example : The second evolution of the plague is "GuerisonY", it equal to 1. If I need to upgrade this one, indiceDevolution will equal 1.
	/// </summary>
	private int indiceDEvolution;	
	/// <summary>
	/// The popUp evolution
	/// </summary>
	public Texture2D popUp;
	/// <summary>
	/// The popUp evolution simple.
	/// </summary>
	public Texture2D popUpSimple;
	/// <summary>
	/// icone sous souris
	/// </summary>
	private Texture2D iconeSousSouris;
	/// <summary>
	/// The different rects of each evolution.
	/// </summary>
	private Rect[] rectMort = new Rect[Evolution.niveauParEvolution];		
	private Rect[] rectFamine = new Rect[Evolution.niveauParEvolution];
	private Rect[] rectGuerre = new Rect[Evolution.niveauParEvolution];
	private Rect[] rectPeste = new Rect[Evolution.niveauParEvolution];
	/// <summary>
	/// Table wich contain the others table of each evolution.
	/// </summary>
	private Array ensembleEvos = new Array(new Array[4]);	
	/// <summary>
	/// Table wich contain the others table of each rects.
	/// And this table match with the last.
	/// </summary>
	private Array ensembleRects = new Array(new Array[4]);
	/// <summary>
	/// The logo texture who shows evolution's price.
	/// </summary>
	public Texture2D[] prixEvos = new Texture2D[5];
	/// <summary>
	/// The infamie to display.
	/// </summary>
	private int infamieAAfficher;
	/// <summary>
	/// The infamie per turn to display.
	/// </summary>
	private int infamieParTourAAfficher;
	/// <summary>
	/// The infamie max to display.
	/// </summary>
	private int infamieMaxAAfficher;
	/// <summary>
	/// The etx style for the top left text.
	/// </summary>
	private GUIStyle texteStyleHaut;
	private Texture2D textureBoutonCarte;
	private Texture2D textureBoutonCarteGrise;
	private Texture2D textureBoutonCarteSurvole;
	private Texture2D textureBoutonCarteActuel;
	public Texture2D textureBoutonEvo;
	public Texture2D textureBoutonEvoGrise;
	public Texture2D textureBoutonEvoSurvole;
	public Texture2D textureBoutonEvoActive;
	private Texture2D textureBoutonEvoActuel;
	private Texture2D textureBoutonGraine;
	private Texture2D textureBoutonGraineGrise;
	private Texture2D textureBoutonGraineSurvole;
	private Texture2D textureBoutonGraineActuel;
	public Texture2D textureBoutonOption;
	public Texture2D textureBoutonOptionGrise;
	public Texture2D textureBoutonOptionSurvole;
	private Texture2D textureBoutonOptionActuel;
	public Texture2D textureBouton200;
	public Texture2D textureBouton200Grise;
	public Texture2D textureBouton200Survole;
	private Texture2D textureBouton200Actuel;
	public Texture2D textureBouton400;
	public Texture2D textureBouton400Grise;
	public Texture2D textureBouton400Survole;
	private Texture2D textureBouton400Actuel;
	public Texture2D textureBouton800;
	public Texture2D textureBouton800Grise;
	public Texture2D textureBouton800Survole;
	private Texture2D textureBouton800Actuel;
	public Texture2D textureBouton1200;
	public Texture2D textureBouton1200Grise;
	public Texture2D textureBouton1200Survole;
	private Texture2D textureBouton1200Actuel;
	public Texture2D textureBouton1600;
	public Texture2D textureBouton1600Grise;
	public Texture2D textureBouton1600Survole;
	private Texture2D textureBouton1600Actuel;
	public Texture2D textureBoutonAnnuler;
	public Texture2D textureBoutonAnnulerGrise;
	public Texture2D textureBoutonAnnulerSurvole;
	private Texture2D textureBoutonAnnulerActuel;
	public Texture2D textureHautGauche;
	public Texture2D textureTemps;

	/// <summary>
	/// The right style.
	/// </summary>
	private GUIStyle texteStyleDroite;
	private GUIStyle texteStyleDescription;
	/// <summary>
	/// The font for text in right and text in style description.
	/// </summary>
	public Font fontDroite;
	/// <summary>
	/// Thed clock icon.
	/// </summary>
	public Texture2D iconeTemps;
	/// <summary>
	/// The infamy icon.
	/// </summary>
	public Texture2D iconeInfamie;
	/// <summary>
	/// The GUI skin.
	/// </summary>
	public GUISkin guiSkin;
	/// <summary>
	/// The price of the selected evolution.
	/// </summary>
	private int coutEvos;
	/// <summary>
	/// The time of the end of the selected evolution.
	/// </summary>
	private int tempsEvos;
	/// <summary>
	/// Determines whether the icon is blinking.
	/// </summary>
	private bool clignottement;
	/// <summary>
	/// The compteur.
	/// </summary>
	private int compteur;
	/// <summary>
	/// Time to display the evo's icon
	/// </summary>
	private int tempsAfficheClignottement = CONSTANTES.TEMPSAFFICHECLIGNOTTEMENT;
	/// <summary>
	/// Time to not display the evo's icon
	/// </summary>
	private int tempsNonAfficheClignottement = CONSTANTES.TEMPSAFFICHENONCLIGNOTTEMENT;
	/// <summary>
	/// Contour blanc tour.
	/// </summary>
	public Texture2D contourBlancTour;
	/// <summary>
	/// Contour blanc pouvoir.
	/// </summary>
	public Texture2D contourBlancPouvoir;
	/// <summary>
	/// Texture de l'état en cours
	/// </summary>
	private Texture2D textureEnCours;
	/// <summary>
	/// The last tooltip of the mouse
	/// </summary>
	private string lastTooltip = string.Empty;
	/// <summary>
	/// Change the display of infos
	/// </summary>
	private bool francais;
	/// <summary>
	/// Legend of the evolution state
	/// </summary>
	public Texture2D legendeEvoFR;
	public Texture2D legendeEvoEN;
	private Texture2D legendeEvo;
	/// <summary>
	/// Script for the sound
	/// </summary>
	private JouerSonsInterface scriptSon;
	/// <summary>
	/// Activated the evo's buttons
	/// </summary>
	public bool enableBoutonevos = true;
	/// <summary>
	/// Activated the top's button
	/// </summary>
	public bool enableBoutonHaut = true;
	/// <summary>
	/// Activated the seeds's button
	/// </summary>
	public bool enableBoutonGraines = true;
	/// <summary>
	/// Is the tuto launched?
	/// </summary>
	private bool estTutoAffiche;
	public Texture2D textureEnCoursFR;
	public Texture2D textureEnCoursEN;
	/// <summary>
	/// Runs as a coroutine so it can wait for the mission objects. Textures, sound script and
	/// language are read before the deserialization check, so they are set even when this screen is
	/// being restored by LevelSerializer.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		//initialize textures boutons
		this.textureBoutonCarte = LanguageManager.Instance.GetTexture("BoutonStratCarte") as Texture2D;
		this.textureBoutonCarteGrise = LanguageManager.Instance.GetTexture("BoutonStratCarteGrise") as Texture2D;
		this.textureBoutonCarteSurvole = LanguageManager.Instance.GetTexture("BoutonStratCarteSurvole") as Texture2D;
		this.textureBoutonGraine = LanguageManager.Instance.GetTexture("BoutonStratGraines") as Texture2D;
		this.textureBoutonGraineGrise = LanguageManager.Instance.GetTexture("BoutonStratGrainesGrise") as Texture2D ;
		this.textureBoutonGraineSurvole = LanguageManager.Instance.GetTexture("BoutonStratGrainesSurvole") as Texture2D;
		this.textureBoutonAnnuler = LanguageManager.Instance.GetTexture("BoutonStratAnnuler") as Texture2D;
		this.textureBoutonAnnulerSurvole = LanguageManager.Instance.GetTexture("BoutonStratAnnulerSurvole") as Texture2D;
		this.scriptSon = (JouerSonsInterface) GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
		this.francais = (LanguageManager.Instance.language == "fr");
		//Initialisation(s)
		this.arbreEvolutionPourUpgrade = null;
		this.afficherPopUp = false;
		//Check serialization
		if (LevelSerializer.IsDeserializing) yield break;
		//stylage des labels
		this.texteStyleDroite = new GUIStyle();
		this.texteStyleDroite.font = fontDroite;
		this.texteStyleDroite.fontSize = 24;
		this.texteStyleDroite.normal.textColor = new Color(0.32F, 0.27F, 0.03F);
		this.texteStyleDroite.alignment = TextAnchor.LowerCenter;
		//
		this.texteStyleDescription = new GUIStyle();
		this.texteStyleDescription.font = fontDroite;
		this.texteStyleDescription.fontSize = 24;
		this.texteStyleDescription.normal.textColor = new Color(0.32F, 0.27F, 0.03F);
		this.texteStyleDescription.alignment = TextAnchor.UpperLeft;
		//
		this.texteStyleHaut = new GUIStyle();
		this.texteStyleHaut.font = fontDroite;
		this.texteStyleHaut.fontSize = 20;
		this.texteStyleHaut.normal.textColor = new Color(0.32F, 0.27F, 0.03F);
		this.texteStyleHaut.alignment = TextAnchor.UpperCenter;
		//positionnement des rects
		this.rectMort = new Rect[]
						{
							new Rect(140,206,60,60),
							new Rect(235,206,60,60),
							new Rect(189,296,60,60),
							new Rect(189,384,60,60),
							new Rect(189,479,60,60),
							new Rect(189,567,60,60),
							new Rect(1000, 10000, 60, 60) //null
						}; 
		// The x positions of the four trees are spaced about 280 apart (Mort, Guerre, Peste,
		// Famine from left to right), and rows sit at y 206, 296, 384, 479 and 567.
		this.rectGuerre = new Rect[]
						{
							new Rect(463,206,60,60),
							new Rect(417,296,60,60),
							new Rect(508,296,60,60),
							new Rect(417,384,60,60),
							new Rect(508,384,60,60),
							new Rect(463,479,60,60),
							new Rect(463,567,60,60),
						};
		this.rectPeste = new Rect[]
						{
							new Rect(741,206,60,60),
							new Rect(741,296,60,60),
							new Rect(697,384,60,60),
							new Rect(786,384,60,60),
							new Rect(697,479,60,60),
							new Rect(786,479,60,60),
							new Rect(741,567,60,60),
						}; 
		this.rectFamine = new Rect[] 
						{
							new Rect(1026,206,60,60),
							new Rect(979,296,60,60),
							new Rect(1075,296,60,60),
							new Rect(1026,384,60,60),
							new Rect(979,479,60,60),
							new Rect(1075,479,60,60),
							new Rect(1026,567,60,60),
						}; 
		//fill tables
		this.ensembleEvos = new Array()
						{
							Evolution.evolutionMort,
							Evolution.evolutionGuerre,
							Evolution.evolutionPeste,
							Evolution.evolutionFamine
						};
		this.ensembleRects = new Array()
						{
							rectMort,
							rectGuerre,
							rectPeste,
							rectFamine
						}; 
		//Affichage infamie
		this.infamieAAfficher = Joueurs.GetInfamieActuelleEcranStrategie();
		this.infamieMaxAAfficher = Joueurs.GetInfamieMaxEcranStrategie();
		this.infamieParTourAAfficher = Joueurs.GetInfamieParTourEcranStrategie();
		//init textures
		this.textureBoutonCarteActuel = this.textureBoutonCarte;
		this.textureBoutonEvoActuel = this.textureBoutonEvoGrise;
		this.textureBoutonGraineActuel = this.textureBoutonGraine;
		this.textureBoutonOptionActuel = this.textureBoutonOption;
		this.textureBoutonAnnulerActuel = this.textureBoutonAnnuler;
		this.textureBouton200Actuel = this.textureBouton200;
		this.textureBouton400Actuel = this.textureBouton400;
		this.textureBouton800Actuel = this.textureBouton800;
		this.textureBouton1200Actuel = this.textureBouton1200;
		this.textureBouton1600Actuel = this.textureBouton1600;
		//check language
		if (this.francais)
		{
			this.legendeEvo = this.legendeEvoFR;
			this.textureEnCours = this.textureEnCoursFR;
		}
		else
		{
			this.legendeEvo = this.legendeEvoEN;
			this.textureEnCours = this.textureEnCoursEN;
		}
		//wait for missions to be initialized
		yield return new WaitForSeconds(0.5f);
		//check if mission is enabled
		GameObject objetMission = GameObject.Find("Mission");
		if (objetMission) this.estTutoAffiche = (bool) GameObject.Find("Mission").GetComponent(typeof(MissionEvo));
	}



	/// <summary>
	/// Writes the GUI of the screen.
	/// </summary>
	public virtual void OnGUI ()
	{
		//Check blink
		if (this.compteur == this.tempsNonAfficheClignottement) {
			clignottement = true;
		} else if (this.compteur == this.tempsAfficheClignottement + this.tempsNonAfficheClignottement) {
			clignottement = false;
			this.compteur = 0;
		}
		//Store matrix
		Matrix4x4 matriceInitiale = GUI.matrix;
		//Change matrix
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1f)); //Scale the menu according to the current resolution
		//Intercalant
		GUI.BeginGroup(new Rect(444, 0, 836, 71));
		GUI.enabled = this.enableBoutonHaut;
		//Bouton carte
		if (GUI.Button(new Rect(0,0,172,71), new GUIContent(this.textureBoutonCarteActuel, "Carte"), skinBoutons.button))
		{
			this.scriptSon.JouerSonPierre();
			// Marks the player data as just loaded before the map scene starts.
			Joueurs.vientDEtreCharge = true;
			Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
		}
		//Bouton evo
		GUI.Button(new Rect(173,0,172,71), new GUIContent(this.textureBoutonEvoActive, " "), skinBoutons.button);
		//Bouton Option
		if (GUI.Button(new Rect(527,0,172,71), new GUIContent(this.textureBoutonOptionActuel, "Options"), skinBoutons.button))
		{
			this.scriptSon.JouerSonPierre();
			Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS);
		}
		GUI.enabled = true;
		// The seeds button has its own enable flag, so it can be locked while the other top
		// buttons stay active.
		GUI.enabled = this.enableBoutonGraines;
		//Bouton Graines
		if (Joueurs.GetNombreGraines() > 0)
			if (GUI.Button(new Rect(355,0,172,71), new GUIContent(this.textureBoutonGraineActuel, "Graines"), skinBoutons.button))
			{
				this.scriptSon.JouerSonPierre();
				Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES);
			}
			else
				GUI.Button(new Rect(355,0,172,71), this.textureBoutonGraineGrise, skinBoutons.button);
		GUI.enabled = true;
		GUI.EndGroup();
		//Behind info
		GUI.BeginGroup(new Rect(0,0,443,134));
		GUI.Button(new Rect(277,15,50,70), this.textureTemps, skinBoutons.button);
		GUI.EndGroup();
		//Menu's background
		GUI.DrawTexture(new Rect(0,0,1280,720), this.imageFondEvolutions, ScaleMode.ScaleToFit, true);
		//Tree's background
		GUI.DrawTexture(new Rect(66,45,1148,695), this.imageFondArbres, ScaleMode.ScaleToFit, true);
		//Tree's title
		GUI.DrawTexture(new Rect(152,147,976,58), this.imageTitresArbres, ScaleMode.ScaleToFit, true);
		//Tree's name
		GUI.Label(new Rect(156,163,130,26), LanguageManager.Instance.GetTextValue("Mort"), this.texteStyleDroite);
		GUI.Label(new Rect(429,163,130,26), LanguageManager.Instance.GetTextValue("Guerre"), this.texteStyleDroite);
		GUI.Label(new Rect(708,163,130,26), LanguageManager.Instance.GetTextValue("Peste"), this.texteStyleDroite);
		GUI.Label(new Rect(993,163,130,26), LanguageManager.Instance.GetTextValue("Famine"), this.texteStyleDroite);
		//time bar
		GUI.DrawTexture(new Rect(433,636,413,84), this.imageTempsEvosBas, ScaleMode.ScaleToFit, true);
		//time before end of evo
		GUI.Label(new Rect(459,645,60,48),RecupererTempsFinEvos(), this.texteStyleDroite);
		//days left
		if (Evolution.EstEvoEnCours())
			GUI.Label(new Rect(565,645,153,48), LanguageManager.Instance.GetTextValue("JoursFinEvos"), this.texteStyleDroite);
		else
			GUI.Label(new Rect(444,626,391,63), LanguageManager.Instance.GetTextValue("PasEvos"), this.texteStyleDroite);
		
		// First popup pass. It runs before the tree icons, so when controls overlap, its buttons
		// take the mouse event first and the tree icons under the popup do not react.
		GUI.BeginGroup(new Rect(0,0,1280,720));
			//If there is a popUp, show it
			string etat = null;
			if (this.afficherPopUp)
			{
				if (this.evoSelect.EtatEvolution() == CONSTANTES.ETATEVOLUTIONDISPONIBLE)
				{
					//Determine popup image
					if (this.francais)
						popUp = (Texture2D)Resources.Load(this.evoSelect.GetAdresseInfoFR (), typeof(Texture2D));
					else
						popUp = (Texture2D)Resources.Load(this.evoSelect.GetAdresseInfoEN (), typeof(Texture2D));
					//determine buttons image
					string nomBouton = null;
					Texture2D textureBouton = null;
					// Only the costs 200, 400, 800, 1200 and 1600 have a button. For any other
					// cost, the texture and tooltip stay null.
					if (this.evoSelect.GetCoutApprentissage() == 200)
					{
						textureBouton = this.textureBouton200Actuel;
						nomBouton = "Bouton200";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 400)
					{
						textureBouton = this.textureBouton400Actuel;
						nomBouton = "Bouton400";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 800)
					{
						textureBouton = this.textureBouton800Actuel;
						nomBouton = "Bouton800";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 1200)
					{
						textureBouton = this.textureBouton1200Actuel;
						nomBouton = "Bouton1200";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 1600)
					{
						textureBouton = this.textureBouton1600Actuel;
						nomBouton = "Bouton1600";
					}
					//Affichage des boutons + textes
					GUI.enabled = this.enableBoutonevos;
					//Bouton update   PROPORTION : 53 X  24
					if (GUI.Button(new Rect(653, 543 , 180, 85),new GUIContent(textureBouton, nomBouton), skinBoutons.button))
					{
						this.scriptSon.JouerSonPierre();
						// The evolution is launched before the infamy refresh, so the numbers
						// shown already include the spent cost. The screen then resets its
						// selection and goes back to the map.
						this.evoSelect.LancerEvolution();
						this.MajInfamie();
						//On retourne à l'appli
						this.afficherPopUp = false;
						this.indiceDEvolution = -1;
						this.arbreEvolutionPourUpgrade = null;
						Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
					}
					//Bouton retour  PROPORTION : 53 X  24
					if (GUI.Button(new Rect(427, 543, 180, 85), new GUIContent(this.textureBoutonAnnulerActuel, "BoutonAnnuler"), skinBoutons.button))
					{
						this.scriptSon.JouerSonPierre();
						this.AnnulerEvo();
					}
					GUI.enabled = true;
					//Affichage du popup
					GUI.DrawTexture(new Rect(330,142,621,482), this.popUp);	
				}
				else
				{
					// Shown when the selected evolution is not available. It is positioned from
					// the size of the last loaded popUp, but draws popUpSimple.
					GUI.DrawTexture(new Rect(530 - this.popUp.width / 2 +58, 260 - this.popUp.height / 2 +23, this.popUp.width, this.popUp.height), this.popUpSimple);
				}
			}
			//else, normal display
			int i;
			int j;
			for (i = 0; i < 4; i++)
			{
				for (j = 0; j < Evolution.niveauParEvolution; j++)
				{
					Rect[] tab = ensembleRects[i] as Rect[];
					Evolution[] tabE = ensembleEvos[i] as Evolution[];
					etat = tabE[j].EtatEvolution();
					// While a popup is open, icons and prices are still drawn, but the button
					// results are ignored, so the trees cannot be clicked.
					if (afficherPopUp)
					{
						GUI.Button(tab[j], tabE[j].GetIcone(), skinBoutons.button);
						// The price badge comes from prixEvos by the evolution's degree, so a
						// degree must be 0 to 4 (the array has 5 entries). It sits descente pixels
						// below the icon.
						GUI.DrawTexture(new Rect(tab[j].x, tab[j].y + this.descente, tab[j].width, tab[j].height), this.prixEvos[tabE[j].GetDegreDEvolution()]);
					}
					else
					{
						GUI.enabled = this.enableBoutonevos;
						// Icons can be clicked only when no evolution is in progress. Otherwise
						// they are drawn inert under the textureEnCours overlay.
						if (! Evolution.EstEvoEnCours())
						{
							//Bouton avec le nom en texte
							if (GUI.Button(tab[j], new GUIContent(tabE[j].GetIcone(), tabE[j].GetNom()), skinBoutons.button))
							{
								this.scriptSon.JouerSonPierre();
								this.arbreEvolutionPourUpgrade = tabE;
								//Affiche le popUp si le bouton est disponible, sinon les infos si il est gris
								if (tabE[j].EtatEvolution () == CONSTANTES.ETATEVOLUTIONDISPONIBLE)
									this.afficherPopUp = true;
								else
									this.afficherPopUp = false;
								indiceDEvolution = j;
								this.coutEvos = (int)tabE[j].GetCoutApprentissage();
								this.tempsEvos = tabE[j].GetTempsApprentissage();
								this.evoSelect = tabE[j];
							}
						}
						else
						{
							GUI.Button(tab[j], tabE[j].GetIcone(), skinBoutons.button);
							GUI.DrawTexture(new Rect(0,0,1280,720), this.textureEnCours, ScaleMode.ScaleToFit, true);
						}
						GUI.enabled = true;
						//Display blink and price
						if (clignottement && tabE[j].EtatEvolution() == CONSTANTES.ETATEVOLUTIONDISPONIBLE)
						{ //Nothing
						}
						else if (tabE[j].EtatEvolution() == CONSTANTES.ETATEVOLUTIONDISPONIBLE)
						{
							if (tabE[j].GetTypeEvolution() == CONSTANTES.POUVOIR)
								GUI.DrawTexture(tab[j],contourBlancPouvoir );
							else
								GUI.DrawTexture(tab[j],contourBlancTour );
						}
						GUI.DrawTexture(new Rect(tab[j].x, tab[j].y + this.descente, tab[j].width, tab[j].height), this.prixEvos[tabE[j].GetDegreDEvolution()]);
					}
				}
			}
			//Les tooltips
			for (i = 0; i < 4; i++)
			{
				for (j = 0; j < Evolution.niveauParEvolution; j++)
				{
					Rect[] tab = ensembleRects[i] as Rect[];
					Evolution[] tabE = ensembleEvos[i] as Evolution[];
					// An evolution with an empty name never shows a tooltip, even though an empty
					// GUI.tooltip would match it.
					if (GUI.tooltip == tabE[j].GetNom() && ! tabE[j].GetNom().Equals(string.Empty))
					{
						Texture2D tooltipSous = null;
						if (tabE[j].GetTypeEvolution() == CONSTANTES.POUVOIR)
							if (this.francais)
								tooltipSous = (Texture2D)Resources.Load(tabE[j].GetAdresseTooltipFR(), typeof(Texture2D)); 
							else
								tooltipSous = (Texture2D)Resources.Load(tabE[j].GetAdresseTooltipEN(), typeof(Texture2D)); 
						else if (tabE[j].GetTypeEvolution () == CONSTANTES.TOUR)
							if (this.francais)
								tooltipSous = (Texture2D)Resources.Load(tabE[j].GetAdresseTooltipFR(), typeof(Texture2D)); 
							else
								tooltipSous = (Texture2D)Resources.Load(tabE[j].GetAdresseTooltipEN(), typeof(Texture2D)); 
						// In the tutorial, the tooltip for the first evolution of the Guerre and
						// Peste trees is moved 80 px lower. The continue skips the normal draw, so
						// it appears only once.
						if (this.estTutoAffiche && j == 0)
						{
							if (i == 1 || i == 2)
							{
								GUI.DrawTexture(new Rect(tab[j].x - tooltipSous.width / 4 + tab[j].width / 2, tab[j].y - tooltipSous.height / 4 + 80, tooltipSous.width / 2, tooltipSous.height / 2), tooltipSous, ScaleMode.StretchToFill, true);
								continue;
							}
						}
						// The tooltip is drawn at half size and centred over the icon. Example: a
						// 400x300 texture over Rect(463,206,60,60) gives x = 463 - 100 + 30 = 393
						// and width 200, so its centre is 493, the icon's centre.
						GUI.DrawTexture(new Rect(tab[j].x - tooltipSous.width / 4 + tab[j].width / 2, tab[j].y - tooltipSous.height / 4, tooltipSous.width / 2, tooltipSous.height / 2), tooltipSous, ScaleMode.StretchToFill, true);
					}
				}
			}
			//If there is a popUp, show it
			if (this.afficherPopUp)
			{
				if (this.evoSelect.EtatEvolution() == CONSTANTES.ETATEVOLUTIONDISPONIBLE)
				{
					//Determine popup image
					if (this.francais)
						popUp = (Texture2D)Resources.Load(this.evoSelect.GetAdresseInfoFR (), typeof(Texture2D));
					else
						popUp = (Texture2D)Resources.Load(this.evoSelect.GetAdresseInfoEN (), typeof(Texture2D));
					//determine buttons image
					string nomBouton = null;
					Texture2D textureBouton = null;
					if (this.evoSelect.GetCoutApprentissage() == 200)
					{
						textureBouton = this.textureBouton200Actuel;
						nomBouton = "Bouton200";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 400)
					{
						textureBouton = this.textureBouton400Actuel;
						nomBouton = "Bouton400";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 800)
					{
						textureBouton = this.textureBouton800Actuel;
						nomBouton = "Bouton800";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 1200)
					{
						textureBouton = this.textureBouton1200Actuel;
						nomBouton = "Bouton1200";
					}
					else if (this.evoSelect.GetCoutApprentissage() == 1600)
					{
						textureBouton = this.textureBouton1600Actuel;
						nomBouton = "Bouton1600";
					}
					//Affichage des boutons + textes
					//Bouton update   PROPORTION : 53 X  24
					GUI.Button(new Rect(653, 543 , 180, 85),new GUIContent(textureBouton, nomBouton), skinBoutons.button);
					//Bouton retour  PROPORTION : 53 X  24
					GUI.Button(new Rect(427, 543, 180, 85), new GUIContent(this.textureBoutonAnnulerActuel, "BoutonAnnuler"), skinBoutons.button);
					//Affichage du popup
					GUI.DrawTexture(new Rect(330,142,621,482), this.popUp);	
				}
				else
				{
					GUI.DrawTexture(new Rect(530 - this.popUp.width / 2 +58, 260 - this.popUp.height / 2 +23, this.popUp.width, this.popUp.height), this.popUpSimple);
				}
			}
		GUI.EndGroup();
		//Infos
		GUI.BeginGroup(new Rect(0,0,443,134));
		GUI.DrawTexture(new Rect(0,0,443,134), this.textureHautGauche);
		// Infamy, maximum infamy and infamy per turn are the values cached in this script. Time is
		// read live on each call.
		GUI.Label(new Rect(104,26,60,22), this.infamieAAfficher.ToString(), this.texteStyleHaut);
		GUI.Label(new Rect(162,26,60,22), this.infamieMaxAAfficher.ToString(), this.texteStyleHaut);
		GUI.Label(new Rect(104,60,60,22), this.infamieParTourAAfficher.ToString(), this.texteStyleHaut);
		GUI.Label(new Rect(338,37,60,22), Joueurs.GetTemps().ToString(), this.texteStyleHaut);
		GUI.Button(new Rect(277,15,50,70), this.textureTemps, skinBoutons.button);
		GUI.EndGroup();
		//Intercalant
		GUI.BeginGroup(new Rect(444,0,836,71));
		//Bouton carte
		GUI.Button(new Rect(0,0,172,71), new GUIContent(this.textureBoutonCarteActuel, "Carte"), skinBoutons.button);
		//Bouton evo
		GUI.Button(new Rect(173,0,172,71), this.textureBoutonEvoActive, skinBoutons.button);
		//Bouton Graines
		if (Joueurs.GetNombreGraines() > 0)
			GUI.Button(new Rect(355,0,172,71), new GUIContent(this.textureBoutonGraineActuel, "Graines"), skinBoutons.button);
		else
			GUI.Button(new Rect(355,0,172,71), this.textureBoutonGraineGrise, skinBoutons.button);
		//Bouton Option
		GUI.Button(new Rect(527,0,172,71), new GUIContent(this.textureBoutonOptionActuel, "Options"), skinBoutons.button);
		GUI.EndGroup();
		//Legend
		GUI.DrawTexture(new Rect(0,647,1280,73), this.legendeEvo);
		//Reinit matrix
		GUI.matrix = matriceInitiale;
		//Envoi des messages pour les tooltips
		if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
		{
			if (lastTooltip != string.Empty) 
				SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
			if (GUI.tooltip != string.Empty) 
				SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
			// This is remembered after the matrix reset, but GUI.tooltip was already set by the
			// controls drawn under the scaled matrix.
			lastTooltip = GUI.tooltip;
		}
		//Affichage icone sous souris
		Vector2 v;
		if (this.iconeSousSouris != null)
		{
			v = this.RecupererPosition();
			// Drawn after the matrix is reset, in raw screen pixels, and centred on the cursor as
			// an 80x80 square.
			GUI.DrawTexture(new Rect(v.x - 40, v.y - 40, 80,80), this.iconeSousSouris);
		}
		this.compteur += 1;
	}

	/// <summary>
	/// Recuperers the position of the mouse.
	/// The coordonates begins either at top left.
	/// </summary>
	/// <returns>The position.</returns>
	private Vector2 RecupererPosition ()
	{
		// Input.mousePosition starts at the bottom left and GUI starts at the top left, so y is
		// flipped. Example: on a 720 px high screen, mouse y 700 becomes 20.
		return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}

	/// <summary>
	/// Call when the player upgrade an evolution.
	/// Update all infos.
	/// </summary>
	private void MajInfamie ()
	{
		//Update in globalVariables
		Joueurs.EgaliserInfamies ();
		//update to display
		this.SetValeursAffichageInfamie();
	}

	/// <summary>
	/// Update display infamies.
	/// </summary>
	private void SetValeursAffichageInfamie ()
	{
		this.infamieAAfficher = Joueurs.GetInfamieActuelle();
		this.infamieParTourAAfficher = Joueurs.GetInfamieParTour();
		this.infamieMaxAAfficher = Joueurs.GetInfamieMaxActuelle();
	}

	/// <summary>
	/// Recuperers the time of the end of the current evolution in string.
	/// </summary>
	/// <returns>The time fin evos.</returns>
	private string RecupererTempsFinEvos()
	{
		// Zero or a negative value shows an empty label instead of a number.
		int tempsValide = Evolution.TempsFinEvos();
		if (tempsValide <= 0)
			return string.Empty;
		return tempsValide.ToString ();
	}
	
	
	
	
	#region 
	public virtual void CarteOnMouseOver ()
	{
		this.textureBoutonCarteActuel = this.textureBoutonCarteSurvole;
	}
	public virtual void CarteOnMouseOut ()
	{
		this.textureBoutonCarteActuel = this.textureBoutonCarte;
	}
	public virtual void GrainesOnMouseOver ()
	{
		this.textureBoutonGraineActuel = this.textureBoutonGraineSurvole;
	}
	public virtual void GrainesOnMouseOut ()
	{
		this.textureBoutonGraineActuel = this.textureBoutonGraine;
	}
	public virtual void OptionsOnMouseOver ()
	{
		this.textureBoutonOptionActuel = this.textureBoutonOptionSurvole;
	}
	public virtual void OptionsOnMouseOut ()
	{
		this.textureBoutonOptionActuel = this.textureBoutonOption;
	}
	public virtual void Bouton200OnMouseOver ()
	{
		this.textureBouton200Actuel = this.textureBouton200Survole;
	}
	public virtual void Bouton200OnMouseOut ()
	{
		this.textureBouton200Actuel = this.textureBouton200;
	}
	public virtual void Bouton400OnMouseOver ()
	{
		this.textureBouton400Actuel = this.textureBouton400Survole;
	}
	public virtual void Bouton400OnMouseOut ()
	{
		this.textureBouton400Actuel = this.textureBouton400;
	}
	public virtual void Bouton800OnMouseOver ()
	{
		this.textureBouton800Actuel = this.textureBouton800Survole;
	}
	public virtual void Bouton800OnMouseOut ()
	{
		this.textureBouton800Actuel = this.textureBouton800;
	}
	public virtual void Bouton1200OnMouseOver ()
	{
		this.textureBouton1200Actuel = this.textureBouton1200Survole;
	}
	public virtual void Bouton1200OnMouseOut ()
	{
		this.textureBouton1200Actuel = this.textureBouton1200;
	}
	public virtual void Bouton1600OnMouseOver ()
	{
		this.textureBouton1600Actuel = this.textureBouton1600Survole;
	}
	public virtual void Bouton1600OnMouseOut ()
	{
		this.textureBouton1600Actuel = this.textureBouton1600;
	}
	public virtual void BoutonAnnulerOnMouseOver ()
	{
		this.textureBoutonAnnulerActuel = this.textureBoutonAnnulerSurvole;
	}
	public virtual void BoutonAnnulerOnMouseOut ()
	{
		this.textureBoutonAnnulerActuel = this.textureBoutonAnnuler;
	}
	#endregion
	
	/// <summary>
	/// Update this instance.
	/// Called once a frame.
	/// </summary>
	public virtual void Update ()
	{
		// if there is a popup with evo, hit escape to close it
		if (this.afficherPopUp && (Input.GetKey (CONSTANTES.TOUCHEECHAP)))
			this.AnnulerEvo ();
	}

	/// <summary>
	/// Hide the popup for upgrading evolution, cancel the upgrade.
	/// </summary>
	private void AnnulerEvo ()
	{
		this.afficherPopUp            =    false;
		// -1 means no evolution is selected. It is reset together with the popup flag and the tree
		// reference, so the three always agree.
		this.indiceDEvolution        =    -1;
		this.arbreEvolutionPourUpgrade =    null;
	}
}

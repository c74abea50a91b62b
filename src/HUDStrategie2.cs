/*
 * Draws the strategy-map interface with Unity's immediate-mode GUI. There are four screens: a
 * scrollable island map with an info scroll and action buttons, an evolution-tree screen, a
 * seed-placement screen, and an empty one. A top banner, drawn on every screen, cycles between
 * them. Start builds the text styles and the fixed layout tables, then the conquered and
 * accessible island lists, and starts the turn coroutine; all of this is skipped while
 * LevelSerializer is deserializing. Map buttons carry their island index as tooltip, and the right
 * scroll reads it back through GUI.tooltip. Crusade and ambush checks set flags that OnGUI reads
 * to lock the player into the attack-preparation scene, while LateUpdate scrolls the map at the
 * screen edges.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using System.Collections;

public class HUDStrategie2 : MonoBehaviour {
	
	
	#region Attributs Parcheminpositions
	
	public float positionXEVO;
	public float positionYEVO;
	
	public Texture2D iconeInfamieParcheminDroite;
	public Texture2D iconeNexusParcheminDroite;
	public Texture2D iconeDefenseParcheminDroite;
	
	#endregion
	
	/// <summary>
	/// Map scroll position saved by EcranSuivant when leaving screen 0 and put back when the cycle
	/// returns to it.
	/// </summary>
	public Vector2 dernierePosition = Vector2.zero;

    float sWidth;
    float sHeight;

	public GUISkin skinBoutons;
	public GUISkin skinBoutonsSelectionnes;
	
	/// <summary>
	/// Set when an accessible island is clicked in attack mode. Together with modeAttaque, it turns
	/// the conquered neighbours of Ile.ileAttaquee into highlighted buttons that launch attack
	/// preparation.
	/// </summary>
	bool ileAttaqueeSelectionee;
	
	/// <summary>
	/// Set by the defeat branch of MiseAJourCarte after it has already waited, so the rest of that
	/// run skips its first wait; Start resets it to false.
	/// </summary>
	bool aDejaAttendu;
	


    /// <summary>
    /// Once LancerDefaite or LancerVictoire sets one of these, OnGUI draws only the matching end
    /// image and nothing else.
    /// </summary>
    private bool perdu;
	private bool victoire;

    public Texture2D imageDefaite;
	public Texture2D imageVictoire;

    public Texture2D iconeAttaque;
	public Texture2D iconeCroisade;
	
	/// <summary>
	/// Set by VerifierCroisade and only reset in Start. While true, the attack button is greyed out
	/// and the wait button loads attack preparation for indiceIleArriveeCroisade.
	/// </summary>
	bool attaqueDeCroisade;
	int indiceIleArriveeCroisade;
	
	/// <summary>
	/// Same role as attaqueDeCroisade for ambushes; it also makes MiseAJourCarte skip the crusade
	/// turn.
	/// </summary>
	bool embuscade;
	int indiceIleAttaqueeEmbuscade;
	
	/// <summary>
	/// Copied from GUI.tooltip only while screen 2 is shown, so it holds a seed-slot label there.
	/// </summary>
	string tooltipActuel;
	
	#region Attributs dragAndDrop
	/// <summary>
	/// Texture drawn under the cursor while a seed is carried; null means the hand is empty, and
	/// PrendrePoserGraine decides pick-up or drop from it.
	/// </summary>
	Texture2D iconeSousSouris = null;
	public Texture2D iconeGraine;
	bool dragAndDropActive;
	Vector2 position; // Position of the icon
	#endregion

    #region Attributs Scrolling

    /// <summary>
    /// Pixels added to the scroll position per LateUpdate frame while the mouse sits in an edge
    /// zone.
    /// </summary>
    float vitesseScrolling;
    /// <summary>
    /// Initial scroll offsets filled in Start: positionScrollHaute is used as the x offset and
    /// positionScrollDroite as the y offset.
    /// </summary>
    float positionScrollHaute;
    float positionScrollDroite;
    /// <summary>
    /// Width in real screen pixels of the edge zone that triggers scrolling in LateUpdate.
    /// </summary>
    float bordure;
    Rect rectangleActuel;
    /// <summary>
    /// Tooltip given to each map button: the island index as text when the island is in view, empty
    /// otherwise, so hidden islands never feed the right scroll.
    /// </summary>
    string tooltipActuelAAfficher;

    #endregion
	
	#region Attributs Evo

    public Texture2D imageFondEvolutions;
    public Texture2D imageFondArbres;
    public Texture2D imageTitresArbres;
    public Texture2D imageTempsEvosBas;

    /// <summary>
    /// Tree chosen when the popup opened; with indiceDEvolution it names the evolution that the
    /// research button launches, and it is null while no popup is shown.
    /// </summary>
    Evolution[] arbreEvolutionPourUpgrade = null;
	bool afficherPopUp = false;
	int indiceDEvolution;
	
	public Texture2D popUp;
	/// <summary>
	/// Start replaces these with seven-entry arrays, and OnGUI indexes them up to
	/// Evolution.niveauParEvolution, so that count must not exceed seven.
	/// </summary>
	Rect[] rectMort = new Rect[Evolution.niveauParEvolution];
	Rect[] rectFamine = new Rect[Evolution.niveauParEvolution];
	Rect[] rectGuerre = new Rect[Evolution.niveauParEvolution];
	Rect[] rectPeste = new Rect[Evolution.niveauParEvolution];
	/// <summary>
	/// Both hold the four trees and their rectangle sets in the same order (Mort, Guerre, Peste,
	/// Famine), so index i pairs a tree with its layout; OnGUI casts the entries back with as.
	/// </summary>
	Array ensembleEvos = new Array[4];
	Array ensembleRects = new Array[4];

	#endregion
	
	#region Attributs Infamie
	
	/// <summary>
	/// Cached banner values: Start fills them from the strategy-screen getters, and
	/// SetValeursAffichageInfamie refreshes them after turns and research.
	/// </summary>
	int infamieAAfficher;
	int infamieParTourAAfficher;
	int infamieMaxAAfficher;
	
	GUIStyle texteStyleHaut;
	/// <summary>
	/// Entered through the Corrompre button; accessible islands then become faded clickable targets
	/// marked with the attack icon.
	/// </summary>
	bool modeAttaque;
	
	/// <summary>
	/// Height of the top banner in map pixels; DansChampDeVision treats islands whose top edge lies
	/// under it as out of view.
	/// </summary>
	int hauteurPartieHaut;
	
	public Texture2D textureBoutonEspionner;
	public Texture2D textureBoutonTourSuivant;
	public Texture2D textureBoutonAttaque;
	public Texture2D textureBoutonAttaqueGrise;
	
	
	
	#endregion
	
	#region Attributs ParcheminDroite

    public Texture2D bandeauInfamie;
	public Texture2D bandeauEnnemyForce;
	public Texture2D bandeauEnnemies;
	public Texture2D bandeauChieftain;
	
	GUIStyle texteStyleDroite;
	GUIStyle texteBoss;
	public Font fontDroite;

    public Texture2D[] affichageInfamie;
    public Texture2D[] affichageForceEnnemie;
    public Texture2D iconeTemps;
    public Texture2D iconeInfamie;

    /// <summary>
    /// Eight slots per side; a slot holding iconeGraine shows a seed, and null means empty. The
    /// left side mirrors the seeds placed in Joueurs, the right side the free seeds, and the
    /// Joueurs.nombreGrainesMax loops must stay within these eight entries.
    /// </summary>
    Texture2D[] imageEmplacementGraineGauche = new Texture2D[8];
    Texture2D[] imageEmplacementGraineDroite = new Texture2D[8];
	
	#endregion
	
	#region Position_Taille_Ile
	
	public Texture2D imageIleTest;
	
	// dans l'ordre du tableau mesIles
	
	public int[] positionLargeurActuelle = new int[CONSTANTES.NOMBREILES];
	/// <summary>
	/// Together with positionLargeurActuelle, these give each island's map rectangle in mesIles
	/// index order: the Largeur entry is x, the Hauteur entry is y, and the taille entries come
	/// from the texture size. Start replaces the position arrays with 35-entry literals, so
	/// NOMBREILES must not exceed 35.
	/// </summary>
	public int[] positionHauteurActuelle = new int[CONSTANTES.NOMBREILES];
	public int[] tailleLargeurActuelle = new int[CONSTANTES.NOMBREILES];
	public int[] tailleHauteurActuelle = new int[CONSTANTES.NOMBREILES];
	
	/// <summary>
	/// Normal button image per island; Start also reads its width and height as the island's button
	/// size.
	/// </summary>
	public Texture2D[] textureIle  = new Texture2D[CONSTANTES.NOMBREILES];
	
	/// <summary>
	/// Highlighted image used for conquered neighbours of the chosen target while picking the
	/// island to attack from.
	/// </summary>
	public Texture2D[] textureIleChemins  = new Texture2D[CONSTANTES.NOMBREILES];
	#endregion
	
	
	/// <summary>
	/// Rebuilt by TrouverIlesConquises and TrouverIlesAccessibles; OnGUI loops over these typed
	/// copies.
	/// </summary>
	private Ile[] ilesConquises;
	private Ile[] ilesAccessibles;
	

    /// <summary>
    /// Scratch lists the two Trouver methods fill before converting them with ArrayToIles.
    /// </summary>
    Array ilesConquisesArray = new Array();
    Array ilesAccessiblesArray = new Array();

    public Texture2D textureFond;
    public Texture2D textureCentrale;

    /// <summary>
    /// Shared by BeginScrollView in OnGUI, edge scrolling in LateUpdate and the visibility test in
    /// DansChampDeVision.
    /// </summary>
    Vector2 scrollPosition = Vector2.zero;
	
    #region Textures_Centrales

    public Texture2D HG;
	public Texture2D H1;
	public Texture2D H2;
	public Texture2D H3;
	public Texture2D H4;
	public Texture2D HD;
	public Texture2D G1;
	public Texture2D G2;
	public Texture2D G3;
	public Texture2D BG;
	public Texture2D B1;
	public Texture2D B2;
	public Texture2D B3;
	public Texture2D B4;
	public Texture2D BD;
	public Texture2D D1;
	public Texture2D D2;
	public Texture2D D3;
	#endregion
	
    public GUISkin guiSkin;

    public Texture2D bateaux;
	public Texture2D dragon;
	public Texture2D nuage;
	public Texture2D oiseau;
	public Texture2D poulpe;
	public Texture2D singe;
	public Texture2D verEtRose;
	

	/// <summary>
	/// Current screen, from 0 to nombreEcrans - 1: 0 is the map, 1 evolutions, 2 seeds and 3 empty.
	/// It also indexes textureHautCentre.
	/// </summary>
	int ecran;
	int nombreEcrans = CONSTANTES.NOMBRESECRANSSTRATEGIQUES;
	int tooltip;
	GUIStyle texteStylePetitsPanneaux;

	public Texture2D textureDroite;
	Texture2D textureDroiteActuelle;
	public Texture2D textureHaut;
	public Texture2D[]  textureHautCentre = new Texture2D[CONSTANTES.NOMBRESECRANSSTRATEGIQUES];
	
	/// <summary>
	/// TexteAffichageTempsEspionnage joins texteAvantJourEspionnage and texteJours around the
	/// remaining turn count.
	/// </summary>
	string texteAvantEspionnage = "Spy this Island to get\n information about";
	string textetitreEspionnage = "Spy Information:";
	string texteAvantJourEspionnage = "Spying in progress, report\n available in";
	string texteJours = "days";
	
	/// <summary>
	/// Loop variables kept as fields: the index of the island being drawn, and the island the right
	/// scroll describes.
	/// </summary>
	int indiceIle;
	int indiceIleAccessible;
	Ile ileAAfficher;
	
	Texture2D iconeBoss;
	
	#region Methodes de la classe Unity
	
	/// <summary>
	/// Records the screen size when the component wakes, before Start runs.
	/// </summary>
	public virtual void Awake () {
		
		sWidth = Screen.width;
        sHeight = Screen.height;
		
	}
	
	// Use this for initialization
	public virtual void Start () {
		hauteurPartieHaut = 100;
		vitesseScrolling = CONSTANTES.VITESSESCROLLINGSTRATEGIE;
		arbreEvolutionPourUpgrade = null;
		afficherPopUp = false;
		ecran = 0;
		tooltipActuel = string.Empty;
		// Runs outside the deserialization check, so the seed slots always mirror Joueurs on
		// entry.
		GestionAffichageGraines();
		
		attaqueDeCroisade = false;
		embuscade = false;
		
		// Ambush is checked before crusade; both replace Ile.ileAttaquee, so when both fire the
		// crusade wave is the one kept here.
		VerifierEmbuscade();
		VerifierCroisade();
		
		perdu = false;
		victoire = false;
		
		// Everything below, including styles, layouts, scroll start and the turn coroutine, is
		// skipped while LevelSerializer is restoring a saved scene.
		if(!LevelSerializer.IsDeserializing)
		{
			aDejaAttendu = false;
			ileAttaqueeSelectionee = false;
			// The four styles share the font and colour and differ only in size and alignment.
			texteStyleDroite = new GUIStyle();
            texteStyleDroite.font = fontDroite;
			texteStyleDroite.fontSize = 24;
			texteStyleDroite.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
			
			texteStylePetitsPanneaux = new GUIStyle();
			texteStylePetitsPanneaux.font = fontDroite;
			texteStylePetitsPanneaux.fontSize = 18;
			texteStylePetitsPanneaux.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
			
			texteStyleHaut = new GUIStyle();
            texteStyleHaut.font = fontDroite;
			texteStyleHaut.fontSize = 20;
			texteStyleHaut.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
			texteStyleHaut.alignment = TextAnchor.UpperCenter;
			
			texteBoss = new GUIStyle();
			texteBoss.font = fontDroite;
			texteBoss.fontSize = 16;
			texteBoss.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
			
			// Cleared first; the position arrays are replaced just below and the sizes read from
			// textures.
			for(int i = 0; i < CONSTANTES.NOMBREILES; i++)
			{
				positionLargeurActuelle[i] = 0;
				positionHauteurActuelle[i] = 0;
				tailleLargeurActuelle[i] = 0;
				tailleHauteurActuelle[i] = 0;
			}
			
			
			#region Position_rect_Evolutions
			// Coordinates are relative to the group OnGUI opens at (108,173) on screen 1; entry j
			// is the button for level j of that tree.
			rectMort = new Rect[7]{new Rect(32,   33,60,60), 
                 new Rect(127,33,60,60),
                 new Rect(81,123,60,60),
                 new Rect(81,211,60,60),
                 new Rect(32,306,60,60),
                 new Rect(127,306,60,60),
                 new Rect(81,394,60,60)}; 
			
			rectGuerre = new Rect[7]{new Rect(355,33,60,60), 
                 new Rect(309,123,60,60),
                 new Rect(400,123,60,60),
                 new Rect(309,211,60,60),
                 new Rect(400,211,60,60),
                 new Rect(355,306,60,60),
                 new Rect(355,394,60,60)};
			
			rectPeste = new Rect[7]{new Rect(633,33,60,60), 
                 new Rect(633,123,60,60),
                 new Rect(589,211,60,60),
                 new Rect(678,211,60,60),
                 new Rect(589,306,60,60),
                 new Rect(678,306,60,60),
                 new Rect(633,394,60,60)}; 
			
			rectFamine = new Rect[7]{new Rect(918,33,60,60), 
                 new Rect(871,123,60,60),
                 new Rect(967,123,60,60),
                 new Rect(918,211,60,60),
                 new Rect(871,306,60,60),
                 new Rect(967,306,60,60),
                 new Rect(918,394,60,60)}; 
			
			// Kept in the same tree order as ensembleRects so that OnGUI can pair them by index.
			ensembleEvos = new Evolution[][] {Evolution.evolutionMort, Evolution.evolutionGuerre, Evolution.evolutionPeste, Evolution.evolutionFamine};
			ensembleRects = new Rect[][] {rectMort, rectGuerre, rectPeste, rectFamine};
			
			#endregion
			
			#region Position
			// Map x coordinate of each island in the 3555x2700 map, in mesIles index order; for
			// example, island 0 sits at (107, 2205) with the height table below.
			positionLargeurActuelle = new int[35]{107,  //Diable
					                                    510,  //Cathedrale
					                                    213,  //Tomb
					                                    640, //Cimetiere
					                                    118,   //Mine
					                                    631,  //Opium
					                                    1045,  //Pestiferee
					                                    1277,  //Catacomb
					                                    632,  //Pilori
					                                    181, //Arene
					                                    674, //Fosses
					                                    212,  //Marais
					                                    152,  //Riviere
					                                    1198,  //Ruines
					                                    1689,  //Forteresse
					                                    1601,  //Mont0
					                                    2084,  //Mont3
					                                    2500,  //Mont4
					                                    2693,  //Mont1
					                                    2809,  //Mont5
					                                    1465,  //Citadelle
											            1954,  //Ossuaire
					                                    2290,  //Ossuaire
					                                    2193,  //Bucher
					                                    821,  //Ford
					                                    1186,  //Sanctuaire
					                                    1475+100,  //Babel
					                                    1728,  //Chapelle
                                                        1948,  //Gouffre
                                                        2309,  //Sepulture
                                                        2728,  //Caveau
                                                        1494,  //Pyre
                                                        1047,  //Abitao
                                                        1831,  //Puit
                                                        1129   //Obelisque
					                                    };
			
			
			positionHauteurActuelle = new int[35]{2205, //Diable
					                                    2204, //Cathedrale
					                                    1924, //Tomb
					                                    1892,//Cimetiere
					                                    1564,  //Mine
					                                    1675, //Opium
					                                    1891, //Pestiferee
					                                    2187, //Catacomb
					                                    1292, //Pilori
					                                    1212, //Arene
					                                    952, //Fosses
					                                    730, //Marais
					                                    218, //Riviere
					                                    916, //Ruines
					                                    997, //Forteresse
					                                    2182, //Mont0
					                                    2136, //Mont3
					                                    1968, //Mont4
					                                    1621, //Mont1
					                                    1122, //Mont5
					                                    1797, //Citadelle
										                1678, //Ossuaire
					                                    1313, //Ossuaire
					                                    918,//Bucher
					                                    673,//Ford
					                                    437,//Sanctuaire
					                                    234,//Babel
					                                    606,//Chapelle
                                                        218,//Gouffre
                                                        606,//Sepulture
                                                        52,//Caveau
                                                        1509,//Pyre
                                                        1606,//Abitao
                                                        1323,//Puit
                                                        1297//Obelisque
					                                    };
			
			
			// Button size equals texture size, so every textureIle entry must be assigned or this
			// throws.
			for(int i=0; i<CONSTANTES.NOMBREILES; i++)
			{
				tailleLargeurActuelle[i] = textureIle[i].width;
				tailleHauteurActuelle[i] = textureIle[i].height;
			}
			
			// The first map position is taken from the stored attacked island, or from the
			// threatened island while a crusade or ambush is pending. X comes from its
			// left edge, and Y from its top minus its own height, so the view opens just above it.
			int indiceIleVue = attaqueDeCroisade ? indiceIleArriveeCroisade : (embuscade ? indiceIleAttaqueeEmbuscade : Ile.GetIndiceIle(Ile.ileAttaquee));
			positionScrollHaute = positionLargeurActuelle[indiceIleVue];
			positionScrollDroite = (positionHauteurActuelle[indiceIleVue]-tailleHauteurActuelle[indiceIleVue]);
			#endregion
			
			#region Valeurs_Scrolling

            bordure = CONSTANTES.BORDUREECRANSTRATEGIE;

            #endregion

            // Initial values come from the strategy-screen getters; later refreshes go through
            // SetValeursAffichageInfamie.
            infamieAAfficher = Joueurs.GetInfamieActuelleEcranStrategie();
			infamieMaxAAfficher = Joueurs.GetInfamieMaxEcranStrategie();
			infamieParTourAAfficher = Joueurs.GetInfamieParTourEcranStrategie();
			textureDroiteActuelle = null;
			modeAttaque = false;
			// The order matters: TrouverIlesAccessibles walks ilesConquises, so the conquered list
			// must be built first.
			TrouverIlesConquises();
			TrouverIlesAccessibles();
			
			// A turn is advanced each time the scene opens, except right after a save is loaded;
			// the flag is then cleared so the next entry advances normally.
			if(!Joueurs.vientDEtreCharge)
				StartCoroutine(MiseAJourCarte());
			
			Joueurs.vientDEtreCharge = false;
			
            scrollPosition = new Vector2(positionScrollHaute, positionScrollDroite);
        }      
	}
	
	/// <summary>
	/// Scans mesIles in index order, so the conquered list follows island index order.
	/// </summary>
	void TrouverIlesConquises()
	{
		ilesConquisesArray.clear();
		for (int i = 0; i<CONSTANTES.NOMBREILES; i++)
			if(Ile.mesIles[i].EstConquise())
			ilesConquisesArray.Add(Ile.mesIles[i]);
		ilesConquises = ArrayToIles(ilesConquisesArray);
	}
	
	/// <summary>
	/// Gathers every non-conquered neighbour of each conquered island, ignoring the central
	/// island's neighbours, and removes duplicates by name. For example, if conquered A borders B
	/// and C and conquered D borders C and E, the result is B, C, E.
	/// </summary>
	void TrouverIlesAccessibles()
	{
		ilesAccessiblesArray.clear();
		for(int i = 0; i<(ilesConquises.Length); i++)
		{
			Ile ile = ilesConquises[i];
			if(!Ile.EstIleCentrale(ile))
			{
				for(int j=0; j<(ile.GetIlesAccessibles().Length); j++)
				{
					if(!Ile.mesIles[ile.GetIlesAccessibles()[j]].EstConquise())
					{
						bool dejaPresente = false;
						// Linear duplicate check against what is already gathered; the comparison
						// is by GetNom, not by reference.
						for(int k=0; k<ilesAccessiblesArray.length; k++)
						{
							if(((Ile)ilesAccessiblesArray[k]).GetNom() == Ile.mesIles[ile.GetIlesAccessibles()[j]].GetNom())
								dejaPresente = true;
						}
						if(!dejaPresente)
							ilesAccessiblesArray.Add(Ile.mesIles[ile.GetIlesAccessibles()[j]]);
					}
				}
			}
			}
		ilesAccessibles = ArrayToIles(ilesAccessiblesArray);
	}
	
	/// <summary>
	/// Copies the list into a typed array with as, so an element that is not an Ile becomes null; a
	/// null list returns null.
	/// </summary>
	public virtual Ile[] ArrayToIles(Array tableau)
	{
		if(tableau != null)
		{
			Ile[] retour = new Ile[tableau.length];
			for(int i=0; i< tableau.length; i++)
			{
				retour[i] = tableau[i] as Ile;
			}
			return retour;
		}
		return null;
	}
	
	public virtual void OnGUI () {
		GUI.depth = 1;
		// Drawn before the scale matrix, so it is centred in real pixels; on a 1280-wide screen
		// the 558-wide image starts at x = 361.
		if(perdu)
			GUI.DrawTexture(new Rect((Screen.width - 558) / 2, (Screen.height - 720) / 2, 558, 720), imageDefaite);
		else if(victoire)
			GUI.DrawTexture(new Rect((Screen.width - 558) / 2, (Screen.height - 720) / 2, 558, 720), imageVictoire);
		else
		{
			
			#region Calcul
			Matrix4x4 oldMat = GUI.matrix;
			// All coordinates below are in a virtual 1280x720 space stretched to the window; on
			// 1920x1080 the scale is 1.5, so x 967 lands at 1450.5.
			GUI.matrix= Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280.0f, Screen.height/720.0f, 1));
			
			GUI.skin = guiSkin;
            #endregion calcul
			
			#region ecranCentral
			if(ecran==0)
			{
				#region scrollView
				
				GUI.BeginGroup(new Rect(0,0,1280,720));
				GUI.depth = 1;
                // A 1280x720 viewport over 3555x2700 of content; the returned value includes
                // scrollbar drags as well as LateUpdate's edge scrolling.
                scrollPosition = GUI.BeginScrollView(new Rect(0, 0, 1280, 720), scrollPosition, new Rect(0, 0, 3555, 2700));

                GUI.DrawTexture(new Rect(0,0,3555,2700), textureCentrale);
		
		        // Border tiles over the background: top row at y 0, bottom row at y 2103, side
		        // columns at x 0 and 2959. The 597-pixel tiles, plus the narrower 571 and shorter
		        // 313 pieces, add up to the 3555x2700 map (2959 + 597 ≈ 3555, 2103 + 597 = 2700).
		        GUI.DrawTexture(new Rect(0,0,597,597), HG);
				GUI.DrawTexture(new Rect(0+597*1,0,597,597), H1);
				GUI.DrawTexture(new Rect(0+597*2,0,571,597), H2);
				GUI.DrawTexture(new Rect(1765,0,597,597), H3);
				GUI.DrawTexture(new Rect(2362,0,597,597), H4);
				GUI.DrawTexture(new Rect(2959,0,597,597), HD);
				
				GUI.DrawTexture(new Rect(0,0+597*1,597,597), G1);
				GUI.DrawTexture(new Rect(0,0+597*2,597,313), G2);
				GUI.DrawTexture(new Rect(0,1507,597,597), G3);
				
				GUI.DrawTexture(new Rect(0,2103,597,597), BG);
				GUI.DrawTexture(new Rect(0+597*1,2103,597,597), B1);
				GUI.DrawTexture(new Rect(0+597*2,2103,571,597), B2);
				GUI.DrawTexture(new Rect(1765,2103,597,597), B3);
				GUI.DrawTexture(new Rect(2362,2103,597,597), B4);
				GUI.DrawTexture(new Rect(2959,2103,597,597), BD);
				
				GUI.DrawTexture(new Rect(2959,0+597*1,597,597), D1);
				GUI.DrawTexture(new Rect(2959,0+597*2,597,313), D2);// <- la route depasse dans le vide
				GUI.DrawTexture(new Rect(2959,1507,597,597), D3);

                GUI.DrawTexture(new Rect(2641, 741, 817, 419), bateaux);
                GUI.DrawTexture(new Rect(2116, 1540, 151, 134), dragon);
				GUI.DrawTexture(new Rect(170, 1631, 267, 128), nuage);
				GUI.DrawTexture(new Rect(864, 2203, 447,296), oiseau);
				GUI.DrawTexture(new Rect(582, 122, 695, 536), poulpe);
				GUI.DrawTexture(new Rect(1759, 124, 583, 367), singe);
				GUI.DrawTexture(new Rect(2531, 1725, 1024, 975), verEtRose);
			
				// Resets alpha to fully opaque before the island buttons, whose branches below
				// change it.
				int maxAlpha = 1;
				Color couleurInitiale = GUI.color;
				couleurInitiale.a = maxAlpha;
				GUI.color  = couleurInitiale;
				
				for(int i = 0; i<(ilesConquises.Length); i++)
				{
					indiceIle = Ile.GetIndiceIle(ilesConquises[i]);
                    rectangleActuel = new Rect(positionLargeurActuelle[indiceIle], positionHauteurActuelle[indiceIle], tailleLargeurActuelle[indiceIle], tailleHauteurActuelle[indiceIle]);
                    // The central island gets no button or icon.
                    if (Ile.EstIleCentrale(indiceIle))
					{
					}
					else
					{
                        if (DansChampDeVision(rectangleActuel))
                            tooltipActuelAAfficher = indiceIle.ToString();
                        else
                            tooltipActuelAAfficher = string.Empty;
                        // Once a target is chosen in attack mode, its conquered neighbours become
                        // highlighted buttons. Clicking a visible one copies it into
                        // Ile.ileActuelle and loads attack preparation; one under the banner is
                        // drawn but its click is ignored.
                        if (modeAttaque && ileAttaqueeSelectionee && ilesConquises[i].EstVoisinDe(Ile.ileAttaquee))
						{
							if(DansChampDeVision(rectangleActuel))
							{
                                if (GUI.Button(rectangleActuel, new GUIContent(textureIleChemins[indiceIle], tooltipActuelAAfficher), skinBoutonsSelectionnes.button))
								{
									Ile.ileActuelle  = new Ile(Ile.mesIles[indiceIle]);
									Application.LoadLevel("PreparationDAttaque");
								}
							}
							else
                                GUI.Button(rectangleActuel, new GUIContent(textureIleChemins[indiceIle], tooltipActuelAAfficher), skinBoutonsSelectionnes.button);
						}
						else if(indiceIle >=0)
						{
							if(DansChampDeVision(rectangleActuel))
							{
                                // Drawn as a button rather than a texture so that hovering sets
                                // GUI.tooltip for the right scroll; the click itself has no
                                // effect.
                                if (GUI.Button(rectangleActuel, new GUIContent(textureIle[indiceIle], tooltipActuelAAfficher), skinBoutons.button))
								{
								}
							}
							else
							{
                                GUI.Button(rectangleActuel, new GUIContent(textureIle[indiceIle], tooltipActuelAAfficher), skinBoutons.button);
							}
						}
						// Crusade marker: half transparent normally, opaque while a crusade or
						// ambush is pending. It is centred horizontally and sits 25 px above
						// centre; an island at (100,100) sized 200x150 gets the icon at (150,100).
						if(ilesConquises[i].EstCroisadee())
						{
							if(!attaqueDeCroisade && !embuscade)
							{
								float alphaAffichage = 0.5f;
								Color couleurAffichage = GUI.color;
								couleurAffichage.a = alphaAffichage;
								GUI.color = couleurAffichage;
							}
							GUI.DrawTexture(new Rect(positionLargeurActuelle[indiceIle] + tailleLargeurActuelle[indiceIle]/2 - 50, positionHauteurActuelle[indiceIle] + tailleHauteurActuelle[indiceIle]/2 -75, 100, 100),iconeCroisade);
							int alphaAffichageMax = 1;
							Color couleurFullAffichage = GUI.color;
							couleurFullAffichage.a = alphaAffichageMax;
							GUI.color = couleurFullAffichage;
						}
					}
					}
				
				// Accessible islands are drawn after the conquered ones, each with its own alpha
				// set before drawing.
				for(int i = 0; i<(ilesAccessibles.Length); i++)
				{
					indiceIleAccessible = Ile.GetIndiceIle(ilesAccessibles[i]);
                    rectangleActuel = new Rect(positionLargeurActuelle[indiceIleAccessible], positionHauteurActuelle[indiceIleAccessible], tailleLargeurActuelle[indiceIleAccessible], tailleHauteurActuelle[indiceIleAccessible]);
					if(DansChampDeVision(rectangleActuel))
                        tooltipActuelAAfficher = indiceIleAccessible.ToString();
					else
                        tooltipActuelAAfficher = string.Empty;
					// In attack mode, the island is shown at alpha 0.2 and clicking it copies it
					// into Ile.ileAttaquee and marks a target as chosen; the attack icon is then
					// centred on it at alpha 0.8.
					if(modeAttaque)
					{
						if(indiceIleAccessible >=0)
						{
							float alphaAffichage = 0.2f;
							Color couleurAffichage = GUI.color;
							couleurAffichage.a = alphaAffichage;
							GUI.color = couleurAffichage;
                            if (GUI.Button(rectangleActuel, new GUIContent(textureIle[indiceIleAccessible], tooltipActuelAAfficher), skinBoutons.button))
							{
								Ile.ileAttaquee = new Ile(Ile.mesIles[indiceIleAccessible]);
								ileAttaqueeSelectionee = true;
							}
							
							alphaAffichage = 0.8f;
							couleurAffichage = GUI.color;
							couleurAffichage.a = alphaAffichage;
							GUI.color = couleurAffichage;
							GUI.DrawTexture(new Rect(positionLargeurActuelle[indiceIleAccessible] + tailleLargeurActuelle[indiceIleAccessible]/2 - 50, positionHauteurActuelle[indiceIleAccessible] + tailleHauteurActuelle[indiceIleAccessible]/2 -50, 100, 100),iconeAttaque);							
						}
					}
					else
					{
						// Outside attack mode the island is half transparent, and the button only
						// serves the hover tooltip.
						float alphaAffichage = 0.5f;
						Color couleurAffichage = GUI.color;
						couleurAffichage.a = alphaAffichage;
						GUI.color = couleurAffichage;
                        GUI.Button(rectangleActuel, new GUIContent(textureIle[indiceIleAccessible], tooltipActuelAAfficher), skinBoutons.button);
					}
				}
		
				// Alpha is restored before the scroll view closes, so the panels drawn after it
				// are opaque.
				int MaxAlpha = 1;
				Color CouleurInitiale = GUI.color;
				CouleurInitiale.a = MaxAlpha;
				GUI.color  = CouleurInitiale;
				GUI.EndScrollView();
				GUI.EndGroup();
				#endregion

                #region ParcheminDroite

                GUI.BeginGroup (new Rect(967,147,313,573));
				// GUI.tooltip holds the hovered island's index text from the map buttons, and
				// Convert.ToInt32 turns it back into a mesIles index. Every tooltip reaching here
				// must therefore be empty or numeric, and the scroll appears only while an island
				// is hovered.
				if(GUI.tooltip != "")
				{
					ileAAfficher = Ile.mesIles[System.Convert.ToInt32(GUI.tooltip)];
					GUI.DrawTexture(new Rect(0,0,313,573), textureDroite);
					// The layout depends on the island state. Spied shows name, infamy and enemy
					// force; not spied adds the description; spying in progress shows name and
					// remaining turns; conquered shows nexus life instead of force. Any other
					// state shows only the background.
					if(ileAAfficher.GetEtatDeLIle() == CONSTANTES.ESPIONNEE)
					{
						GUI.Label(new Rect(60,66,250,50),ileAAfficher.GetNom(), texteStyleDroite); // Nom de l'ile
						GUI.DrawTexture(new Rect(100,134,40,40),iconeInfamieParcheminDroite);
                        GUI.Label(new Rect(157,134,60,22), ileAAfficher.GetPuissanceInfamie().ToString(), texteStyleDroite); // Valeur d'infamie sur l'ile
						GUI.DrawTexture(new Rect(104,192,31,37),iconeDefenseParcheminDroite);
                        GUI.Label(new Rect(157,192,60,22), ileAAfficher.GetForceEnnemie().ToString(), texteStyleDroite); // Valeur de la force enn sur l'ile
					}

					else if(ileAAfficher.GetEtatDeLIle() == CONSTANTES.NONESPIONNEE)
					{
						GUI.Label(new Rect(60,66,250,50),ileAAfficher.GetNom(), texteStyleDroite); // Nom de l'ile
						GUI.DrawTexture(new Rect(100,134,40,40),iconeInfamieParcheminDroite);
                        GUI.Label(new Rect(157,134,60,22), ileAAfficher.GetPuissanceInfamie().ToString(), texteStyleDroite); // Valeur d'infamie sur l'ile
						GUI.DrawTexture(new Rect(104,192,31,37),iconeDefenseParcheminDroite);
                        GUI.Label(new Rect(157,192,60,22), ileAAfficher.GetForceEnnemie().ToString(), texteStyleDroite); // Valeur de la force enn sur l'ile
                        GUI.Label(new Rect(96,230,60,22), "Description :", texteStyleDroite);
                        GUI.Label(new Rect(96,250,213,86), ileAAfficher.GetTexteBoss(), texteStyleDroite);
					}
					
					else if(ileAAfficher.GetEtatDeLIle() == CONSTANTES.ENCOURSESPIONNAGE)
					{
						GUI.Label(new Rect(56,110,480,50),ileAAfficher.GetNom(), texteStyleDroite); // Nom de l'ile
						GUI.Label(new Rect(70,175,466,75),TexteAffichageTempsEspionnage(ileAAfficher), texteBoss);
					}
					
					else if(ileAAfficher.GetEtatDeLIle() == CONSTANTES.CONQUISE)
					{
						GUI.Label(new Rect(60,66,250,50),ileAAfficher.GetNom(), texteStyleDroite); // Nom de l'ile
						GUI.DrawTexture(new Rect(100,134,40,40),iconeInfamieParcheminDroite);
                        GUI.Label(new Rect(157,134,60,22), ileAAfficher.GetPuissanceInfamie().ToString(), texteStyleDroite); // Valeur d'infamie sur l'ile
						GUI.DrawTexture(new Rect(105,192,25,39),iconeNexusParcheminDroite);
                        GUI.Label(new Rect(157,192,60,22), ileAAfficher.GetVieNexus().ToString(), texteStyleDroite); // Valeur de la vie du nexus sur l'ile
                        GUI.Label(new Rect(96, 230, 60, 22), "Description :", texteStyleDroite);
                        GUI.Label(new Rect(96, 250, 213, 86), ileAAfficher.GetTexteBoss(), texteStyleDroite);
					}
				}
				GUI.EndGroup();
				

				#endregion
				
				#region Espionner

				// The spy panel is a plain texture, so clicking it triggers nothing.
				GUI.depth = 0;
				GUI.DrawTexture(new Rect(405,128,120,103), textureBoutonEspionner, ScaleMode.ScaleToFit, true, 0);
				GUI.Label(new Rect(432,150,60,22),"Espionner", texteStylePetitsPanneaux);
				#endregion
				
				#region tourSuivantAttaqueCentrale
				// Normal turn: Corrompre enters attack mode and clears any earlier target, and
				// Attendre starts the PasserTour coroutine.
				if(!attaqueDeCroisade && !embuscade)
				{
					if(GUI.Button(new Rect(581,128,120,103), textureBoutonAttaque, skinBoutons.button))
					{
						modeAttaque = true;
						ileAttaqueeSelectionee = false;
					}
					GUI.Label(new Rect(604,148,60,22),"Corrompre", texteStylePetitsPanneaux);

					if(GUI.Button(new Rect(755,128,120,103), textureBoutonTourSuivant, skinBoutons.button))
						StartCoroutine(PasserTour());
					GUI.Label(new Rect(782,148,60,22), "Attendre", texteStylePetitsPanneaux);
				}
				else
				{
					GUI.DrawTexture(new Rect(581,128,120,103), textureBoutonAttaqueGrise, ScaleMode.ScaleToFit, true, 0);
					GUI.Label(new Rect(604,148,60,22),"Corrompre", texteStylePetitsPanneaux);

					GUI.Label(new Rect(782,150,60,22),"Attendre", texteStylePetitsPanneaux);
					if(GUI.Button(new Rect(755,128,120,103), textureBoutonTourSuivant, skinBoutons.button))
					{
						if(attaqueDeCroisade)
							Ile.ileActuelle = new Ile(Ile.mesIles[indiceIleArriveeCroisade]);
						else if(embuscade)
							Ile.ileActuelle = new Ile(Ile.mesIles[indiceIleAttaqueeEmbuscade]);
						Application.LoadLevel("PreparationDAttaque");
					}
				}
				
				
				#endregion // tourSuivantAttaqueCentrale
			}
			#endregion ecranCentral
			
			else if (ecran==1)
			{
				GUI.DrawTexture(new Rect(0,0,1280,720), imageFondEvolutions, ScaleMode.ScaleToFit, true, 0);
				GUI.DrawTexture(new Rect(66,45,1148,695), imageFondArbres, ScaleMode.ScaleToFit, true, 0);
                GUI.DrawTexture(new Rect(152, 147, 976, 58), imageTitresArbres, ScaleMode.ScaleToFit, true, 0);
                GUI.Label(new Rect(196, 163, 60, 22), "Mort", texteStyleDroite); 
				GUI.Label(new Rect(459,163,60,22), "Guerre", texteStyleDroite); 
				GUI.Label(new Rect(747,163,60,22), "Peste", texteStyleDroite); 
				GUI.Label(new Rect(1023,163,60,22), "Famine", texteStyleDroite); 

                GUI.DrawTexture(new Rect(433, 636, 413, 84), imageTempsEvosBas, ScaleMode.ScaleToFit, true, 0);
                GUI.Label(new Rect(469,661,98,48), "XX", texteStyleDroite); 
				GUI.Label(new Rect(567,649,98,48), "JOURS AVANT", texteStyleDroite); 
				GUI.Label(new Rect(567,674,98,48), "LA FIN", texteStyleDroite);

				GUI.BeginGroup(new Rect(108,173,1061,504));
				string etat = null;
				// For each tree and level: unlocked, unavailable and in-progress evolutions are
				// drawn but inert. Any other state is clickable unless the popup is already open,
				// and a click opens the popup for that tree and level.
				for(int i=0; i<4; i++)
				{
					for(int j=0; j<Evolution.niveauParEvolution; j++)
					{
						Rect[] rects = ensembleRects[i] as Rect[];
						Evolution[] evo = ensembleEvos[i] as Evolution[];
						etat =  evo[j].EtatEvolution();
						if(etat == CONSTANTES.ETATEVOLUTIONDEBLOQUE)
							GUI.Button(rects[j] , new GUIContent(evo[j].GetIcone(), evo[j].GetNom()), skinBoutons.button);
						
						else if(etat == CONSTANTES.ETATEVOLUTIONNONDISPO)
							GUI.Button(rects[j] , new GUIContent(evo[j].GetIcone(), evo[j].GetNom()), skinBoutons.button);
						
						else if(etat == CONSTANTES.ETATEVOLUTIONENCOURS)
							GUI.Button(rects[j] , new GUIContent(evo[j].GetIcone(), evo[j].GetNom()), skinBoutons.button);
						
						else if(afficherPopUp)
							GUI.Button(rects[j],new GUIContent(evo[j].GetIcone(), evo[j].GetNom()), skinBoutons.button);
						
						else if(GUI.Button(rects[j],new GUIContent(evo[j].GetIcone(), evo[j].GetNom()), skinBoutons.button))
						{
							arbreEvolutionPourUpgrade = evo;
							afficherPopUp = true;
							indiceDEvolution = j;
						}
					}
				}
				if(afficherPopUp)
				{
					// The popup is centred on (500,260) inside the group. For a 400x200 popup it
					// spans from (300,160), the close button sits at (674,160), and the research
					// button at y = 260 + 100 - 18 = 342.
					GUI.DrawTexture(new Rect(500-popUp.width/2, 260-popUp.height/2, popUp.width, popUp.height), popUp);
					if(GUI.Button(new Rect(500+popUp.width/2-26, 260-popUp.height/2, 26, 21), "X"))
					{
						afficherPopUp = false;
						indiceDEvolution = -1;
						arbreEvolutionPourUpgrade = null;
					}
					if(GUI.Button(new Rect(447, 260+popUp.height/2-18, 106, 18), "rechercher"))
					{
						// Launches research on the chosen level, then equalises and refreshes the
						// banner infamy before clearing the popup state.
						arbreEvolutionPourUpgrade[indiceDEvolution].LancerEvolution();
						MajInfamie();
						afficherPopUp = false;
						indiceDEvolution = -1;
						arbreEvolutionPourUpgrade = null;
					}
				}
				GUI.EndGroup();
			}
			
		
			#region ecranConstruction
			
			else if(ecran==2) 
			{
				
				// The left group holds the eight placed-seed slots with position labels as
				// tooltips, and the right group the eight free-seed slots. Each click hands side
				// and slot index to PrendrePoserGraine.
				GUI.BeginGroup(new Rect(0,200,1000,520));
				if(GUI.Button(new Rect(450,50, 100,40), new GUIContent(imageEmplacementGraineGauche[0],"H1"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 0);
				if(GUI.Button(new Rect(450,150, 100,40), new GUIContent(imageEmplacementGraineGauche[1],"H2"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 1);
				if(GUI.Button(new Rect(450,470, 100,40), new GUIContent(imageEmplacementGraineGauche[2],"B1"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 2);
				if(GUI.Button(new Rect(450,370, 100,40), new GUIContent(imageEmplacementGraineGauche[3],"B2"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 3);
				if(GUI.Button(new Rect(0,250, 100,40), new GUIContent(imageEmplacementGraineGauche[4],"G1"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 4);
				if(GUI.Button(new Rect(200,250, 100,40), new GUIContent(imageEmplacementGraineGauche[5],"G2"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 5);
				if(GUI.Button(new Rect(900,250, 100,40), new GUIContent(imageEmplacementGraineGauche[6],"D1"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 6);
				if(GUI.Button(new Rect(700,250, 100,40), new GUIContent(imageEmplacementGraineGauche[7],"D2"), skinBoutons.button))
					PrendrePoserGraine("Gauche", 7);
				GUI.EndGroup();
				
				GUI.BeginGroup(new Rect(1000,200,280,520));
				if(GUI.Button(new Rect(90,0, 100,40), new GUIContent(imageEmplacementGraineDroite[0],"0"), skinBoutons.button))
					PrendrePoserGraine("Droite", 0);
				if(GUI.Button(new Rect(90,60, 100,40), new GUIContent(imageEmplacementGraineDroite[1],"1"), skinBoutons.button))
					PrendrePoserGraine("Droite", 1);
				if(GUI.Button(new Rect(90,120, 100,40), new GUIContent(imageEmplacementGraineDroite[2],"2"), skinBoutons.button))
					PrendrePoserGraine("Droite", 2);
				if(GUI.Button(new Rect(90,180, 100,40), new GUIContent(imageEmplacementGraineDroite[3],"3"), skinBoutons.button))
					PrendrePoserGraine("Droite", 3);
				if(GUI.Button(new Rect(90,240, 100,40), new GUIContent(imageEmplacementGraineDroite[4],"4"), skinBoutons.button))
					PrendrePoserGraine("Droite", 4);
				if(GUI.Button(new Rect(90,300, 100,40), new GUIContent(imageEmplacementGraineDroite[5],"5"), skinBoutons.button))
					PrendrePoserGraine("Droite", 5);
				if(GUI.Button(new Rect(90,360, 100,40), new GUIContent(imageEmplacementGraineDroite[6],"6"), skinBoutons.button))
					PrendrePoserGraine("Droite", 6);
				if(GUI.Button(new Rect(90,420, 100,40), new GUIContent(imageEmplacementGraineDroite[7],"7"), skinBoutons.button))
					PrendrePoserGraine("Droite", 7);
				GUI.EndGroup();
				
			}
			#endregion ecranConstruction
			
			#region Ecran Puissance
			else if(ecran==3)
			{
			}
			#endregion

            #region frise
            // The banner is drawn on every screen; textureHautCentre[ecran] needs an entry for
            // each screen, and the two side buttons step backward and forward through the screens.
            GUI.BeginGroup(new Rect(225,0,830,170));
				GUI.DrawTexture(new Rect(0,0,830,170), textureHaut, ScaleMode.ScaleToFit, true, 0);
				GUI.Label(new Rect(181,26,60,22),infamieAAfficher.ToString(), texteStyleHaut); // Affichage de (champ) l'infamie 
				GUI.Label(new Rect(181,61,60,22),infamieMaxAAfficher.ToString(), texteStyleHaut); // Affichage de (champ) l'infamie max
				GUI.Label(new Rect(240,42,60,22),"+ "+infamieParTourAAfficher.ToString(), texteStyleHaut); // Affichage de (champ) l'infamie par tour
				GUI.DrawTexture(new Rect(334,0,175,111), textureHautCentre[ecran], ScaleMode.ScaleToFit, true, 0); // cadre permettant de savoir dans quel ecran on est
				GUI.Label(new Rect(636,42,60,22),Joueurs.GetTemps().ToString(), texteStyleHaut); // Affichage du nombre de tours actuel
				if(GUI.Button(new Rect(6,8,43,100), " ", skinBoutons.button)) // Changer d'ecran
					EcranPrecedant();
				if(GUI.Button(new Rect(783,8,43,100), " ", skinBoutons.button)) // Changer d'ecran
					EcranSuivant();
			GUI.EndGroup();
	      #endregion frise
			
			// Restoring the matrix here makes the carried-seed icon below use real screen pixels,
			// which is what RecupererPosition returns.
			GUI.matrix = oldMat;
			
			if(ecran == 0)
			{

			}
			else if(ecran == 1)
			{

			}
			else if(ecran == 2)
				tooltipActuel = GUI.tooltip;
			else if(ecran == 3)
			{
			}
		}
		
		#region Gestion iconeSousSouris
		
		// Draws the carried seed 80x80 centred on the cursor, on top of every screen.
		if(iconeSousSouris!=null)
		{
			Vector2 newPosition = RecupererPosition();
			GUI.DrawTexture(new Rect(newPosition.x-40, newPosition.y-40, 80,80), iconeSousSouris);
		}
		#endregion Gestion iconeSousSouris
		
	}

    /// <summary>
    /// Input.mousePosition has its origin at the bottom-left, so a mouse near the bottom raises
    /// scroll y (the view moves down) and one near the top lowers it. This runs on every screen,
    /// which is why EcranSuivant restores the saved map position.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (Input.mousePosition.x < 0 + bordure)
            scrollPosition = new Vector2((scrollPosition.x - vitesseScrolling), scrollPosition.y);
        if (Input.mousePosition.y < 0 + bordure)
            scrollPosition = new Vector2(scrollPosition.x, (scrollPosition.y + vitesseScrolling));
        if (Input.mousePosition.x > Screen.width - bordure)
            scrollPosition = new Vector2((scrollPosition.x + vitesseScrolling), scrollPosition.y);
        if (Input.mousePosition.y > Screen.height - bordure)
            scrollPosition = new Vector2(scrollPosition.x, (scrollPosition.y - vitesseScrolling));
    }

    #endregion
	
	#region Methodes Drag And Drop

    /// <summary>
    /// Four cases: take a seed from a filled free slot, return a carried seed to an empty free
    /// slot, place a carried seed on an empty left slot (Joueurs.PoserGraine), or lift one from a
    /// filled left slot (Joueurs.EnleverGraine). Any other combination, such as a full hand on a
    /// filled slot, does nothing, and at most one seed is ever carried.
    /// </summary>
    void PrendrePoserGraine(string cote, int indice)
    {
        position = RecupererPosition();

        if (cote == "Droite" && iconeSousSouris == null && imageEmplacementGraineDroite[indice] == iconeGraine)
        {
            iconeSousSouris = iconeGraine;
            imageEmplacementGraineDroite[indice] = null;
        }
        else if (cote == "Droite" && iconeSousSouris == iconeGraine && imageEmplacementGraineDroite[indice] == null)
        {
            iconeSousSouris = null;
            imageEmplacementGraineDroite[indice] = iconeGraine;
        }
        else if (cote == "Gauche" && iconeSousSouris == iconeGraine && imageEmplacementGraineGauche[indice] == null)
        {
            iconeSousSouris = null;
            imageEmplacementGraineGauche[indice] = iconeGraine;
            Joueurs.PoserGraine(indice);
        }
        else if (cote == "Gauche" && iconeSousSouris == null && imageEmplacementGraineGauche[indice] == iconeGraine)
        {
            iconeSousSouris = iconeGraine;
            imageEmplacementGraineGauche[indice] = null;
            Joueurs.EnleverGraine(indice);
        }

    }
	
	/// <summary>
	/// Converts the mouse position to GUI coordinates with the origin at the top-left; on a
	/// 720-high screen, mouse y 100 becomes 620.
	/// </summary>
	Vector2 RecupererPosition ()
	{
		return new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}
	
	/// <summary>
	/// Compares squared distances, so a threshold of 10 means a move of more than about 3.16 pixels
	/// from the recorded position.
	/// </summary>
	void VerificationDeDeplacement ()
	{
		Vector2 newPosition = RecupererPosition();
		float distanceParcourue = (position - newPosition).SqrMagnitude();
		
		if (distanceParcourue > 10.0f)
		{
			dragAndDropActive = true;
		}
	}
	
	void ResetDragAndDrop ()
	{
		position = Vector2.zero;
		iconeSousSouris = null;
	}
	
	#endregion

	/// <summary>
	/// The left slots copy Joueurs' placement flags; the right slots fill from index 0 up to the
	/// free-seed count. With 3 free seeds and 8 slots, right slots 0 to 2 show seeds and 3 to 7 are
	/// empty.
	/// </summary>
	void GestionAffichageGraines ()
	{
		bool[] mesGraines = Joueurs.GetEmplacementGraines();
		
		for (int i=0; i<Joueurs.nombreGrainesMax; i++)
		{
			if (mesGraines[i])
				imageEmplacementGraineGauche[i] = iconeGraine;
			else
				imageEmplacementGraineGauche[i] = null;
		}
		
		int nombreGrainesLibres = Joueurs.GetNombreGrainesLibres();
		
		for (int i=0; i<Joueurs.nombreGrainesMax; i++)
		{
			if (i < nombreGrainesLibres)
				imageEmplacementGraineDroite[i] = iconeGraine;
			else
				imageEmplacementGraineDroite[i] = null;
		}
	}
	
	/// <summary>
	/// Spying time and cost both scale linearly with nexus level through their CONSTANTES
	/// multipliers.
	/// </summary>
	float CalculTempsEspionnage (int niveauNexus)
	{
		return niveauNexus * CONSTANTES.MULTIPLICATEURTEMPSESPIONNAGE;
	}
	
	float CalculCoupEspionnage (int niveauNexus)
	{
		return niveauNexus * CONSTANTES.MULTIPLICATEURCOUPESPIONNAGE;
	}
	
	string TexteAffichageTempsEspionnage (Ile ile)
	{
		return texteAvantJourEspionnage + " " + ile.GetTourAvantFinEspionnage() + " " + texteJours;
	}
	
	/// <summary>
	/// Turn run when the scene opens: player turn, then crusades unless an ambush is pending, then
	/// a pause. On a pending defeat it waits, applies defeat to the current island, writes it back
	/// into mesIles and reloads the scene. After that it rebuilds the island lists, refreshes
	/// infamy, advances islands, and finally checks for loss or victory.
	/// </summary>
	IEnumerator MiseAJourCarte()
	{
		Joueurs.PasserTour();
		if(!embuscade)
			yield return Croisade.PasserTourCroisades();
		if (Ile.defaiteActivee)
		{	
			yield return new WaitForSeconds(CONSTANTES.TEMPSETAPESECRANSTRATEGIQUE);
			Ile.ileActuelle.ActiverDefaite();
			// The defeat is applied to the copy in Ile.ileActuelle, so it has to be stored back at
			// its index in mesIles.
			Ile.mesIles[Ile.GetIndiceIle(Ile.ileActuelle)] = Ile.ileActuelle;
			aDejaAttendu = true;
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if(!aDejaAttendu)
			yield return new WaitForSeconds(CONSTANTES.TEMPSETAPESECRANSTRATEGIQUE);
		
		TrouverIlesConquises();
		TrouverIlesAccessibles();
		
		yield return new WaitForSeconds(CONSTANTES.TEMPSETAPESECRANSTRATEGIQUE);
		
		MajInfamie();
		yield return new WaitForSeconds(0.5f);
		Ile.PasserTourGeneral();
		int nombreIlesConquises = NombreIlesConquises();
		// Exact counts decide the outcome: zero conquered islands starts the defeat sequence and
		// exactly four starts the victory sequence.
		if(nombreIlesConquises == 0)
			StartCoroutine(LancerDefaite());
		
		if(nombreIlesConquises == 4)
			StartCoroutine(LancerVictoire());
	}
	
	/// <summary>
	/// Equalises the player's infamy values first, then copies them into the banner fields.
	/// </summary>
	void MajInfamie()
	{
		Joueurs.EgaliserInfamies();
		SetValeursAffichageInfamie();
	}

	void SetValeursAffichageInfamie()
	{
		infamieAAfficher = Joueurs.GetInfamieActuelle();
		infamieParTourAAfficher = Joueurs.GetInfamieParTour();
		infamieMaxAAfficher = Joueurs.GetInfamieMaxActuelle();
	}
	
	/// <summary>
	/// The wait button's turn: player action, infamy, islands, and then crusades, whose coroutine
	/// is waited on. Crusade and ambush are re-checked afterwards so that OnGUI switches to the
	/// forced attack, and evolutions advance last. Here the ambush check runs second, so its wave
	/// is the one left in Ile.ileAttaquee.
	/// </summary>
	IEnumerator PasserTour()
	{
        Joueurs.ActionPasserTour();
        MajInfamie();
		Ile.PasserTourGeneral();
		yield return Croisade.PasserTourCroisades();
		VerifierCroisade();
		VerifierEmbuscade();
		Evolution.PasserTourEvolutions();
	}
	
	IEnumerator LancerDefaite()
	{
		// The flag is set before the wait, so the end image shows during the delay and scene 0
		// loads afterwards.
		perdu = true;
		yield return new WaitForSeconds(CONSTANTES.TEMPSAVANTAFFICHAGEDEFAITEVICTOIRE);
		Application.LoadLevel(0);
	}

	IEnumerator LancerVictoire()
	{
		victoire = true;
		yield return new WaitForSeconds(CONSTANTES.TEMPSAVANTAFFICHAGEDEFAITEVICTOIRE);
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Counts over every entry in mesIles, independently of the cached conquered list.
	/// </summary>
	int NombreIlesConquises()
	{
		int retour = 0;
		for(int i=0; i<Ile.mesIles.Length; i++)
		{
			if(Ile.mesIles[i].EstConquise())
				retour++;
		}
		return retour;
	}
	
	/// <summary>
	/// EstCroisadeArrivee returns a crusade index, or a negative value when none has arrived. On
	/// arrival it records the target island and replaces Ile.ileAttaquee with a fresh island
	/// carrying the crusade's wave, boss included.
	/// </summary>
	void VerifierCroisade()
	{
		int indiceCroisade = Croisade.EstCroisadeArrivee(false);
		if(indiceCroisade>-1)
		{
			attaqueDeCroisade = true;
			indiceIleArriveeCroisade = Croisade.mesCroisades[indiceCroisade].GetIndiceIleAttaquee();
			Ile.ileAttaquee = new Ile();
			Ile.ileAttaquee.SetVague(Croisade.mesCroisades[indiceCroisade].GetNomVagueAvecBoss());
		}
	}
	
	/// <summary>
	/// Mirrors VerifierCroisade for ambushes: the wave comes from the ambushed island's own ambush
	/// wave.
	/// </summary>
	void VerifierEmbuscade()
	{
		if(Ile.EstEmbuscadeLancee())
		{
			embuscade = true;
			indiceIleAttaqueeEmbuscade = Ile.GetIndiceIleEmbuscade();
			Ile.ileAttaquee = new Ile();
			Ile.ileAttaquee.SetVague(Ile.mesIles[indiceIleAttaqueeEmbuscade].GetVagueEmbuscade());
		}
	}
	
	void ChercherIlesCroisadees()
	{
		
	}
	
	/// <summary>
	/// Steps forward with wraparound, saving the map position when leaving screen 0 and restoring
	/// it when screen 0 comes back around.
	/// </summary>
	void EcranSuivant()
	{
		if(ecran==0)
			dernierePosition = scrollPosition;
		ecran = (ecran + 1)%nombreEcrans;
		if(ecran==0)
			scrollPosition = dernierePosition;
	}
	
	/// <summary>
	/// Adding nombreEcrans keeps the modulo non-negative; with four screens, going back from 0
	/// gives (4 + 0 - 1) % 4 = 3.
	/// </summary>
	void EcranPrecedant()
	{
		ecran = (nombreEcrans+ecran-1)%nombreEcrans;
	}

    /// <summary>
    /// Checks only the island's top edge against the scroll top plus banner height. With scroll y
    /// 1000, an island at y 1050 is hidden and one at y 1100 counts as visible; horizontal position
    /// is not checked.
    /// </summary>
    bool DansChampDeVision(Rect rect)
    {
        return (rect.y >= scrollPosition.y + hauteurPartieHaut);
    }
}

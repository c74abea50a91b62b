/*
 * Runs the strategy-map screen. Start loads the localized textures and text styles, lays out the
 * islands and sorts the islands of Ile.mesIles into conquered, accessible, frontier and interior
 * sets. On a normal entry it also runs the MiseAJourCarte turn update and the ambush and crusade
 * checks. OnGUI draws in a 1280x720 design space scaled to the screen: a first pass of buttons
 * handles clicks, and a second pass redraws the same widgets and the pop-ups on top. LateUpdate
 * scrolls the map and loads the attack-preparation scene once both a departure island and a target
 * island are chosen. Turn passing, event countdowns and the queue of pop-up messages all share
 * this component's fields.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class HUDStrategieCarte : MonoBehaviour
{
    /// <summary>
    /// Of a to g, only a is read in this class: it is added to the height of the top button group
    /// and of the map button inside it.
    /// </summary>
    public int a;
    public int b;
    public int c;
    public int d;
    public int e;
    public int f;
    public int g;
    private GameObject objetTranslate;
    private LanguageManager scriptTrad;
    public Texture2D iconeInfamieParcheminDroite;
    public Texture2D iconeNexusParcheminDroite;
    public Texture2D iconeNombreToursPosees;
    public Vector2 dernierePosition;
    public GUISkin skinBoutons;
    public GUISkin skinBoutonsSelectionnes;
    /// <summary>
    /// Becomes true when the Corrompre button confirms ileArriveeAttaque as the target. LateUpdate
    /// needs this flag and ileActuelleSelectionee, with both islands set, before it starts an
    /// attack. AnnulerAttaque resets it.
    /// </summary>
    private bool ileAttaqueeSelectionee;
    /// <summary>
    /// Becomes true when the Defendre button confirms ileDepartAttaque as the departure island.
    /// While it is true, only frontier islands that are the departure stay opaque, and accessible
    /// islands are clickable only if they neighbour the departure.
    /// </summary>
    private bool ileActuelleSelectionee;
    /// <summary>
    /// Start clears it. The defeat branch of MiseAJourCarte sets it just before reloading the
    /// level, so the rest of that coroutine skips its first wait.
    /// </summary>
    private bool aDejaAttendu;
    /// <summary>
    /// The three icon arrays are indexed by the countdown of the matching crusade (slot 0, 1 or 2
    /// of Croisade.mesCroisades). A countdown outside an array's bounds draws no icon.
    /// </summary>
    public Texture2D[] iconeCroisadeGob;
    public Texture2D[] iconeCroisadeElfe;
    public Texture2D[] iconeCroisadeGobElfe;
    public Texture2D iconeEmbuscade;
    /// <summary>
    /// Set by VerifierCroisade when a crusade arrives. The skip-turn button then loads the
    /// attack-preparation scene, and only the island at indiceIleArriveeCroisade stays opaque on
    /// the map.
    /// </summary>
    private bool attaqueDeCroisade;
    /// <summary>
    /// Index into Ile.mesIles of the island the arriving crusade attacks, or -1 when no crusade has
    /// arrived.
    /// </summary>
    private int indiceIleArriveeCroisade;
    /// <summary>
    /// Set by VerifierEmbuscade. It locks the top buttons and the seed button, freezes crusade
    /// timers in MiseAJourCarte, and makes VerifierCroisade postpone any crusade.
    /// </summary>
    private bool embuscade;
    /// <summary>
    /// Index into Ile.mesIles of the island under ambush, taken from Ile.ileAttaquee before that
    /// field is replaced; -1 when there is no ambush.
    /// </summary>
    private int indiceIleAttaqueeEmbuscade;
    /// <summary>
    /// When non-null, drawn as an 80x80 texture centred on the cursor at the end of OnGUI.
    /// </summary>
    private Texture2D iconeSousSouris;
    /// <summary>
    /// Number of scroll units that LateUpdate adds to or removes from scrollPosition on each frame
    /// in which a scroll key or screen edge is active.
    /// </summary>
    private float vitesseScrolling;
    /// <summary>
    /// Starting horizontal scroll offset, taken from the current island's x position.
    /// </summary>
    private float positionScrollHaute;
    /// <summary>
    /// Starting vertical scroll offset: the current island's y position minus its texture height.
    /// </summary>
    private float positionScrollDroite;
    /// <summary>
    /// Width, in real screen pixels, of the band at each screen edge where the mouse triggers
    /// scrolling.
    /// </summary>
    private float bordure;
    private Rect rectangleActuel;
    /// <summary>
    /// The three infamy values shown at the top left. They also feed every countdown in
    /// GestionEvennementsEvos and GestionEvennementsInfamie, so they must be refreshed
    /// (SetValeursAffichageInfamie) before those run.
    /// </summary>
    public int infamieAAfficher;
    private int infamieParTourAAfficher;
    public int infamieMaxAAfficher;
    private GUIStyle texteStyleHaut;
    private Texture2D textureBoutonCarte;
    private Texture2D textureBoutonCarteGrise;
    private Texture2D textureBoutonCarteSurvole;
    private Texture2D textureBoutonCarteActive;
    private Texture2D textureBoutonCarteActuel;
    public Texture2D textureBoutonEvo;
    public Texture2D textureBoutonEvoGrise;
    public Texture2D textureBoutonEvoSurvole;
    public Texture2D textureBoutonEvoActive;
    private Texture2D textureBoutonEvoActuel;
    private Texture2D textureBoutonGraine;
    private Texture2D textureBoutonGraineGrise;
    private Texture2D textureBoutonGraineSurvole;
    private Texture2D textureBoutonGraineActive;
    private Texture2D textureBoutonGraineActuel;
    public Texture2D textureBoutonOption;
    public Texture2D textureBoutonOptionGrise;
    public Texture2D textureBoutonOptionSurvole;
    public Texture2D textureBoutonOptionActive;
    private Texture2D textureBoutonOptionActuel;
    private Texture2D textureBoutonPasserTour;
    private Texture2D textureBoutonPasserTourGrise;
    private Texture2D textureBoutonPasserTourSurvole;
    private Texture2D textureBoutonPasserTourActuel;
    private Texture2D textureBoutonPasserTourCroisade;
    private Texture2D textureBoutonPasserTourCroisadeSurvole;
    private Texture2D textureBoutonPasserTourCroisadeActuel;
    private Texture2D textureHautGauche;
    public Texture2D textureDroite;
    private Texture2D textureDroiteIleAttaquanteSelectionnee;
    private Texture2D textureDroiteIleAttaqueeSelectionnee;
    private GUIStyle texteStyleDroite;
    private GUIStyle texteStyleEvennements;
    private GUIStyle texteStyleDescriptionDroite;
    private GUIStyle texteBoss;
    public Font fontDroite;
    private Texture2D textureBoutonCorrompre;
    private Texture2D textureBoutonCorrompreGrise;
    private Texture2D textureBoutonCorrompreSurvole;
    private Texture2D textureBoutonCorrompreActuel;
    private Texture2D textureBoutonDefendre;
    private Texture2D textureBoutonDefendreGrise;
    private Texture2D textureBoutonDefendreSurvole;
    private Texture2D textureBoutonDefendreActuel;
    public Texture2D textureBoutonEspionner;
    public Texture2D textureBoutonEspionnerGrise;
    public Texture2D textureBoutonEspionnerSurvole;
    private Texture2D textureBoutonEspionnerActuel;
    public Texture2D textureBoutonFermer;
    public Texture2D textureBoutonFermerSurvole;
    private Texture2D textureBoutonFermerActuel;
    /// <summary>
    /// Indexed by GetForceEnnemie of an unconquered selected island, so that value must stay
    /// between 0 and 12.
    /// </summary>
    public Texture2D[] etoilesNiveaux = new Texture2D[13];
    /// <summary>
    /// Per-island layout indexed like Ile.mesIles. Start overwrites the two position arrays with
    /// literal tables and fills the two size arrays from the textureIle dimensions.
    /// </summary>
    private int[] positionLargeurActuelle = new int[CONSTANTES.NOMBREILES];
    private int[] positionHauteurActuelle = new int[CONSTANTES.NOMBREILES];
    private int[] tailleLargeurActuelle = new int[CONSTANTES.NOMBREILES];
    private int[] tailleHauteurActuelle = new int[CONSTANTES.NOMBREILES];
    /// <summary>
    /// Four texture sets per island index: textureIle for interior islands, textureIleChemins for
    /// frontier islands, textureIleAttaquble for accessible islands, and textureIleInvisible for
    /// islands in none of these sets.
    /// </summary>
    public Texture2D[] textureIle = new Texture2D[CONSTANTES.NOMBREILES];
    public Texture2D[] textureIleChemins = new Texture2D[CONSTANTES.NOMBREILES];
    public Texture2D[] textureIleCheminsSelectionne = new Texture2D[CONSTANTES.NOMBREILES];
    public Texture2D[] textureIleInvisible = new Texture2D[CONSTANTES.NOMBREILES];
    public Texture2D[] textureIleAttaquble = new Texture2D[CONSTANTES.NOMBREILES];
    /// <summary>
    /// Typed snapshots rebuilt from the UnityScript Array fields below through ArrayToIles.
    /// ilesAccessibles and the frontier/interior split are both derived from ilesConquises.
    /// </summary>
    private Ile[] ilesConquises;
    private Ile[] ilesAccessibles;
    private Ile[] ilesFrontieres;
    private Ile[] ilesInterieures;
    private Array ilesConquisesArray = new Array();
    private Array ilesAccessiblesArray = new Array();
    private Array ilesFrontieresArray = new Array();
    private Array ilesInterieuresArray = new Array();
    /// <summary>
    /// Island whose details fill the right-hand parchment. Map button clicks set it, and
    /// AnnulerAttaque or Escape clears it.
    /// </summary>
    private Ile ileSelectionnee;
    /// <summary>
    /// Target chosen with Corrompre. Together with ileDepartAttaque it is turned into
    /// Ile.ileAttaquee and Ile.ileActuelle when LateUpdate starts the attack.
    /// </summary>
    private Ile ileArriveeAttaque;
    private Ile ileDepartAttaque;
    public Texture2D textureLegende;
    public Texture2D textureCentrale;
    /// <summary>
    /// Scroll offset of the 3555x2700 map inside the 1280x720 view. Start, LateUpdate and
    /// BeginScrollView all write it.
    /// </summary>
    private Vector2 scrollPosition = Vector2.zero;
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
    public Texture2D bateaux;
    public Texture2D dragon;
    public Texture2D nuage;
    public Texture2D oiseau;
    public Texture2D poulpe;
    public Texture2D singe;
    public Texture2D verEtRose;
    /// <summary>
    /// Used only by TexteAffichageTempsEspionnage, which inserts the remaining turn count between
    /// these two strings.
    /// </summary>
    private string texteAvantJourEspionnage = "Spying in progress, report\n available in";
    private string texteJours = "days";
    /// <summary>
    /// Scratch index shared by the island drawing loops; each loop overwrites it for every island
    /// it visits.
    /// </summary>
    private int indiceIle;
    private int indiceIleAccessible;
    /// <summary>
    /// Alpha used for clickable islands; transparenceIleNonVoisine (0.3) is the alpha for dimmed
    /// islands.
    /// </summary>
    private float nonTransparence = 1;
    private float transparenceIleNonVoisine = 0.3f;
    /// <summary>
    /// Queue of message type strings. indiceMessageAAfficher points at the one on screen, and -1
    /// means none. The queue is emptied only after the last message is acknowledged, which is what
    /// MiseAJourCarte waits for.
    /// </summary>
    private Array messagesAAfficher = new Array();
    public bool afficherMessage;
    private int indiceMessageAAfficher = -1;
    /// <summary>
    /// Background for message types without dedicated art. GestionDesMessages loads it from
    /// Resources, or RecupererMessagesAAfficher sets it directly.
    /// </summary>
    private Texture2D textureFondMessage;
    public Texture2D messageCaptureIle;
    public Texture2D messageDefaiteIle;
    public Texture2D textureBoutonOK;
    public Texture2D textureBoutonOKSurvole;
    private Texture2D textureBoutonOKActuel;
    private float tempsProchainMessage = 0;
    public Texture2D imageMoinsDe100Infamie;
    /// <summary>
    /// Set when Corrompre or Defendre is pressed with infamy below 100. It shows the full-screen
    /// imageMoinsDe100Infamie pop-up until its OK button is pressed.
    /// </summary>
    private bool moinsDe100Infamie = false;
    public Texture2D messageGainGraine;
    public Texture2D messageCroisadeFond;
    public Texture2D messageEmbuscadeFond;
    public Texture2D messageEvoPossible;
    public Texture2D messageAttaquePrevue;
    public Texture2D messageVictoireElem;
    public Texture2D messageDefaiteElem;
    public Texture2D[] messageCroisade = new Texture2D[CONSTANTES.NOMBRECROISADES];
    /// <summary>
    /// Turns until each upcoming event, where -1 means not listed. CreationDesMessagesEvennements
    /// turns these into the rows of the event column, and the crusade values also pick the icon
    /// frames on the map.
    /// </summary>
    public int tempsEvennementAssezInfamie;
    public int tempsEvennementAssezEvo;
    public int tempsEvennementEmbuscade;
    public int tempsEvennementProchaineCroisadeGob;
    public int tempsEvennementProchaineCroisadeElfe;
    public int tempsEvennementProchaineCroisadeGobElfe;
    public int tempsEvennementProchaineEvoFinie;
    public int tempsEvennementInfamieMax;
    /// <summary>
    /// Values from the previous computation. Comparing them with the new ones detects a change that
    /// must stop automatic turn passing.
    /// </summary>
    public int oldTempsEvennementAssezInfamie;
    public int oldTempsEvennementAssezEvo;
    public int oldTempsEvennementProchaineEvoFinie;
    public int oldTempsEvennementInfamieMax;
    public Texture2D fondEvennements;
    /// <summary>
    /// Parallel rows for the event column: two text lines and a number. A null entry in
    /// listeEvennements marks an empty row, and only the first list is cleared on each rebuild.
    /// </summary>
    private string[] listeEvennements = new string[CONSTANTES.NOMBRESEVENNEMENTS];
    private string[] listeEvennements2 = new string[CONSTANTES.NOMBRESEVENNEMENTS];
    private int[] valeurEvennements = new int[CONSTANTES.NOMBRESEVENNEMENTS];
    /// <summary>
    /// While true, PasserTour keeps passing turns (at most 20 more). Most event checks set it back
    /// to false so the player sees what changed.
    /// </summary>
    public bool passerAuProchainEvennement = false;
    /// <summary>
    /// Each enable flag drives GUI.enabled for a group of controls. VerifierEmbuscade clears the
    /// top-button and seed flags during an ambush.
    /// </summary>
    public bool enableBoutonsHaut = true;
    public bool enableBoutonGraines = true;
    public bool enableBoutonPasser = true;
    public bool enableIlesAttaquees = true;
    public bool enableIlesActuelles = true;
    public bool enableBoutonAttaquer = true;
    public bool enableBoutonDefendre = true;
    public bool enableIles = true;
    private JouerSonsInterface scriptSon;
    /// <summary>
    /// Tooltip given to every island button. Hovering an island therefore changes GUI.tooltip,
    /// which fires the OnMouseOut handler of the button just left. This class has no handler of
    /// that name, and the message is sent with DontRequireReceiver.
    /// </summary>
    private string tooltipNonEffacageIleSelectionne = "tooltipNonEffacageIleSelectionne";
    /// <summary>
    /// Tooltip seen on the last repaint, compared each repaint to fire the hover handlers.
    /// </summary>
    private string lastTooltip = string.Empty;
    /// <summary>
    /// Unity runs Start as a coroutine. Everything a deserialized scene also needs (textures, sound
    /// script, flags, message queue) is set before the LevelSerializer check. Styles, layout,
    /// island sets, the turn update and the ambush/crusade checks run only on a normal load.
    /// </summary>
    public virtual IEnumerator Start()
    {
        StatiquesSaves.estResume = false;
        Joueurs.chargementDirect = false;
        #region Affectation des textures.
        // Textures are fetched by key through LanguageManager so each language gets its own button
        // art; the as cast yields null if the asset is not a Texture2D.
        textureBoutonCorrompre = LanguageManager.Instance.GetTexture("BoutonStratAttaquer") as Texture2D;
        textureBoutonCorrompreGrise = LanguageManager.Instance.GetTexture("BoutonStratAttaquerGrise") as Texture2D;
        textureBoutonCorrompreSurvole = LanguageManager.Instance.GetTexture("BoutonStratAttaquerSurvole") as Texture2D;
        textureBoutonDefendre = LanguageManager.Instance.GetTexture("BoutonStratDefendre") as Texture2D;
        textureBoutonDefendreGrise = LanguageManager.Instance.GetTexture("BoutonStratDefendreGrise") as Texture2D;
        textureBoutonDefendreSurvole = LanguageManager.Instance.GetTexture("BoutonStratDefendreSurvole") as Texture2D;
        textureBoutonPasserTourCroisade = LanguageManager.Instance.GetTexture("BoutonStratNousSommesAttaques") as Texture2D;
        textureBoutonPasserTourCroisadeSurvole = LanguageManager.Instance.GetTexture("BoutonStratNousSommesAttaquesSurvole") as Texture2D;
        #region Bouton Carte
        textureBoutonCarte = LanguageManager.Instance.GetTexture("BoutonStratCarte") as Texture2D;
        textureBoutonCarteGrise = LanguageManager.Instance.GetTexture("BoutonStratCarteGrise") as Texture2D;
        textureBoutonCarteSurvole = LanguageManager.Instance.GetTexture("BoutonStratCarteSurvole") as Texture2D;
        textureBoutonCarteActive = LanguageManager.Instance.GetTexture("BoutonStratCarteActive") as Texture2D;
        #endregion
        #region Bouton Graine
        textureBoutonGraine = LanguageManager.Instance.GetTexture("BoutonStratGraines") as Texture2D;
        textureBoutonGraineGrise = LanguageManager.Instance.GetTexture("BoutonStratGrainesGrise") as Texture2D;
        textureBoutonGraineSurvole = LanguageManager.Instance.GetTexture("BoutonStratGrainesSurvole") as Texture2D;
        textureBoutonGraineActive = LanguageManager.Instance.GetTexture("BoutonStratGrainesActive") as Texture2D;
        #endregion
        #region Bouton Passer Tour
        textureBoutonPasserTour = LanguageManager.Instance.GetTexture("BoutonStratEvenementSuivant") as Texture2D;
        textureBoutonPasserTourGrise = LanguageManager.Instance.GetTexture("BoutonStratEvenementSuivantGrise") as Texture2D;
        textureBoutonPasserTourSurvole = LanguageManager.Instance.GetTexture("BoutonStratEvenementSuivantSurvole") as Texture2D;
        #endregion
        #region Bouton Attaque
        textureHautGauche = LanguageManager.Instance.GetTexture("EncartStratHautGauche") as Texture2D;
        textureDroiteIleAttaquanteSelectionnee = LanguageManager.Instance.GetTexture("EncartStratChoisisIleDefendre") as Texture2D;
        textureDroiteIleAttaqueeSelectionnee = LanguageManager.Instance.GetTexture("EncartStratChoisisIleAttaquer") as Texture2D;
        textureLegende = LanguageManager.Instance.GetTexture("EncartStartLegende") as Texture2D;
        #endregion
        #region Pop Up/Message
        imageMoinsDe100Infamie = LanguageManager.Instance.GetTexture("PopUp100Infa") as Texture2D;
        messageGainGraine = LanguageManager.Instance.GetTexture("PopUpGraineTrouvee") as Texture2D;
        messageCroisadeFond = LanguageManager.Instance.GetTexture("PopUpVsEtesAttaques") as Texture2D;
        messageEmbuscadeFond = LanguageManager.Instance.GetTexture("PopUpEmbuscade") as Texture2D;
        messageEvoPossible = LanguageManager.Instance.GetTexture("PopUpEvoPossible") as Texture2D;
        messageAttaquePrevue = LanguageManager.Instance.GetTexture("PopUpAttaquePreparre") as Texture2D;
        messageCaptureIle = LanguageManager.Instance.GetTexture("PopUpIleDebloquee") as Texture2D;
        messageDefaiteIle = LanguageManager.Instance.GetTexture("PopUpIlePerdue") as Texture2D;
        messageVictoireElem = LanguageManager.Instance.GetTexture("PopUpVictoireElem") as Texture2D;
        messageDefaiteElem = LanguageManager.Instance.GetTexture("PopUpDefaiteElem") as Texture2D;
        #endregion
        #endregion
        #region Récuperation Scripts son
        // Every button sound in OnGUI goes through this reference, found by name and component
        // type.
        scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
        #endregion
        #region Affectations var booléennes.
        // Restores the interactive defaults on each start; VerifierEmbuscade may clear some of
        // them again a few steps later.
        moinsDe100Infamie = false;
        enableBoutonsHaut = true;
        enableBoutonGraines = true;
        enableBoutonPasser = true;
        enableIlesAttaquees = true;
        enableIlesActuelles = true;
        enableBoutonAttaquer = true;
        enableBoutonDefendre = true;
        enableIles = true;
        passerAuProchainEvennement = false;
        #endregion
        #region Affectations var labels.
        // -1 means no ambush, no crusade target and no message on screen.
        indiceIleAttaqueeEmbuscade = -1;
        indiceIleArriveeCroisade = -1;
        indiceMessageAAfficher = -1;
        #endregion
        // Moves messages left in Ile.messagesAPasser (such as the result of a battle) into the
        // queue. This must come after messageCaptureIle is assigned above, because it is used as
        // the first background.
        RecupererMessagesAAfficher();
        #region tempsMessages
        tempsProchainMessage = 0;
        #endregion
        #region Affectations var objets.
        objetTranslate = GameObject.Find(CONSTANTES.TRAD);
        #endregion
        #region Affectation valeurs de départ.
        vitesseScrolling = CONSTANTES.VITESSESCROLLINGSTRATEGIE;
        attaqueDeCroisade = false;
        embuscade = false;
        #endregion
        // When LevelSerializer is restoring the scene, the remaining setup is skipped and the
        // restored field values are kept.
        if (LevelSerializer.IsDeserializing)
        {
            yield break;
        }
        aDejaAttendu = false;
        #region Affectations var booléennes.
        ileAttaqueeSelectionee = false;
        ileActuelleSelectionee = false;
        #endregion
        #region Définition des styles de texte
        texteStyleEvennements = new GUIStyle();
        texteStyleEvennements.font = fontDroite;
        texteStyleEvennements.fontSize = 20;
        texteStyleEvennements.normal.textColor = Color.black;
        texteStyleEvennements.alignment = TextAnchor.MiddleCenter;
        texteStyleDroite = new GUIStyle();
        texteStyleDroite.font = fontDroite;
        texteStyleDroite.fontSize = 20;
        texteStyleDroite.normal.textColor = new Color(0.32f,0.27f,0.03f);
        texteStyleDescriptionDroite = new GUIStyle();
        texteStyleDescriptionDroite.font = fontDroite;
        texteStyleDescriptionDroite.fontSize = 18;
        texteStyleDescriptionDroite.normal.textColor = new Color(0.32f,0.27f,0.03f);
        texteStyleHaut = new GUIStyle();
        texteStyleHaut.font = fontDroite;
        texteStyleHaut.fontSize = 20;
        texteStyleHaut.normal.textColor = new Color(0.32f,0.27f,0.03f);
        texteStyleHaut.alignment = TextAnchor.UpperCenter;
        texteBoss = new GUIStyle();
        texteBoss.font = fontDroite;
        texteBoss.fontSize = 16;
        texteBoss.normal.textColor = new Color(0.32f,0.27f,0.03f);
        #endregion
        #region Récupération des positions pour la carte stratégique
        #region Position de chaque îles!!
        // Top-left corners of the islands in the 3555x2700 map space, in Ile.mesIles order: island
        // i is drawn at (positionLargeurActuelle[i], positionHauteurActuelle[i]), so island 0 sits
        // at (107, 2205). Each table needs NOMBREILES entries.
        positionLargeurActuelle = new int[]{107,510,213,640,118,631,1045,1277,632,181,674,212,152,1198,1689,1601,2084,2500,2693,2809,1465,1954,2290,2193,821,1186,1575,1728,1948,2309,2728,1494,1047,1831,1129};
        positionHauteurActuelle = new int[]{2205,2204,1924,1892,1564,1675,1891,2187,1292,1212,952,730,218,916,997,2182,2136,1968,1621,1122,1797,1678,1313,918,673,437,234,606,218,606,52,1509,1606,1323,1297};
        // Button sizes come from each island texture so the clickable rectangle matches the art;
        // every textureIle slot is read here.
        for (int tt = 0;tt<CONSTANTES.NOMBREILES;tt++)
        {
            tailleHauteurActuelle[tt] = textureIle[tt].height;
            tailleLargeurActuelle[tt] = textureIle[tt].width;
        }
        #endregion
        #region Chercher la position de la zone!!
        // Both branches start the view at the current island: x is its left edge and y is its top
        // minus its height. For example, y 1892 with a height of 300 gives a vertical offset of
        // 1592.
        if (Ile.GetIndiceIle(Ile.ileAttaquee) > -1)
        {
            positionScrollHaute = positionLargeurActuelle[Ile.GetIndiceIle(Ile.ileActuelle)];
            positionScrollDroite = positionHauteurActuelle[Ile.GetIndiceIle(Ile.ileActuelle)] - tailleHauteurActuelle[Ile.GetIndiceIle(Ile.ileActuelle)];
        }
        else
        {
            positionScrollHaute = positionLargeurActuelle[Ile.GetIndiceIle(Ile.ileActuelle)];
            positionScrollDroite = positionHauteurActuelle[Ile.GetIndiceIle(Ile.ileActuelle)] - tailleHauteurActuelle[Ile.GetIndiceIle(Ile.ileActuelle)];
        }
        #endregion
        bordure = CONSTANTES.BORDUREECRANSTRATEGIE;
        #region Affectation des valeurs des barres de statistiques.
        // First values come from the strategy-screen getters of Joueurs; after MajInfamie,
        // SetValeursAffichageInfamie switches to the general getters.
        infamieAAfficher = Joueurs.GetInfamieActuelleEcranStrategie();
        infamieMaxAAfficher = Joueurs.GetInfamieMaxEcranStrategie();
        infamieParTourAAfficher = Joueurs.GetInfamieParTourEcranStrategie();
        #endregion
        // The order matters: accessible islands and the frontier/interior split are both computed
        // from ilesConquises.
        TrouverIlesConquises();
        TrouverIlesAccessibles();
        TrouverIlesFrontieresEtInterieures();
        ileSelectionnee = null;
        // Joueurs.vientDEtreCharge is true right after a save is loaded, and then no turn is
        // advanced. It is cleared afterwards, so the next entry to this scene runs MiseAJourCarte.
        if ( !(Joueurs.vientDEtreCharge)) 
        {
            // MiseAJourCarte runs alongside the rest of Start, which does not wait for it.
            StartCoroutine_Auto(MiseAJourCarte());
        }
        Joueurs.vientDEtreCharge = false;
        scrollPosition = new Vector2(positionScrollHaute,positionScrollDroite);
        // VerifierEmbuscade runs at once; yielding its bool result only delays Start by one frame.
        // It comes before VerifierCroisade so that a pending ambush takes priority and postpones
        // the crusade.
        yield return VerifierEmbuscade();
        VerifierCroisade();
        #endregion
        #region Affectations vars textures dynamiques.
        // Each Actuel field holds the texture a button currently shows; the OnMouseOver/OnMouseOut
        // handlers at the end swap it between normal and hover art.
        textureBoutonCarteActuel = textureBoutonCarteGrise;
        textureBoutonEvoActuel = textureBoutonEvo;
        textureBoutonGraineActuel = textureBoutonGraine;
        textureBoutonOptionActuel = textureBoutonOption;
        textureBoutonPasserTourActuel = textureBoutonPasserTour;
        textureBoutonPasserTourCroisadeActuel = textureBoutonPasserTourCroisade;
        textureBoutonCorrompreActuel = textureBoutonCorrompre;
        textureBoutonDefendreActuel = textureBoutonDefendre;
        textureBoutonEspionnerActuel = textureBoutonEspionner;
        textureBoutonFermerActuel = textureBoutonFermer;
        textureBoutonOKActuel = textureBoutonOK;
        #endregion
        #region Création des messages qui apparaitront en fonction des événements à venir!!
        // Builds the first event list. MiseAJourCarte and ActionPasserUnTour rebuild it after each
        // turn.
        GestionEvennements();
        #endregion
    }
    /// <summary>
    /// Scans all NOMBREILES entries of Ile.mesIles and keeps the conquered ones in index order. The
    /// Array is cleared first so repeated calls rebuild rather than append.
    /// </summary>
    private void TrouverIlesConquises()
    {
        ilesConquisesArray.clear();
        #region Vérifier les différentes îles et lister les îles conquises.
        for (int i = 0; i < CONSTANTES.NOMBREILES; i++)
        {
            if (Ile.mesIles[i].EstConquise()) ilesConquisesArray.Add(Ile.mesIles[i]);
        }
        #endregion
        ilesConquises = ArrayToIles(ilesConquisesArray);
    }
    /// <summary>
    /// Collects the unconquered neighbours of every conquered island, each only once. Neighbour
    /// lists hold indices into Ile.mesIles. If two conquered islands both touch island X, X is
    /// added on the first visit and matched by name on the second.
    /// </summary>
    private void TrouverIlesAccessibles()
    {
        ilesAccessiblesArray.clear();
        #region Parcourir les îles conquises.
        for (int i = 0; i < ilesConquises.Length; i++)
        {
            Ile monIleC = ilesConquises[i];
            // A conquered island for which Ile.EstIleCentrale is true contributes no neighbours.
            if ( !Ile.EstIleCentrale(monIleC))
            {
                for (int h = 0; h < monIleC.GetIlesAccessibles().Length; h++)
                {
                    if ( !Ile.mesIles[monIleC.GetIlesAccessibles()[h]].EstConquise())
                    {
                        bool doublon = false;
                        // Duplicates are detected by comparing names with every island already
                        // collected.
                        for (int z = 0; z < ilesAccessiblesArray.length; z++)
                        {
                            if ((ilesAccessiblesArray[z] as Ile).GetNom() == Ile.mesIles[monIleC.GetIlesAccessibles()[h]].GetNom())
                            {
                                doublon = true;
                            }
                        }
                        if ( !doublon) ilesAccessiblesArray.Add(Ile.mesIles[monIleC.GetIlesAccessibles()[h]]);
                    }
                }
            }
        }
        #endregion
        ilesAccessibles = ArrayToIles(ilesAccessiblesArray);
    }
    /// <summary>
    /// A conquered island is a frontier island when EstIleFrontiere finds at least one unconquered
    /// neighbour; every other conquered island is interior.
    /// </summary>
    private void TrouverIlesFrontieresEtInterieures()
    {
        ilesFrontieresArray.clear();
        ilesInterieuresArray.clear();
        #region Parcourir les ïles conquises et les classer dans les deux tableaux.
        for (int i = 0; i < ilesConquises.Length; i++)
        {
            if ( EstIleFrontiere(ilesConquises[i]))
            {
                ilesFrontieresArray.Add(ilesConquises[i]);
            }
            else
            {
                ilesInterieuresArray.Add(ilesConquises[i]);
            }
        }
        #endregion
        ilesFrontieres = ArrayToIles(ilesFrontieresArray);
        ilesInterieures = ArrayToIles(ilesInterieuresArray);
    }
    /// <summary>
    /// Copies a UnityScript Array into a typed Ile array of the same length. Entries that are not
    /// Ile become null, and a null input returns null.
    /// </summary>
    public virtual Ile[] ArrayToIles(Array tableau)
    {
        if (tableau != null)
        {
            Ile[] iles = new Ile[tableau.length];
            for (int i = 0; i < tableau.length; i++)
            {
                iles[i] = tableau[i] as Ile;
            }
            return iles;
        }
        return null;
    }
    /// <summary>
    /// IMGUI calls this several times per frame (layout, input, repaint). Buttons whose result
    /// matters are issued first; the map, the parchment, the top buttons, the event column and the
    /// pop-ups are then drawn again so they appear in the right order. Click rectangles in the
    /// first pass must match the drawn ones.
    /// </summary>
    public virtual void OnGUI()
    {
        // vrai is true and is only used for comparisons with the boolean fields.
        bool vrai = true;
        #region affectation échelle d'affichage.
        Matrix4x4 ancienneMatrice = GUI.matrix;
        // Scales the 1280x720 design layout to the real screen. At 1920x1080 the factors are 1.5
        // and 1.5, so a button at x 444 appears at x 666.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280f, Screen.height/720f, 1.0f));
        #endregion
        #region Boutons de haut d'écran:
        #region Boutons carte, Option et Evolution.
        GUI.BeginGroup(new Rect(444,0,836,71+a));
        #region Bouton carte.
        GUI.enabled = enableBoutonsHaut;
        // The map button has no click handling because it stands for the screen already shown.
        GUI.Button(new Rect(0,0,172,71+a),textureBoutonCarteActive,skinBoutons.button);
        #endregion
        #region Boutons evos et option.
        // With the top buttons disabled, gray versions are drawn and no scene change can happen;
        // the seed button is also drawn gray here.
        if (enableBoutonsHaut)
        {
            // The tooltip string doubles as the prefix of the hover handlers: Evolutions leads to
            // EvolutionsOnMouseOver and EvolutionsOnMouseOut.
            if (GUI.Button(new Rect(173,0,172,71),new GUIContent(textureBoutonEvoActuel,"Evolutions"),skinBoutons.button))
            {
                scriptSon.JouerSonPierre();
                Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEEVOS);
            }
            if (GUI.Button(new Rect(527,0,172,71),new GUIContent(textureBoutonOptionActuel,"Options"),skinBoutons.button))
            {
                Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS);
            }
        }
        else
        {
            GUI.Button(new Rect(173,0,172,71),new GUIContent(textureBoutonEvoGrise,"Evolutions"),skinBoutons.button);
            GUI.Button(new Rect(527,0,172,71),new GUIContent(textureBoutonOptionGrise,"Options"),skinBoutons.button);
            GUI.Button(new Rect(355,0,172,71),new GUIContent(textureBoutonGraineGrise,"Graines"),skinBoutons.button);
        }
        #endregion
        GUI.enabled = true;
        #region Bouton Graine.
        GUI.enabled = enableBoutonGraines;
        // The active seed button exists only when the player has at least one seed; otherwise the
        // second pass draws the gray one.
        if (Joueurs.GetNombreGraines() > 0)
        {
            if (GUI.Button(new Rect(355,0,172,71),new GUIContent(textureBoutonGraineActuel,"Graines"),skinBoutons.button))
            {
                scriptSon.JouerSonPierre();
                Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES);
            }
        }
        #endregion
        GUI.enabled = true;
        GUI.EndGroup();
        #endregion
        #region Bouton Passer tour.
        GUI.BeginGroup(new Rect(0,0,443,168));
        GUI.enabled = enableBoutonPasser;
        // In normal play this is the skip-turn button. During a crusade or ambush the same spot
        // holds a button that goes straight to battle preparation.
        if ( !attaqueDeCroisade && !embuscade)
        {
            if (GUI.Button(new Rect(0,77,232,82), new GUIContent(textureBoutonPasserTourActuel,"PasserTour"),skinBoutons.button))
            {
                scriptSon.JouerSonPierre();
                // Turns advance only when at least one event is listed and no message pop-up is
                // open; PasserAuProchainEvennement then keeps passing turns until an event stops
                // it.
                if (listeEvennements[0] != null && !(afficherMessage)) PasserAuProchainEvennement();
            }
        }
        else
        {
            if (GUI.Button(new Rect(0,77,232,82), new GUIContent(textureBoutonPasserTourCroisadeActuel,"PasserTour"),skinBoutons.button))
            {
                scriptSon.JouerSonPierre();
                // Ile.ileActuelle and Ile.ileAttaquee were already set by VerifierCroisade or
                // VerifierEmbuscade, so the preparation scene only needs to be loaded.
                Application.LoadLevel(CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
            }
        }
        GUI.enabled = true;
        GUI.EndGroup();
        #endregion
        #endregion
        #region Boutons d'interactions avec la droite de l'écran.
        // Right-hand panel in design coordinates; all rectangles inside this group are relative to
        // (967,147).
        GUI.enabled = enableIles;
        GUI.BeginGroup(new Rect(967,147,313,573));
        if (GUI.Button(new Rect(25,0,63,63),new GUIContent(textureBoutonFermerActuel,"Annuler"), skinBoutons.button))
        {
            scriptSon.JouerSonBois();
            AnnulerAttaque();
        }
        #region Bouton Corrompre et Bouton Defendre.
        // An unconquered selected island offers Corrompre, which chooses the target. A conquered
        // frontier island offers Defendre, which chooses the departure. Interior islands offer
        // neither.
        if (ileSelectionnee != null)
        {
            #region si l'île n'est pas conquise.
            if ( !ileSelectionnee.EstConquise())
            {
                GUI.enabled = enableIlesAttaquees;
                #region si ce n'est pas l'île attaquable actuellement.
                if ( ileSelectionnee != ileArriveeAttaque)
                {
                    GUI.enabled = enableBoutonAttaquer;
                    if (GUI.Button(new Rect(103,481,178,63),new GUIContent(textureBoutonCorrompreActuel,"Corrompre"), skinBoutons.button))
                    {
                        scriptSon.JouerSonPierre();
                        // Below 100 infamy the choice is refused and the pop-up opens instead. For
                        // example, 95 infamy leaves ileArriveeAttaque unchanged and sets
                        // moinsDe100Infamie.
                        if (infamieAAfficher < 100) moinsDe100Infamie = true;
                        else
                        {
                            ileArriveeAttaque = ileSelectionnee;
                            ileAttaqueeSelectionee = true;
                        }
                    }
                    GUI.enabled = true;
                }
                #endregion
            }
            else if (EstIleFrontiere(ileSelectionnee)) // si l'ile selectionnée est conquise et fait partie des iles libérées avec une ile non amie au moins.
            {
                GUI.enabled = enableIlesActuelles;
                #region si ce n'est pas l'île de base actuellement.
                if ( ileSelectionnee != ileDepartAttaque)
                {
                    GUI.enabled = enableBoutonDefendre;
                    if (GUI.Button(new Rect(103,481,178,63),new GUIContent(textureBoutonDefendreActuel,"Defendre"), skinBoutons.button))
                    {
                        scriptSon.JouerSonPierre();
                        if (infamieAAfficher < 100) moinsDe100Infamie = true;
                        else
                        {
                            ileDepartAttaque = ileSelectionnee;
                            ileActuelleSelectionee = true;
                        }
                    }
                    GUI.enabled = true;
                }
                #endregion
            }
            #endregion
        }
        #endregion
        GUI.EndGroup();
        GUI.enabled = true;
        #endregion
        #region Bouton de validation de la popup!!
        // Click handling for the low-infamy pop-up; the second pass draws the matching OK button
        // and image at the same rectangle.
        if (moinsDe100Infamie)
        {
            if (GUI.Button(new Rect(549,574,182,81),new GUIContent(textureBoutonOKActuel,"OK")))
            {
                scriptSon.JouerSonPierre();
                moinsDe100Infamie = false;
            }
        }
        #endregion
        #region Validation des messages.
        // The eight message types with dedicated full-screen art have their OK button at y 574.
        // Any other type uses textureFondMessage with its OK at y 495, matching the positions
        // drawn in the second pass.
        if (afficherMessage && indiceMessageAAfficher >= 0)
        {
            string messageActuel = (string)messagesAAfficher[indiceMessageAAfficher];
            if (messageActuel == CONSTANTES.CONQUETE || messageActuel == CONSTANTES.DEFAITE || messageActuel == CONSTANTES.DEFAITEELEM || messageActuel == CONSTANTES.CROISADEATTAQUE || messageActuel == CONSTANTES.EMBUSCADE || messageActuel == CONSTANTES.GAINGRAINE || messageActuel == CONSTANTES.EVOPOSSIBLE || messageActuel == CONSTANTES.CROISADEVISIBLE)
            {
                if (GUI.Button(new Rect(549,574,182,81),new GUIContent(textureBoutonOKActuel,"OK")))
                {
                    scriptSon.JouerSonPierre();
                    // Shows the next queued message, or closes the pop-up and clears the queue if
                    // this was the last one.
                    GestionDesMessages();
                }
            }
            else
            {
                if (GUI.Button(new Rect(549,495,182,81),new GUIContent(textureBoutonOKActuel,"OK")))
                {
                    scriptSon.JouerSonPierre();
                    GestionDesMessages();
                }
            }
        }
        #endregion
        #region Carte.
        GUI.BeginGroup(new Rect(0,0,1280,720));
        GUI.enabled = enableIles;
        // 1280x720 viewport onto a 3555x2700 content area; every island rectangle below is in
        // content coordinates.
        scrollPosition = GUI.BeginScrollView(new Rect(0,0,1280,720), scrollPosition, new Rect(0,0,3555,2700));
        #region Fond de carte.
        // Later draws cover earlier ones: the centre texture, then the edge tiles, then the
        // decorative pictures.
        GUI.DrawTexture(new Rect(0,0,3555,2700), textureCentrale);
        GUI.DrawTexture(new Rect(0,0,597,597), HG);
        GUI.DrawTexture(new Rect(597,0,597,597), H1);
        GUI.DrawTexture(new Rect(1194,0,571,597), H2);
        GUI.DrawTexture(new Rect(1765,0,597,597), H3);
        GUI.DrawTexture(new Rect(2362,0,597,597), H4);
        GUI.DrawTexture(new Rect(2959,0,597,597), HD);
        GUI.DrawTexture(new Rect(0,597,597,597), G1);
        GUI.DrawTexture(new Rect(0,1194,597,313), G2);
        GUI.DrawTexture(new Rect(0,1507,597,597), G3);
        GUI.DrawTexture(new Rect(0,2103,597,597), BG);
        GUI.DrawTexture(new Rect(597,2103,597,597), B1);
        GUI.DrawTexture(new Rect(1194,2103,571,597), B2);
        GUI.DrawTexture(new Rect(1765,2103,597,597), B3);
        GUI.DrawTexture(new Rect(2362,2103,597,597), B4);
        GUI.DrawTexture(new Rect(2959,2103,597,597), BD);
        GUI.DrawTexture(new Rect(2959,597,597,597), D1);
        GUI.DrawTexture(new Rect(2959,1194,597,313), D2);
        GUI.DrawTexture(new Rect(2959,1507,597,597), D3);
        GUI.DrawTexture(new Rect(2641,741,817,419), bateaux);
        GUI.DrawTexture(new Rect(2116,1540,151,134), dragon);
        GUI.DrawTexture(new Rect(70,1481,267,128), nuage);
        GUI.DrawTexture(new Rect(864,2203,447,296), oiseau);
        GUI.DrawTexture(new Rect(582,122,695,536), poulpe);
        GUI.DrawTexture(new Rect(1759,124,583,367), singe);
        GUI.DrawTexture(new Rect(2531,1725,1024,975), verEtRose);
        #endregion
        #region Iles intérieures.
        // Interior islands are dimmed and ignore clicks while any attack choice is pending, or
        // during an ambush or crusade unless they are the attacked island.
        for (int i = 0; i < ilesInterieures.Length; i++)
        {
            bool cliquable = true;
            indiceIle = Ile.GetIndiceIle(ilesInterieures[i]);
            if (ileAttaqueeSelectionee == vrai || ileActuelleSelectionee == vrai)
            {
                cliquable = false;
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
            }
            else if (embuscade && indiceIle != indiceIleAttaqueeEmbuscade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (attaqueDeCroisade && indiceIle != indiceIleArriveeCroisade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, nonTransparence);
            }
            // Rectangle from the layout tables filled in Start.
            rectangleActuel = new Rect(positionLargeurActuelle[indiceIle], positionHauteurActuelle[indiceIle], tailleLargeurActuelle[indiceIle], tailleHauteurActuelle[indiceIle]);
            if (!cliquable)
            {
                // A non-clickable island is still drawn as a button so it keeps the same look and
                // tooltip; its result is ignored.
                GUI.Button(rectangleActuel, new GUIContent(textureIle[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button);
            }
            else if (GUI.Button(rectangleActuel, new GUIContent(textureIle[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button))
            {
                scriptSon.JouerSonPapier();
                ileSelectionnee = Ile.mesIles[indiceIle];
            }
        }
        #endregion
        #region Iles frontières.
        // Frontier islands can be chosen as the departure. They stay clickable while no target is
        // chosen, because EstFrontiereIleAttaquee then returns true, or when they neighbour the
        // chosen target.
        GUI.enabled = enableIlesActuelles;
        for (int i = 0; i < ilesFrontieres.Length; i++)
        {
            bool cliquable = false;
            indiceIle = Ile.GetIndiceIle(ilesFrontieres[i]);
            // Once a departure is chosen, every other frontier island is dimmed; the departure
            // itself falls through to the checks below.
            if (ileActuelleSelectionee && ilesFrontieres[i] != ileDepartAttaque)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (embuscade && indiceIle != indiceIleAttaqueeEmbuscade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (embuscade && indiceIle == indiceIleAttaqueeEmbuscade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, nonTransparence);
                cliquable = true;
            }
            else if (attaqueDeCroisade && indiceIle != indiceIleArriveeCroisade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (attaqueDeCroisade && indiceIle == indiceIleArriveeCroisade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, nonTransparence);
                cliquable = true;
            }
            else if (EstFrontiereIleAttaquee(ilesFrontieres[i]))
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, nonTransparence);
                cliquable = true;
            }
            else
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            rectangleActuel = new Rect(positionLargeurActuelle[indiceIle], positionHauteurActuelle[indiceIle], tailleLargeurActuelle[indiceIle], tailleHauteurActuelle[indiceIle]);
            if (!cliquable)
            {
                GUI.Button(rectangleActuel, new GUIContent(textureIleChemins[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button);
            }
            else if (embuscade && indiceIle == indiceIleAttaqueeEmbuscade)
            {
                GUI.Button(rectangleActuel, new GUIContent(textureIleChemins[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button);
            }
            else if (attaqueDeCroisade && indiceIle == indiceIleArriveeCroisade)
            {
                GUI.Button(rectangleActuel, new GUIContent(textureIleChemins[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button);
            }
            else if (GUI.Button(rectangleActuel, new GUIContent(textureIleChemins[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button))
            {
                scriptSon.JouerSonPapier();
                ileSelectionnee = Ile.mesIles[indiceIle];
            }
        }
        GUI.enabled = true;
        #endregion
        #region Iles accessibles.
        // Accessible islands can be chosen as the target: clickable while no departure is chosen,
        // or when they neighbour the chosen departure.
        GUI.enabled = enableIlesAttaquees;
        for (int i = 0; i < ilesAccessibles.Length; i++)
        {
            bool cliquable = false;
            indiceIle = Ile.GetIndiceIle(ilesAccessibles[i]);
            if (ileAttaqueeSelectionee && ilesAccessibles[i] != ileArriveeAttaque)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (embuscade && indiceIle != indiceIleAttaqueeEmbuscade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (attaqueDeCroisade && indiceIle != indiceIleArriveeCroisade)
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            else if (EstFrontiereIleActuelle(ilesAccessibles[i]))
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, nonTransparence);
                cliquable = true;
            }
            else
            {
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
                cliquable = false;
            }
            rectangleActuel = new Rect(positionLargeurActuelle[indiceIle], positionHauteurActuelle[indiceIle], tailleLargeurActuelle[indiceIle], tailleHauteurActuelle[indiceIle]);
            if (!cliquable)
            {
                GUI.Button(rectangleActuel, new GUIContent(textureIleAttaquble[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button);
            }
            else if (GUI.Button(rectangleActuel, new GUIContent(textureIleAttaquble[indiceIle], tooltipNonEffacageIleSelectionne), skinBoutons.button))
            {
                scriptSon.JouerSonPapier();
                ileSelectionnee = Ile.mesIles[indiceIle];
            }
        }
        GUI.enabled = true;
        #endregion
        #region Iles invisibles.
        // Islands drawn by none of the loops above (not conquered and not accessible) are painted
        // as plain textures at 0.3 alpha, skipping empty slots.
        for (int i = 0; i < CONSTANTES.NOMBREILES; i++)
        {
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, transparenceIleNonVoisine);
            if (!EstDejaAffichee(i) && textureIleInvisible[i] != null)
            {
                GUI.DrawTexture(new Rect(positionLargeurActuelle[i], positionHauteurActuelle[i], tailleLargeurActuelle[i], tailleHauteurActuelle[i]), textureIleInvisible[i]);
            }
        }
        // Restores full alpha so the icons and later drawing are not dimmed.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
        #endregion
        #region Icônes d'embuscade et de croisades.
        if (embuscade)
        {
            // A 100x100 icon centred on the island: left = x + width/2 - 50, top = y + height/2 -
            // 50.
            GUI.DrawTexture(new Rect(positionLargeurActuelle[indiceIleAttaqueeEmbuscade] + tailleLargeurActuelle[indiceIleAttaqueeEmbuscade] / 2 - 50, positionHauteurActuelle[indiceIleAttaqueeEmbuscade] + tailleHauteurActuelle[indiceIleAttaqueeEmbuscade] / 2 - 50, 100, 100), iconeEmbuscade);
        }
        // Crusade slots 0, 1 and 2 use the Gob, Elfe and GobElfe icon arrays. The frame is the
        // crusade's countdown, so a countdown of 2 draws iconeCroisadeGob[2].
        if (Croisade.mesCroisades[0].EstVisible() && Croisade.mesCroisades[0].GetCroisadeActivee())
        {
            int indiceIleCroisade = Croisade.mesCroisades[0].GetIndiceIleAttaquee();
            if (indiceIleCroisade > -1)
            {
                // A 139x100 icon placed roughly centred on the attacked island (70 left of centre,
                // 50 above).
                Rect rectangleCroisade = new Rect(positionLargeurActuelle[indiceIleCroisade] + tailleLargeurActuelle[indiceIleCroisade] / 2 - 70, positionHauteurActuelle[indiceIleCroisade] + tailleHauteurActuelle[indiceIleCroisade] / 2 - 50, 139, 100);
                if (tempsEvennementProchaineCroisadeGob < iconeCroisadeGob.Length && tempsEvennementProchaineCroisadeGob >= 0)
                {
                    GUI.DrawTexture(rectangleCroisade, iconeCroisadeGob[tempsEvennementProchaineCroisadeGob]);
                }
            }
        }
        if (Croisade.mesCroisades[1].EstVisible() && Croisade.mesCroisades[1].GetCroisadeActivee())
        {
            int indiceIleCroisade = Croisade.mesCroisades[1].GetIndiceIleAttaquee();
            if (indiceIleCroisade > -1)
            {
                Rect rectangleCroisade = new Rect(positionLargeurActuelle[indiceIleCroisade] + tailleLargeurActuelle[indiceIleCroisade] / 2 - 70, positionHauteurActuelle[indiceIleCroisade] + tailleHauteurActuelle[indiceIleCroisade] / 2 - 50, 139, 100);
                if (tempsEvennementProchaineCroisadeElfe >= 0 && tempsEvennementProchaineCroisadeElfe < iconeCroisadeElfe.Length)
                {
                    GUI.DrawTexture(rectangleCroisade, iconeCroisadeElfe[tempsEvennementProchaineCroisadeElfe]);
                }
            }
        }
        if (Croisade.mesCroisades[2].EstVisible() && Croisade.mesCroisades[2].GetCroisadeActivee())
        {
            int indiceIleCroisade = Croisade.mesCroisades[2].GetIndiceIleAttaquee();
            if (indiceIleCroisade > -1)
            {
                Rect rectangleCroisade = new Rect(positionLargeurActuelle[indiceIleCroisade] + tailleLargeurActuelle[indiceIleCroisade] / 2 - 70, positionHauteurActuelle[indiceIleCroisade] + tailleHauteurActuelle[indiceIleCroisade] / 2 - 50, 139, 100);
                if (tempsEvennementProchaineCroisadeGobElfe >= 0 && tempsEvennementProchaineCroisadeGobElfe < iconeCroisadeGobElfe.Length)
                {
                    GUI.DrawTexture(rectangleCroisade, iconeCroisadeGobElfe[tempsEvennementProchaineCroisadeGobElfe]);
                }
            }
        }
        #endregion
        GUI.EndScrollView();
        GUI.enabled = true;
        GUI.EndGroup();
        #endregion
        #region Légende et encarts de sélection.
        GUI.DrawTexture(new Rect(0,663,897,42), textureLegende);
        // The hint box shown under the parchment depends on which half of the attack has been
        // chosen; none is shown before either choice.
        if (ileAttaqueeSelectionee)
        {
            GUI.DrawTexture(new Rect(733,378,263,296), textureDroiteIleAttaquanteSelectionnee);
        }
        else if (ileActuelleSelectionee)
        {
            GUI.DrawTexture(new Rect(733,378,263,296), textureDroiteIleAttaqueeSelectionnee);
        }
        #endregion
        #region Affichage de la droite de l'écran.
        // Second pass over the right panel: the parchment is drawn, then the close and action
        // buttons are repeated on top of it. Their clicks were already handled in the first pass.
        GUI.BeginGroup(new Rect(967,147,313,573));
        if (ileSelectionnee != null)
        {
            GUI.DrawTexture(new Rect(0,0,313,573), textureDroite);
            GUI.Button(new Rect(25,0,63,63), new GUIContent(textureBoutonFermerActuel,"Annuler"), skinBoutons.button);
            // Conquered islands show nexus life and towers; others show the star texture for their
            // enemy strength.
            if (ileSelectionnee.GetEtatDeLIle() == CONSTANTES.CONQUISE)
            {
                texteStyleDroite.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect(18,66,295,50), ileSelectionnee.GetNom(), texteStyleDroite);
                texteStyleDroite.alignment = TextAnchor.MiddleLeft;
                // The shown infamy bonus is the island's infamy power times
                // MULTIPLICATEURINFAMIEMAX.
                GUI.Label(new Rect(157,134,78,22), "+ " + (ileSelectionnee.GetPuissanceInfamie() * CONSTANTES.MULTIPLICATEURINFAMIEMAX).ToString(), texteStyleDroite);
                GUI.DrawTexture(new Rect(96,192,30,27), iconeNexusParcheminDroite);
                GUI.Label(new Rect(157,192,78,22), ileSelectionnee.GetVieNexus().ToString(), texteStyleDroite);
                GUI.DrawTexture(new Rect(103,236,20,32), iconeNombreToursPosees);
                // Shows the length of GetToursEmplacementsX() over GetNombreToursMax().
                GUI.Label(new Rect(157,236,78,22), ileSelectionnee.GetToursEmplacementsX().Length.ToString() + "/" + ileSelectionnee.GetNombreToursMax(), texteStyleDroite);
                GUI.Label(new Rect(96,269,78,22), LanguageManager.Instance.GetTextValue("DescriptionCarte"), texteStyleDroite);
                // The boss text is looked up by key through LanguageManager and passed through
                // ScriptsStrings.TravailTexteAAfficher with 204 and the description style before
                // it is drawn in a 213-wide label.
                GUI.Label(new Rect(96,294,213,86), ScriptsStrings.TravailTexteAAfficher(204, LanguageManager.Instance.GetTextValue(ileSelectionnee.GetTexteBoss()), texteStyleDescriptionDroite), texteStyleDescriptionDroite);
                // The Defendre button is drawn only where the first pass would have accepted a
                // click: a frontier island that is not already the departure.
                if (EstIleFrontiere(ileSelectionnee) && ileSelectionnee != ileDepartAttaque)
                {
                    GUI.Button(new Rect(103,481,178,63), new GUIContent(textureBoutonDefendreActuel,"Defendre"), skinBoutons.button);
                }
            }
            else
            {
                texteStyleDroite.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect(18,66,295,50), ileSelectionnee.GetNom(), texteStyleDroite);
                texteStyleDroite.alignment = TextAnchor.MiddleLeft;
                GUI.Label(new Rect(157,134,78,22), "+ " + (ileSelectionnee.GetPuissanceInfamie() * CONSTANTES.MULTIPLICATEURINFAMIEMAX).ToString(), texteStyleDroite);
                GUI.DrawTexture(new Rect(95,180,199,63), etoilesNiveaux[ileSelectionnee.GetForceEnnemie()]);
                GUI.Label(new Rect(96,245,78,22), LanguageManager.Instance.GetTextValue("DescriptionCarte"), texteStyleDroite);
                GUI.Label(new Rect(96,270,213,86), ScriptsStrings.TravailTexteAAfficher(204, LanguageManager.Instance.GetTextValue(ileSelectionnee.GetTexteBoss()), texteStyleDescriptionDroite), texteStyleDescriptionDroite);
                if (ileSelectionnee != ileArriveeAttaque)
                {
                    GUI.Button(new Rect(103,481,178,63), new GUIContent(textureBoutonCorrompreActuel,"Corrompre"), skinBoutons.button);
                }
            }
        }
        GUI.EndGroup();
        #endregion
        #region Affichage du haut gauche de l'écran.
        // Top-left box: current infamy, maximum infamy, infamy per turn and the game time from
        // Joueurs.GetTemps.
        GUI.BeginGroup(new Rect(0,0,443,168));
        GUI.DrawTexture(new Rect(0,0,246,88), textureHautGauche);
        GUI.Label(new Rect(97,4,60,22), infamieAAfficher.ToString(), texteStyleHaut);
        GUI.Label(new Rect(155,4,60,22), infamieMaxAAfficher.ToString(), texteStyleHaut);
        GUI.Label(new Rect(101,30,60,22), infamieParTourAAfficher.ToString(), texteStyleHaut);
        GUI.Label(new Rect(126,58,60,22), Joueurs.GetTemps().ToString(), texteStyleHaut);
        GUI.EndGroup();
        #endregion
        #region Affichage des boutons du haut.
        GUI.BeginGroup(new Rect(444,0,836,71+a));
        GUI.Button(new Rect(0,0,172,71+a), textureBoutonCarteActive, skinBoutons.button);
        if (enableBoutonsHaut)
        {
            GUI.Button(new Rect(173,0,172,71), textureBoutonEvoActuel, skinBoutons.button);
            GUI.Button(new Rect(527,0,172,71), textureBoutonOptionActuel, skinBoutons.button);
        }
        else
        {
            GUI.Button(new Rect(173,0,172,71), textureBoutonEvoGrise, skinBoutons.button);
            GUI.Button(new Rect(527,0,172,71), textureBoutonOptionGrise, skinBoutons.button);
        }
        // Seeds are drawn gray during an ambush or when the player has none.
        if (Joueurs.GetNombreGraines() > 0 && !embuscade)
        {
            GUI.Button(new Rect(355,0,172,71), textureBoutonGraineActuel, skinBoutons.button);
        }
        else
        {
            GUI.Button(new Rect(355,0,172,71), textureBoutonGraineGrise, skinBoutons.button);
        }
        GUI.EndGroup();
        #endregion
        #region Affichage des évennements.
        // Rows are 46 units apart but 59 tall. They are drawn from the last row to the first, so
        // each upper row covers the 13-unit overlap of the row below.
        GUI.BeginGroup(new Rect(0,144,232,590));
        for (int i = listeEvennements.Length - 1; i >= 0; i--)
        {
            if (listeEvennements[i] != null)
            {
                GUI.DrawTexture(new Rect(0, i*46, 232, 59), fondEvennements);
                GUI.Label(new Rect(0, i*46 - 7, 162, 59), listeEvennements[i], texteStyleEvennements);
                GUI.Label(new Rect(0, i*46 + 11, 162, 59), listeEvennements2[i], texteStyleEvennements);
                GUI.Label(new Rect(176, i*46 + 4, 10, 59), valeurEvennements[i].ToString(), texteStyleEvennements);
            }
        }
        GUI.EndGroup();
        #endregion
        #region Affichage du bouton passer tour.
        // Second draw of the skip-turn button. The crusade variant carries the PasserTourCroisade
        // tooltip, which maps to its own pair of hover handlers.
        if (!attaqueDeCroisade && !embuscade)
        {
            GUI.Button(new Rect(0,77,232,82), new GUIContent(textureBoutonPasserTourActuel,"PasserTour"), skinBoutons.button);
        }
        else
        {
            GUI.Button(new Rect(0,77,232,82), new GUIContent(textureBoutonPasserTourCroisadeActuel,"PasserTourCroisade"), skinBoutons.button);
        }
        #endregion
        #region Pop Up moins de 100 d'infamie.
        // Full-screen pop-up drawn late so it covers the map; its OK click is handled by the
        // first-pass button at the same rectangle.
        if (moinsDe100Infamie)
        {
            GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
            GUI.DrawTexture(new Rect(0,0,1280,720), imageMoinsDe100Infamie);
        }
        #endregion
        #region Message de capture,victoire ou défaite pour une île!!!
        if (afficherMessage && indiceMessageAAfficher >= 0)
        {
            string messageActuel = (string)messagesAAfficher[indiceMessageAAfficher];
            #region Capture.
            if (messageActuel == CONSTANTES.CONQUETE)
            {
                // Conquest of indices 31 to 34 shows messageVictoireElem. Any other index shows
                // messageCaptureIle plus the island picture loaded by name from
                // Resources/ImagesIles. During an ambush the name comes from Ile.ileActuelle,
                // because VerifierEmbuscade replaced Ile.ileAttaquee with a blank Ile.
                int indiceIleConquise = Ile.GetIndiceIle(Ile.ileAttaquee);
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                switch (indiceIleConquise)
                {
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                        GUI.DrawTexture(new Rect(0,0,1280,720), messageVictoireElem, ScaleMode.ScaleToFit);
                        break;
                    default:
                        GUI.DrawTexture(new Rect(0,0,1280,720), messageCaptureIle, ScaleMode.ScaleToFit);
                        if (embuscade)
                        {
                            GUI.Button(new Rect(474,344,336,179), (Texture)Resources.Load("ImagesIles/" + Ile.ileActuelle.GetNom()), skinBoutons.button);
                        }
                        else
                        {
                            GUI.Button(new Rect(474,344,336,179), (Texture)Resources.Load("ImagesIles/" + Ile.ileAttaquee.GetNom()), skinBoutons.button);
                        }
                        break;
                }
            }
            #endregion
            #region Défaite.
            else if (messageActuel == CONSTANTES.DEFAITE)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageDefaiteIle, ScaleMode.ScaleToFit);
                // The island lost in a defeat is Ile.ileActuelle, so its picture is loaded by that
                // name.
                GUI.Button(new Rect(474,344,336,179), (Texture)Resources.Load("ImagesIles/" + Ile.ileActuelle.GetNom()), skinBoutons.button);
            }
            else if (messageActuel == CONSTANTES.DEFAITEELEM)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageDefaiteElem, ScaleMode.ScaleToFit);
            }
            #endregion
            #region Pop Up gain graine.
            else if (messageActuel == CONSTANTES.GAINGRAINE)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageGainGraine, ScaleMode.ScaleToFit);
            }
            #endregion
            #region Pop Up attaque croisade début.
            else if (messageActuel == CONSTANTES.CROISADEATTAQUE)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageCroisadeFond, ScaleMode.ScaleToFit);
                // Croisade.EstCroisadeArrivee(false) is called on every GUI pass to pick the
                // crusade picture; its result must be a valid index into messageCroisade.
                GUI.DrawTexture(new Rect(435,324,400,250), messageCroisade[Croisade.EstCroisadeArrivee(false)], ScaleMode.ScaleToFit);
            }
            #endregion
            #region Pop Up embuscade début.
            else if (messageActuel == CONSTANTES.EMBUSCADE)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageEmbuscadeFond, ScaleMode.ScaleToFit);
            }
            #endregion
            #region Pop Up évo possible.
            else if (messageActuel == CONSTANTES.EVOPOSSIBLE)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageEvoPossible, ScaleMode.ScaleToFit);
            }
            #endregion
            #region Pop Up attaque croisade préparée.
            else if (messageActuel == CONSTANTES.CROISADEVISIBLE)
            {
                GUI.Button(new Rect(549,574,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                GUI.DrawTexture(new Rect(0,0,1280,720), messageAttaquePrevue, ScaleMode.ScaleToFit);
            }
            #endregion
            else
            {
                GUI.Button(new Rect(549,495,182,81), new GUIContent(textureBoutonOKActuel,"OK"), skinBoutons.button);
                // Any other message type shows the texture loaded by GestionDesMessages from the
                // Messages folder.
                GUI.DrawTexture(new Rect(384,162,512,396), textureFondMessage, ScaleMode.ScaleToFit);
            }
        }
        #endregion
        #region Calcul des tooltips
        // The matrix is restored before the tooltip and cursor work, which use real screen
        // coordinates.
        GUI.matrix = ancienneMatrice;
        // On each repaint where the tooltip changed, the old one gets OnMouseOut and the new one
        // OnMouseOver through SendMessage. Moving from Options to Evolutions sends
        // OptionsOnMouseOut and then EvolutionsOnMouseOver, so each button's hover texture is
        // swapped back correctly.
        if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
        {
            if (lastTooltip != string.Empty)
                SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
            if (GUI.tooltip != string.Empty)
                SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
            lastTooltip = GUI.tooltip;
        }
        #endregion
        #region Etat du curseur
        // The cursor icon is drawn in unscaled screen space, centred on the mouse, using
        // RecupererPosition's flipped y.
        if (iconeSousSouris != null)
        {
            Vector2 maPosition = RecupererPosition();
            GUI.DrawTexture(new Rect(maPosition.x-40,maPosition.y-40, 80, 80), iconeSousSouris);
        }
        #endregion
    }
    /// <summary>
    /// Starts the attack once both choices are confirmed: new Ile objects are built from the two
    /// chosen islands, stored in the static Ile fields the preparation scene reads, and the scene
    /// is loaded.
    /// </summary>
    public virtual void LateUpdate()
    {
        bool vrai = true;
        #region Lancer la préparation d'attaque quand les îles sont sélectionnées!!
        if ( ileArriveeAttaque != null && ileAttaqueeSelectionee == vrai && ileDepartAttaque != null && ileActuelleSelectionee == vrai)
        {
            Ile.ileActuelle = new Ile(ileDepartAttaque);
            Ile.ileAttaquee = new Ile(ileArriveeAttaque);
            Application.LoadLevel(CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
        }
        #endregion
        #region Axes du scrolling
        // Scrolling works with the mouse at a screen edge, the arrow keys or the letter keys.
        // Input.mousePosition has its origin at the bottom left, so a mouse near the bottom
        // increases y and scrolls the map down.
        if (Input.mousePosition.x < 0+bordure || Input.GetKey(CONSTANTES.GAUCHE) || Input.GetKey(CONSTANTES.TOUCHEQ)) scrollPosition = new Vector2(scrollPosition.x-vitesseScrolling, scrollPosition.y);
        if (Input.mousePosition.x > Screen.width-bordure || Input.GetKey(CONSTANTES.DROITE) || Input.GetKey(CONSTANTES.TOUCHED)) scrollPosition =new Vector2(scrollPosition.x+vitesseScrolling, scrollPosition.y);
        if (Input.mousePosition.y < 0+bordure || Input.GetKey(CONSTANTES.BAS) || Input.GetKey(CONSTANTES.TOUCHES)) scrollPosition = new Vector2(scrollPosition.x,scrollPosition.y+vitesseScrolling);
        if (Input.mousePosition.y > Screen.height - bordure || Input.GetKey(CONSTANTES.HAUT) || Input.GetKey(CONSTANTES.TOUCHEZ)) scrollPosition = new Vector2(scrollPosition.x,scrollPosition.y+(-vitesseScrolling));
        // Escape cancels the selection and both attack choices, but only while an island is
        // selected.
        if( ileSelectionnee != null && Input.GetKey(CONSTANTES.TOUCHEECHAP)) AnnulerAttaque();
        #endregion
    }
    /// <summary>
    /// Converts the mouse position to GUI coordinates by flipping y, since IMGUI's origin is the
    /// top left.
    /// </summary>
    private Vector2 RecupererPosition()
    {
        Vector2 maPosition = new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y);
        return maPosition;
    }
    /// <summary>
    /// Linear in the nexus level: level 3 gives 3 times MULTIPLICATEURTEMPSESPIONNAGE.
    /// </summary>
    private float CalculTempsEspionnage(int niveauNexus)
    {
        return niveauNexus * CONSTANTES.MULTIPLICATEURTEMPSESPIONNAGE;
    }
    /// <summary>
    /// Linear in the nexus level, like the spying time above but with MULTIPLICATEURCOUPESPIONNAGE.
    /// </summary>
    private float CalculCoupEspionnage(int niveauNexus)
    {
        return niveauNexus * CONSTANTES.MULTIPLICATEURCOUPESPIONNAGE;
    }
    /// <summary>
    /// Produces the fixed spying text, the island's remaining turn count, and the word for days,
    /// separated by spaces.
    /// </summary>
    private string TexteAffichageTempsEspionnage(Ile ile)
    {
        return texteAvantJourEspionnage + " " + ile.GetTourAvantFinEspionnage() + " " + texteJours;
    }
    /// <summary>
    /// Turn update run on a normal entry to the screen. It advances the player, then crusades
    /// (unless an ambush is pending), resolves a defeat if one is flagged, and refreshes the island
    /// sets and infamy with pauses in between so the player sees each step. It ends with the event
    /// list and the defeat and victory checks.
    /// </summary>
    private IEnumerator MiseAJourCarte()
    {
        Joueurs.PasserTour();
        #region Passer un tour de croisade.
        // Crusade timers do not advance while an ambush is pending.
        if (!embuscade) 
        {
            yield return Croisade.PasserTourCroisades();
        }
        #endregion
        // Defeat handling: show the matching message, wait until the player has acknowledged every
        // queued message, apply the defeat, write the updated islands back into Ile.mesIles, and
        // reload this scene.
        if (Ile.defaiteActivee)
        {
            int indiceIleDefaite = Ile.GetIndiceIle(Ile.ileAttaquee);
            Debug.Log(indiceIleDefaite);
            Debug.Log(Ile.GetIndiceIle(Ile.ileActuelle));
            // When NeConquiertPasDIle is false, the general DEFAITE message is shown. Otherwise
            // only indices 31 to 34 add DEFAITEELEM, and other islands add nothing.
            if (!(Ile.ileAttaquee.NeConquiertPasDIle())) AfficherMessage(CONSTANTES.DEFAITE);
            else
            {
                #region Affichage message en cas de défaite.
                if (indiceIleDefaite == 31 || indiceIleDefaite == 32 || indiceIleDefaite == 33 || indiceIleDefaite ==34)
                {
                    AfficherMessage(CONSTANTES.DEFAITEELEM);
                }
                #endregion
            }
            // Waits frame by frame. The queue empties only when GestionDesMessages closes the last
            // message; with nothing queued the loop exits at once.
            while (messagesAAfficher.length != 0)
            {
                yield return null;
            }
            Ile.ileActuelle.ActiverDefaite();
            Ile.mesIles[Ile.GetIndiceIle(Ile.ileActuelle)] = Ile.ileActuelle;
            // GetIndiceIle returns -1 when the attacked island is not one of Ile.mesIles, such as
            // the blank Ile used for a crusade, and then only a log line is written.
            if (Ile.GetIndiceIle(Ile.ileAttaquee) > -1) Ile.mesIles[Ile.GetIndiceIle(Ile.ileAttaquee)] = Ile.ileAttaquee;
            else Debug.Log("Defaite Croisade");
            aDejaAttendu = true;
            Joueurs.vientDEtreCharge = false;
            Application.LoadLevel(Application.loadedLevel);
        }
        #region Attentes classiques.
        // After the defeat branch the first pause is skipped.
        if ( !(aDejaAttendu)) 
        {
            yield return new WaitForSeconds((CONSTANTES.TEMPSETAPESECRANSTRATEGIQUE));
        }
        #endregion
        #region Mise à jour des iles conquises.
        TrouverIlesConquises();
        #endregion
        #region Mise à jour des îles accessibles.
        TrouverIlesAccessibles();
        #endregion
        // Each stage is separated by a pause so the infamy and island changes appear one after
        // another.
        yield return new WaitForSeconds(CONSTANTES.TEMPSETAPESECRANSTRATEGIQUE);
        MajInfamie();
        yield return new WaitForSeconds(0.5f);
        Ile.PasserTourGeneral();
        // The conquered count is taken after Ile.PasserTourGeneral. Zero conquered islands loads
        // the defeat scene.
        int nombreIlesConquises = NombreIlesConquises();
        GestionEvennements();
        if (nombreIlesConquises == 0) LancerDefaite();
        Debug.Log(Joueurs.modeDeJeu);
        // The victory test depends on the game mode: the short demo counts conquered islands, the
        // longer demo checks Ile.mesIles[19], and the full game checks Ile.mesIles[30]. None of
        // them fires while an ambush is pending.
        if (Joueurs.modeDeJeu == CONSTANTES.ESTDEMO5NIVEAUX)
        {
            if (nombreIlesConquises == CONSTANTES.DEMONOMBRENIVEAUXVICTOIREVERSIONCOURTE && !(embuscade)) LancerVictoireDemo();
        }
        else if (Joueurs.modeDeJeu == CONSTANTES.ESTDEMO15NIVEAUX)
        {
            if (Ile.mesIles[19].EstConquise() && !(embuscade)) LancerVictoireDemo();
        }
        else if (Joueurs.modeDeJeu == CONSTANTES.ESTJEUCOMPLET)
        {
            if (Ile.mesIles[30].EstConquise() && !(embuscade)) LancerVictoire();
        }
    }
    /// <summary>
    /// Updates infamy in Joueurs, then copies the results to the display fields. It must run before
    /// GestionEvennements, whose countdowns read those fields.
    /// </summary>
    private void MajInfamie()
    {
        Joueurs.MajInfamie();
        Joueurs.EgaliserInfamies();
        #region Mise à jour des valeurs de la barre d'infamie!!!
        SetValeursAffichageInfamie();
        #endregion
    }
    private void SetValeursAffichageInfamie()
    {
        #region Mise à jour des valeurs de la barre d'infamie pour l'affichage!!!
        infamieAAfficher = Joueurs.GetInfamieActuelle();
        infamieParTourAAfficher = Joueurs.GetInfamieParTour();
        infamieMaxAAfficher = Joueurs.GetInfamieMaxActuelle();
        #endregion
    }
    /// <summary>
    /// Passes one turn and waits for it to finish, then keeps starting new turns every
    /// TEMPSATTENTEJOURPASSE seconds while passerAuProchainEvennement stays true, at most 20 more.
    /// If nothing clears the flag, 21 turns pass in all.
    /// </summary>
    private IEnumerator PasserTour()
    {
        int nbrToursPasses = 0;
        #region Premier Arrêt.
        yield return StartCoroutine(ActionPasserUnTour());
        #endregion
        #region Attendre utilisateur.
        yield return new WaitForSeconds(CONSTANTES.TEMPSATTENTEJOURPASSE);
        #endregion
        #region Attente à chaque tour correspondant à l'utilisateur.
        while (passerAuProchainEvennement && nbrToursPasses < 20)
        {
            // The turn coroutine is started without waiting for it, so the spacing between turns
            // comes only from the wait that follows.
            StartCoroutine(ActionPasserUnTour());
            yield return new WaitForSeconds(CONSTANTES.TEMPSATTENTEJOURPASSE);
            nbrToursPasses++;
        }
        #endregion
    }
    /// <summary>
    /// One turn. During a crusade or ambush it loads the battle-preparation scene and stops
    /// auto-advance. Otherwise it updates, in order, player infamy, islands, crusades, the ambush
    /// check, the crusade check (after the ambush so an ambush takes priority), evolutions and the
    /// event list.
    /// </summary>
    private IEnumerator ActionPasserUnTour()
    {
        #region escarmouche
        if (attaqueDeCroisade || embuscade)
        {
            Application.LoadLevel(CONSTANTES.NOMSCENEPREPARATIONATTAQUE);
            passerAuProchainEvennement = false;
        }
        #endregion
        else
        {
            #region Passer un tour d'infamie des joueurs.
            Joueurs.ActionPasserTour();
            #endregion
            #region Envoyer le calcul à la méthode qui va vérifier si l'infamie est trop élevée, etc.
            MajInfamie();
            #endregion
            #region Vérifier si le temps d'attente des croisades est écoulé!!
            Ile.PasserTourGeneral();
            #endregion
            #region Passer un tour de croisades.
            yield return Croisade.PasserTourCroisades();
            #endregion
            #region Verif si une embuscade a été déclenché lors d'une conquete.
            yield return VerifierEmbuscade();
            #endregion
            #region Vérifier qu'on ne lance pas de croisade en fonction de l'avancement du niveau d'infamie et de la valeur du WaitTime
            VerifierCroisade();
            #endregion
            #region Envoyer le calcul à la méthode qui va vérifier l'avancement des évolutions.
            Evolution.PasserTourEvolutions();
            #endregion
            #region Mise à jour des évennements à venir.
            yield return GestionEvennements();
            #endregion
        }
    }
    /// <summary>
    /// Turns on auto-advance before starting PasserTour, whose loop tests that flag.
    /// </summary>
    private void PasserAuProchainEvennement()
    {
        passerAuProchainEvennement = true;
        StartCoroutine(PasserTour());
    }
    private void LancerDefaite()
    {
        Application.LoadLevel(CONSTANTES.NOMSCENEDEFAITE);
    }
    private void LancerVictoireDemo()
    {
        Application.LoadLevel(CONSTANTES.NOMSCENEVICTOIRE);
    }
    /// <summary>
    /// The final scene name is NOMSCENEBDFINALE followed by fr for French and en for every other
    /// language.
    /// </summary>
    private void LancerVictoire()
    {
        string langue = null;
        if ((LanguageManager.Instance.language == "fr"))
        {
            langue = "fr";
        }
        else
        {
            langue = "en";
        }
        Application.LoadLevel(CONSTANTES.NOMSCENEBDFINALE + langue);
    }
    /// <summary>
    /// Counts conquered entries across all of Ile.mesIles.
    /// </summary>
    private int NombreIlesConquises()
    {
        int nombreIlesConquises = 0;
        #region Vérifier les différentes îles et compter les îles conquises.
        for (int i = 0; i < Ile.mesIles.Length; i++)
        {
            if (Ile.mesIles[i].EstConquise()) nombreIlesConquises++;
        }
        #endregion
        return nombreIlesConquises;
    }
    /// <summary>
    /// EstCroisadeArrivee returns the slot of an arriving crusade, and only values from 0 to
    /// NOMBRECROISADES - 1 are handled. With an ambush pending, that crusade is pushed back one
    /// step through AugmenterDeUnTemps. Otherwise the crusade message opens, auto-advance stops,
    /// and the static Ile fields are set for the battle: a new Ile built from the target island and
    /// a blank attacker carrying the crusade's wave.
    /// </summary>
    private void VerifierCroisade()
    {
        bool vrai = true;
        int numeroCroisade = Croisade.EstCroisadeArrivee(embuscade);
        if (numeroCroisade > -1 && numeroCroisade < CONSTANTES.NOMBRECROISADES)
        {
            // Only a log line; a second crusade arriving during a crusade is not otherwise handled
            // here.
            if (attaqueDeCroisade == vrai) Debug.Log(" ?????????? ");
            if (embuscade == vrai)
            {
                Debug.Log("Embuscade Prioritaire");
                Croisade.mesCroisades[numeroCroisade].AugmenterDeUnTemps();
            }
            else
            {
                AfficherMessage(CONSTANTES.CROISADEATTAQUE);
                attaqueDeCroisade = true;
                passerAuProchainEvennement = false;
                indiceIleArriveeCroisade = Croisade.mesCroisades[numeroCroisade].GetIndiceIleAttaquee();
                Ile.ileActuelle = new Ile(Ile.mesIles[indiceIleArriveeCroisade]);
                Ile.ileAttaquee = new Ile();
                Ile.ileAttaquee.SetVague(Croisade.mesCroisades[numeroCroisade].GetNomVagueAvecBoss());
            }
        }
    }
    /// <summary>
    /// When Ile reports an ambush, this enters ambush mode and locks the top and seed buttons. The
    /// island just attacked becomes the one to defend, and its index is read before Ile.ileAttaquee
    /// is replaced by a blank Ile carrying that island's ambush wave. It always returns true so
    /// callers can yield on it.
    /// </summary>
    private bool VerifierEmbuscade()
    {
        if (Ile.EstEmbuscadeLancee())
        {
            embuscade = true;
            enableBoutonsHaut = false;
            enableBoutonGraines = false;
            Ile.embuscade = false;
            Ile.ileActuelle = Ile.ileAttaquee;
            indiceIleAttaqueeEmbuscade = Ile.GetIndiceIle(Ile.ileAttaquee);
            Ile.ileAttaquee = new Ile();
            Ile.ileAttaquee.SetVague(Ile.mesIles[indiceIleAttaqueeEmbuscade].GetVagueEmbuscade());
        }
        return true;
    }
    /// <summary>
    /// True when the island index belongs to a conquered or accessible island, which the earlier
    /// map loops already drew; used to skip those in the faded pass.
    /// </summary>
    private bool EstDejaAffichee(int indice)
    {
        #region Tester les conquises.
        for (int h = 0; h < ilesConquises.Length; h++)
        {
            if (indice == Ile.GetIndiceIle(ilesConquises[h])) return true;
        }
        #endregion
        #region Tester les accessibles.
        for (int h = 0; h < ilesAccessibles.Length; h++)
        {
            if (indice == Ile.GetIndiceIle(ilesAccessibles[h])) return true;
        }
        #endregion
        return false;
    }
    /// <summary>
    /// Builds the resource path ImagesIlesChemins/ followed by the attacker's name, a dash and
    /// Ile.ileAttaquee's name, and loads that texture.
    /// </summary>
    private Texture2D RecupererIleChemin(int indiceIleAttaquante)
    {
        string cheminIle = Ile.mesIles[indiceIleAttaquante].GetNom() + "-" + Ile.ileAttaquee.GetNom();
        return (Texture2D)Resources.Load("ImagesIlesChemins/" + cheminIle);
    }
    /// <summary>
    /// Queues a message and opens the pop-up. Adding while a message is open leaves the shown
    /// message in place until it is acknowledged; the shown message itself is not queued again
    /// (the crusade pop-up asks for itself on every GUI pass, through Croisade.EstCroisadeArrivee).
    /// </summary>
    public virtual void AfficherMessage(string type)
    {
        if (indiceMessageAAfficher >= 0 && (string)messagesAAfficher[indiceMessageAAfficher] == type) return;
        messagesAAfficher.Add(type);
        afficherMessage = true;
        // When nothing is on screen, the new message is shown at once: the index moves from -1 to
        // 0 and its background is loaded. With one queued message, the length 1 is greater than 0,
        // so index 0 is shown.
        if (indiceMessageAAfficher < 0) GestionDesMessages();
    }
    /// <summary>
    /// Shows the next queued message, or closes the pop-up and empties the queue. For example, with
    /// messages A and B and index 0, one OK shows B at index 1. The next OK finds a length of 2,
    /// not greater than 2, and closes.
    /// </summary>
    private void GestionDesMessages()
    {
        string lang;
        #region Langue
        // French backgrounds load from Messages/ followed by the type, and all other languages
        // from Messages/En/ followed by the type.
        if (LanguageManager.Instance.language == "fr") lang = string.Empty; else lang = "En/";
        #endregion
        if (messagesAAfficher.length > indiceMessageAAfficher + 1)
        {
            indiceMessageAAfficher++;
            textureFondMessage = (Texture2D)Resources.Load("Messages/" + lang + messagesAAfficher[indiceMessageAAfficher]);
        }
        else
        {
            indiceMessageAAfficher = -1;
            afficherMessage = false;
            messagesAAfficher.Clear();
        }
    }
    /// <summary>
    /// Copies every message that Ile.messagesAPasser carries into this screen and empties the
    /// static list. The first one is shown at index 0 with messageCaptureIle as background, without
    /// calling GestionDesMessages.
    /// </summary>
    private void RecupererMessagesAAfficher()
    {
        if (Ile.messagesAPasser.length > 0)
        {
            foreach (string mess in Ile.messagesAPasser)
            {
                messagesAAfficher.Add(mess);
            }
            Ile.messagesAPasser.Clear();
            afficherMessage = true;
            indiceMessageAAfficher = 0;
            textureFondMessage = messageCaptureIle;
        }
    }
    /// <summary>
    /// True when at least one neighbour index of the island points to an unconquered island in
    /// Ile.mesIles; a null island gives false.
    /// </summary>
    private bool EstIleFrontiere(Ile monIle)
    {
        if (monIle == null) return false;

        var tableauIlesAccessibles = monIle.GetIlesAccessibles();
        for (int y = 0; y < tableauIlesAccessibles.Length; y++)
        {
            if (!Ile.mesIles[tableauIlesAccessibles[y]].EstConquise())
            {
                return true;
            }
        }
        return false;
    }
    private bool EstFrontiereIleAttaquee(Ile monIle)
    {
        return EstFrontiereIle(monIle, "ILEATTAQUEE");
    }
    private bool EstFrontiereIleActuelle(Ile monIle)
    {
        return EstFrontiereIle(monIle, "ILEACTUELLE");
    }
    /// <summary>
    /// When the requested choice (target or departure) has not been made, every island qualifies.
    /// Otherwise the island qualifies only if its neighbour list contains the chosen island's
    /// index; with target 12 chosen, neighbours 9 and 12 give true. An unknown request string
    /// leaves the index at -1.
    /// </summary>
    private bool EstFrontiereIle(Ile monIle, string besoin)
    {
        int indiceIle = -1;
        switch (besoin)
        {
            case "ILEATTAQUEE":
                if ( !ileAttaqueeSelectionee) return true;
                indiceIle = Ile.GetIndiceIle(ileArriveeAttaque);
                break;
            case "ILEACTUELLE":
                if ( !ileActuelleSelectionee) return true;
                indiceIle = Ile.GetIndiceIle(ileDepartAttaque);
                break;
        }
        var tableauIlesAccessibles = monIle.GetIlesAccessibles();
        for (int y = 0; y < tableauIlesAccessibles.Length; y++)
        {
            if (indiceIle == tableauIlesAccessibles[y]) return true;
        }
        return false;
    }
    /// <summary>
    /// Clears both attack choices and the selection, which re-enables and un-dims every island.
    /// </summary>
    private void AnnulerAttaque()
    {
        ileArriveeAttaque = null;
        ileAttaqueeSelectionee = false;
        ileDepartAttaque = null;
        ileActuelleSelectionee = false;
        ileSelectionnee = null;
    }
    /// <summary>
    /// Hover handlers are found by name: the button tooltip plus OnMouseOver or OnMouseOut, sent
    /// from the end of OnGUI. Renaming a tooltip means renaming its pair of handlers.
    /// </summary>
    public virtual void EvolutionsOnMouseOver()
    {
        textureBoutonEvoActuel = textureBoutonEvoSurvole;
    }
    public virtual void EvolutionsOnMouseOut()
    {
        textureBoutonEvoActuel = textureBoutonEvo;
    }
    public virtual void GrainesOnMouseOver()
    {
        textureBoutonGraineActuel = textureBoutonGraineSurvole;
    }
    public virtual void GrainesOnMouseOut()
    {
        textureBoutonGraineActuel = textureBoutonGraine;
    }
    public virtual void OptionsOnMouseOver()
    {
        textureBoutonOptionActuel = textureBoutonOptionSurvole;
    }
    public virtual void OptionsOnMouseOut()
    {
        textureBoutonOptionActuel = textureBoutonOption;
    }
    public virtual void PasserTourOnMouseOver()
    {
        textureBoutonPasserTourActuel = textureBoutonPasserTourSurvole;
    }
    public virtual void PasserTourOnMouseOut()
    {
        textureBoutonPasserTourActuel = textureBoutonPasserTour;
    }
    public virtual void PasserTourCroisadeOnMouseOver()
    {
        textureBoutonPasserTourCroisadeActuel = textureBoutonPasserTourCroisadeSurvole;
    }
    public virtual void PasserTourCroisadeOnMouseOut()
    {
        textureBoutonPasserTourCroisadeActuel = textureBoutonPasserTourCroisade;
    }
    public virtual void CorrompreOnMouseOver()
    {
        textureBoutonCorrompreActuel = textureBoutonCorrompreSurvole;
    }
    public virtual void CorrompreOnMouseOut()
    {
        textureBoutonCorrompreActuel = textureBoutonCorrompre;
    }
    public virtual void DefendreOnMouseOver()
    {
        textureBoutonDefendreActuel = textureBoutonDefendreSurvole;
    }
    public virtual void DefendreOnMouseOut()
    {
        textureBoutonDefendreActuel = textureBoutonDefendre;
    }
    public virtual void EspionnerOnMouseOver()
    {
        textureBoutonEspionnerActuel = textureBoutonEspionnerSurvole;
    }
    public virtual void EspionnerOnMouseOut()
    {
        textureBoutonEspionnerActuel = textureBoutonEspionner;
    }
    public virtual void AnnulerOnMouseOver()
    {
        textureBoutonFermerActuel = textureBoutonFermerSurvole;
    }
    public virtual void AnnulerOnMouseOut()
    {
        textureBoutonFermerActuel = textureBoutonFermer;
    }
    public virtual void OKOnMouseOver()
    {
        textureBoutonOKActuel = textureBoutonOKSurvole;
    }
    public virtual void OKOnMouseOut()
    {
        textureBoutonOKActuel = textureBoutonOK;
    }
    /// <summary>
    /// Recomputes every countdown and then rebuilds the event rows; the list must come last because
    /// it reads all the countdowns. It returns true so it can be yielded.
    /// </summary>
    private bool GestionEvennements()
    {
        GestionEvennementsEvos();
        GestionEvennementsInfamie();
        GestionEvennementsCroisade();
        GestionEvennementsEmbuscade();
        CreationDesMessagesEvennements();
        return true;
    }
    /// <summary>
    /// Tracks two events: turns until the running evolution finishes, from Evolution.TempsFinEvos
    /// with -1 meaning none, and, when none is running, turns until the cheapest named evolution
    /// that is not yet unlocked becomes affordable. An evolution finishing (from 0 or more to -1)
    /// stops auto-advance.
    /// </summary>
    private bool GestionEvennementsEvos()
    {
        oldTempsEvennementProchaineEvoFinie = tempsEvennementProchaineEvoFinie;
        tempsEvennementProchaineEvoFinie = Evolution.TempsFinEvos();
        if (oldTempsEvennementProchaineEvoFinie >= 0 && tempsEvennementProchaineEvoFinie == -1) passerAuProchainEvennement = false;

        // Sentinel cost. If no candidate evolution is found it stays at 100000, and the check
        // below then gives -1 unless the maximum infamy is at least that large.
        int coutMax = 100000;
        Array mesTableaux = new Array();
        mesTableaux[0] = Evolution.evolutionGuerre;
        mesTableaux[1] = Evolution.evolutionFamine;
        mesTableaux[2] = Evolution.evolutionPeste;
        mesTableaux[3] = Evolution.evolutionMort;
        oldTempsEvennementAssezEvo = tempsEvennementAssezEvo;
        if (tempsEvennementProchaineEvoFinie < 0)
        {
            #region Trouver le bonus à attendre le moins long à autoriser!!!.
            for (int k = 0; k < 4; k++)
            {
                Evolution[] tabAEvolution = mesTableaux[k] as Evolution[];
                for (int j = 0; j < CONSTANTES.EVOLUTIONSPARARBRE; j++)
                {
                    if (tabAEvolution[j].GetNom() != string.Empty && tabAEvolution[j].GetCoutApprentissage() < coutMax && tabAEvolution[j].EtatEvolution() != CONSTANTES.ETATEVOLUTIONDEBLOQUE)
                    {
                        coutMax = (int)tabAEvolution[j].GetCoutApprentissage();
                    }
                }
            }
            // A cost above the maximum infamy can never be reached, so -1. A cost below the
            // current infamy gives 0 and shows EVOPOSSIBLE if it was counting down before.
            // Otherwise the smallest s with current + s times per turn reaching the cost is used:
            // cost 300, current 200 and 30 per turn give s = 4.
            if (coutMax > infamieMaxAAfficher) tempsEvennementAssezEvo = -1;
            else if (coutMax < infamieAAfficher)
            {
                if (tempsEvennementAssezEvo > 0) AfficherMessage(CONSTANTES.EVOPOSSIBLE);
                tempsEvennementAssezEvo = 0;
            }
            else
            {
                // If no s below 1000 is found, as with no infamy gain per turn, the previous value
                // is kept.
                for (int s = 0; s < 1000; s++)
                {
                    if (coutMax <= infamieAAfficher + s * infamieParTourAAfficher)
                    {
                        tempsEvennementAssezEvo = s;
                        break;
                    }
                }
            }
            #endregion
        }
        else tempsEvennementAssezEvo = -1;
        // The countdown reaching 0 or disappearing stops auto-advance.
        if (oldTempsEvennementAssezEvo > 0 && tempsEvennementAssezEvo <= 0) passerAuProchainEvennement = false;
        return true;
    }
    /// <summary>
    /// Counts turns until infamy reaches INFAMIEMINPOURATTAQUER (-1 once above it), and turns until
    /// it reaches the maximum (-1 when already equal). Both changing to -1 stops auto-advance.
    /// </summary>
    private bool GestionEvennementsInfamie()
    {
        oldTempsEvennementAssezInfamie = tempsEvennementAssezInfamie;
        oldTempsEvennementInfamieMax = tempsEvennementInfamieMax;
        if (infamieAAfficher > CONSTANTES.INFAMIEMINPOURATTAQUER)
        {
            tempsEvennementAssezInfamie = -1;
            if (oldTempsEvennementAssezInfamie != tempsEvennementAssezInfamie) passerAuProchainEvennement = false;
        }
        else
        {
            // Smallest i with current + i times per turn at or above the minimum. With current 70
            // and 10 per turn, a minimum of 100 gives i = 3; being exactly at the minimum gives 0.
            for (int i = 0; i < 1000; i++)
            {
                if (CONSTANTES.INFAMIEMINPOURATTAQUER <= infamieAAfficher + i * infamieParTourAAfficher)
                {
                    tempsEvennementAssezInfamie = i;
                    break;
                }
            }
        }
        if (infamieMaxAAfficher == infamieAAfficher)
        {
            tempsEvennementInfamieMax = -1;
            if (oldTempsEvennementInfamieMax != tempsEvennementInfamieMax) passerAuProchainEvennement = false;
        }
        else
        {
            // Largest j from 20 down with current + j times per turn still within the maximum,
            // plus one. With maximum 500, current 400 and 30 per turn, j is 3 (490) and the
            // countdown is 4. With no gain per turn, j is 20, giving 21.
            for (int j = 20; j >= 0; j--)
            {
                if (infamieMaxAAfficher >= infamieAAfficher + j * infamieParTourAAfficher)
                {
                    tempsEvennementInfamieMax = j + 1;
                    break;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Crusade slots 0, 1 and 2 feed the Gob, Elfe and GobElfe countdowns, which are -1 when the
    /// crusade is hidden or inactive. A crusade that just became visible opens CROISADEVISIBLE and
    /// stops auto-advance; AfficherMessage skips it only if that message is the one on screen.
    /// </summary>
    private bool GestionEvennementsCroisade()
    {
        if (Croisade.mesCroisades[0].EstVisible() && Croisade.mesCroisades[0].GetCroisadeActivee())
        {
            tempsEvennementProchaineCroisadeGob = Croisade.mesCroisades[0].GetTempsActuel();
            if (Croisade.mesCroisades[0].VientDEtreVisible())
            {
                AfficherMessage(CONSTANTES.CROISADEVISIBLE);
                passerAuProchainEvennement = false;
            }
        }
        else tempsEvennementProchaineCroisadeGob = -1;
        if (Croisade.mesCroisades[1].EstVisible() && Croisade.mesCroisades[1].GetCroisadeActivee())
        {
            tempsEvennementProchaineCroisadeElfe = Croisade.mesCroisades[1].GetTempsActuel();
            if (Croisade.mesCroisades[1].VientDEtreVisible())
            {
                AfficherMessage(CONSTANTES.CROISADEVISIBLE);
                passerAuProchainEvennement = false;
            }
        }
        else tempsEvennementProchaineCroisadeElfe = -1;
        if (Croisade.mesCroisades[2].EstVisible() && Croisade.mesCroisades[2].GetCroisadeActivee())
        {
            tempsEvennementProchaineCroisadeGobElfe = Croisade.mesCroisades[2].GetTempsActuel();
            if (Croisade.mesCroisades[2].VientDEtreVisible())
            {
                AfficherMessage(CONSTANTES.CROISADEVISIBLE);
                passerAuProchainEvennement = false;
            }
        }
        else tempsEvennementProchaineCroisadeGobElfe = -1;
        return true;
    }
    /// <summary>
    /// A pending ambush is listed as due now (0) and stops auto-advance; otherwise it is not
    /// listed.
    /// </summary>
    private bool GestionEvennementsEmbuscade()
    {
        if (embuscade)
        {
            tempsEvennementEmbuscade = 0;
            passerAuProchainEvennement = false;
        }
        else tempsEvennementEmbuscade = -1;
        return true;
    }
    /// <summary>
    /// Clears the text rows, then walks countdown values from -1 to 49 and appends every event
    /// whose countdown equals the current value. Rows therefore come out sorted by turns remaining,
    /// and ties keep the order of the checks. Evolution countdowns need more than 0 and the
    /// maximum-infamy countdown at least 1; countdowns of 50 or more are not listed.
    /// </summary>
    private bool CreationDesMessagesEvennements()
    {
        int j = 0;
        for (int k = 0; k < listeEvennements.Length; k++) listeEvennements[k] = null;

        for (int i = -1; i < 50; i++)
        {
            if (tempsEvennementAssezInfamie == i && i >= 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAssezInfamieAttaque_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAssezInfamieAttaque_texte2");
                valeurEvennements[j] = tempsEvennementAssezInfamie;
                j++;
            }
            if (tempsEvennementAssezEvo == i && i > 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAssezInfamieEvo_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAssezInfamieEvo_texte2");
                valeurEvennements[j] = tempsEvennementAssezEvo;
                j++;
            }
            if (tempsEvennementEmbuscade == i && i >= 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueEmbuscade_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueEmbuscade_texte2");
                valeurEvennements[j] = tempsEvennementEmbuscade;
                j++;
            }
            if (tempsEvennementProchaineCroisadeGob == i && i >= 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueCroisade_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueCroisade_texte2");
                valeurEvennements[j] = tempsEvennementProchaineCroisadeGob;
                j++;
            }
            if (tempsEvennementProchaineCroisadeElfe == i && i >= 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueCroisade_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueCroisade_texte2");
                valeurEvennements[j] = tempsEvennementProchaineCroisadeElfe;
                j++;
            }
            if (tempsEvennementProchaineCroisadeGobElfe == i && i >= 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueCroisade_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementAttaqueCroisade_texte2");
                valeurEvennements[j] = tempsEvennementProchaineCroisadeGobElfe;
                j++;
            }
            if (tempsEvennementProchaineEvoFinie == i && i > 0)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementEvoEnCours_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementEvoEnCours_texte2");
                valeurEvennements[j] = tempsEvennementProchaineEvoFinie;
                j++;
            }
            if (tempsEvennementInfamieMax == i && i >= 1)
            {
                listeEvennements[j] = LanguageManager.Instance.GetTextValue("MessageEvenementInfamieMax_texte1");
                listeEvennements2[j] = LanguageManager.Instance.GetTextValue("MessageEvenementInfamieMax_texte2");
                valeurEvennements[j] = tempsEvennementInfamieMax;
                j++;
            }
        }
        return true;
    }
    public virtual Ile GetIleSelectionnee()
    {
        return ileSelectionnee;
    }
    public virtual bool GetIleAttaqueeSelectionee()
    {
        return ileAttaqueeSelectionee;
    }
    public virtual bool GetEmbuscade()
    {
        return embuscade;
    }
    public virtual void Main()
    {
    }
}

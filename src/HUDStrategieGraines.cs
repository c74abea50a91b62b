/*
 * Draws a strategy-screen HUD with IMGUI, laid out for a 1280x720 canvas and scaled to the real
 * screen. The player drags seeds between a right column of eight free-seed slots and eight
 * placement slots on the central image. Start loads textures and fills both slot arrays from
 * Joueurs. Each OnGUI pass draws everything and, on Repaint, stores the tooltip under the mouse in
 * lastTooltip. Update turns mouse-button down and up into PrendreGraine and PoserGraine, which
 * read lastTooltip to find the slot that was hit. A change of tooltip also sends
 * "<tooltip>OnMouseOver" and "<tooltip>OnMouseOut" messages that swap the top-button textures.
 */
using UnityEngine;
using System;

[Serializable()]
public class HUDStrategieGraines : MonoBehaviour {
    public GUISkin skinBoutons;
    private GameObject objetTranslate;
    private LanguageManager scriptTrad;
    /// <summary>
    /// Texture of the seed being carried by the mouse. Non-null means a drag is in progress, which
    /// makes OnGUI draw it under the cursor and blocks another pickup.
    /// </summary>
    private Texture2D iconeSousSouris;
    /// <summary>
    /// Slots are compared by reference with this texture: a slot holding it counts as occupied, and
    /// a null slot counts as empty.
    /// </summary>
    public Texture2D iconeGraine;
    /// <summary>
    /// Mouse position in screen pixels with y measured from the top, as returned by
    /// RecupererPosition.
    /// </summary>
    private Vector2 position;
 
    /// <summary>
    /// Set in Start to the FR or EN texture, depending on LanguageManager's language.
    /// </summary>
    private Texture2D textureCentrale;
    public Texture2D textureCentraleFR;
    public Texture2D textureCentraleEN;
 
    /// <summary>
    /// Cached values shown in the info bar. Start fills them from the ...EcranStrategie getters,
    /// and SetValeursAffichageInfamie refreshes them; OnGUI never reads Joueurs for them.
    /// </summary>
    private int infamieAAfficher;
    private int infamieParTourAAfficher;
    private int infamieMaxAAfficher;

    private GUIStyle texteStyleHaut;
    public Font fontDroite;

    /***Les boutons***/
    private Texture2D textureBoutonCarte;
    private Texture2D textureBoutonCarteGrise;
    private Texture2D textureBoutonCarteSurvole;
    /// <summary>
    /// Each top button has a base texture and a hover texture. The ...Actuel field is the one OnGUI
    /// draws, and the OnMouseOver/OnMouseOut handlers at the end switch it.
    /// </summary>
    private Texture2D textureBoutonCarteActuel;

    public Texture2D textureBoutonEvo;
    public Texture2D textureBoutonEvoGrise;
    public Texture2D textureBoutonEvoSurvole;
    private Texture2D textureBoutonEvoActuel;

    private Texture2D textureBoutonGraine;
    private Texture2D textureBoutonGraineGrise;
    private Texture2D textureBoutonGraineSurvole;
    /// <summary>
    /// Drawn on the seeds button in OnGUI; that button has no click handling.
    /// </summary>
    private Texture2D textureBoutonGraineActive;
    private Texture2D textureBoutonGraineActuel;

    public Texture2D textureBoutonOption;
    public Texture2D textureBoutonOptionGrise;
    public Texture2D textureBoutonOptionSurvole;
    private Texture2D textureBoutonOptionActuel;
    /***Fin Les boutons***/

    /***Les textures infamies***/
    public Texture2D textureHautGauche;
    public Texture2D textureTemps;

    /// <summary>
    /// Placement slots. The index, which is also the value passed to Joueurs.PoserGraine and
    /// Joueurs.EnleverGraine, maps to tooltips as 0 HG1, 1 HG2, 2 BD1, 3 BD2, 4 BG1, 5 BG2, 6 HD1,
    /// 7 HD2.
    /// </summary>
    private Texture2D[] imageEmplacementGraineGauche = new Texture2D[8];
    /// <summary>
    /// Free-seed column. Each index equals its tooltip string "0" to "7", and moves in this column
    /// are never reported to Joueurs.
    /// </summary>
    private Texture2D[] imageEmplacementGraineDroite = new Texture2D[8];

    public Texture2D textureGraine;
    /***Fin textures de la barre d'info en haut à gauche***/
    private string tooltipActuel;
    private JouerSonsInterface scriptSon;
    /// <summary>
    /// Tooltip seen at the last Repaint, or empty when the mouse is over nothing with a tooltip. It
    /// drives both the hover messages and slot detection for drag and drop.
    /// </summary>
    private string lastTooltip = string.Empty;

    // Bloquer l'interaction avec les boutons du haut pour éviter des transitions foireuses
    public bool enableBoutonsHaut = true;

    /// <summary>
    /// The texture lookups, the sound script, the central texture and the slot fill run on every
    /// start. The text style, infamy values and initial button textures are skipped while
    /// LevelSerializer is deserializing.
    /// </summary>
    public void Start()
    {
        textureBoutonCarte = LanguageManager.Instance.GetTexture("BoutonStratCarte") as Texture2D;
        textureBoutonCarteGrise = LanguageManager.Instance.GetTexture("BoutonStratCarteGrise") as Texture2D;
        textureBoutonCarteSurvole = LanguageManager.Instance.GetTexture("BoutonStratCarteSurvole") as Texture2D;

        textureBoutonGraine = LanguageManager.Instance.GetTexture("BoutonStratGraines") as Texture2D;
        textureBoutonGraineGrise = LanguageManager.Instance.GetTexture("BoutonStratGrainesGrise") as Texture2D;
        textureBoutonGraineSurvole = LanguageManager.Instance.GetTexture("BoutonStratGrainesSurvole") as Texture2D;
        textureBoutonGraineActive = LanguageManager.Instance.GetTexture("BoutonStratGrainesActive") as Texture2D;


        // Found by the name in CONSTANTES.SONINTERFACE. It plays the stone sound on top-button
        // clicks and the wood sound when a seed is dropped.
        scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));

        if (LanguageManager.Instance.language=="fr")
            textureCentrale = textureCentraleFR;
        else
            textureCentrale = textureCentraleEN;
        // Runs before the deserialization check, so the slot arrays are rebuilt from Joueurs even
        // when loading a saved level.
        GestionAffichageGraines();

        if (LevelSerializer.IsDeserializing)
            return;

        texteStyleHaut = new GUIStyle();
        texteStyleHaut.font = fontDroite;
        texteStyleHaut.fontSize = 20;
        texteStyleHaut.normal.textColor = new Color(0.32f,0.27f,0.03f);
        //Si on veut centrer le texte
        texteStyleHaut.alignment = TextAnchor.UpperCenter;

        infamieAAfficher = Joueurs.GetInfamieActuelleEcranStrategie();
        infamieMaxAAfficher = Joueurs.GetInfamieMaxEcranStrategie();
        infamieParTourAAfficher = Joueurs.GetInfamieParTourEcranStrategie();

        // Buttons start in their non-hover state until the first hover message arrives.
        textureBoutonCarteActuel = textureBoutonCarte;
        textureBoutonEvoActuel = textureBoutonEvo;
        textureBoutonGraineActuel = textureBoutonGraineGrise;
        textureBoutonOptionActuel = textureBoutonOption;
    }


    /// <summary>
    /// All rectangles below are in 1280x720 design units; the matrix maps them to the real screen.
    /// It is restored before the drag icon is drawn, because that icon uses raw pixel coordinates.
    /// </summary>
    public void OnGUI() {

        Matrix4x4 oldValue = GUI.matrix;
        // Scales each axis separately. For example, on 1920x1080 both factors are 1.5, so the
        // group at x 444 lands at x 666; on 1920x720 only x stretches.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1));

        GUI.BeginGroup(new Rect(444, 0, 836, 71));
            // Add the buttons here
            GUI.enabled = enableBoutonsHaut;
            // The tooltip "Carte" is also a message prefix: hovering sends CarteOnMouseOver and
            // leaving sends CarteOnMouseOut. The Evolutions and Options tooltips work the same
            // way.
            if (GUI.Button(new Rect(0,0,172,71), new GUIContent(textureBoutonCarteActuel, "Carte"), skinBoutons.button)) {
                scriptSon.JouerSonPierre();
                Joueurs.vientDEtreCharge = true;
                Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
            }

            if (GUI.Button(new Rect(173, 0, 172, 71), new GUIContent(textureBoutonEvoActuel, "Evolutions"), skinBoutons.button)) {
                scriptSon.JouerSonPierre();
                Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEEVOS);
            }

            // The tooltip is a single space, not empty, so hovering here sets lastTooltip to " ".
            // That value matches no slot, and its " OnMouseOver" message finds no receiver.
            GUI.Button(new Rect(355, 0, 172, 71), new GUIContent(textureBoutonGraineActive, " "), skinBoutons.button);

            if (GUI.Button(new Rect(527, 0, 172, 71), new GUIContent(textureBoutonOptionActuel, "Options"), skinBoutons.button)) {
                scriptSon.JouerSonPierre();
                Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS);
            }
            GUI.enabled = true;
        GUI.EndGroup();

        GUI.BeginGroup(new Rect(0, 0, 443, 134));
            GUI.Button(new Rect(277,15,50,70), textureTemps, skinBoutons.button);
        GUI.EndGroup();

        //affichage du fond et de l'interface
        GUI.DrawTexture(new Rect(0,0, 1280, 720), textureCentrale, ScaleMode.ScaleToFit, true, 0);

        //affichage des graines posées à gauche
        GUI.Button(new Rect(324, 243, 40, 40), new GUIContent(imageEmplacementGraineGauche[0],"HG1"), skinBoutons.button);
        GUI.Button(new Rect(366, 281, 55, 55), new GUIContent(imageEmplacementGraineGauche[1],"HG2"), skinBoutons.button);

        GUI.Button(new Rect(595, 538, 40, 40), new GUIContent(imageEmplacementGraineGauche[2],"BD1"), skinBoutons.button);
        GUI.Button(new Rect(534, 474, 55, 55), new GUIContent(imageEmplacementGraineGauche[3],"BD2"), skinBoutons.button);

        GUI.Button(new Rect(311, 528, 40, 40), new GUIContent(imageEmplacementGraineGauche[4],"BG1"), skinBoutons.button);
        GUI.Button(new Rect(354, 466, 55, 55), new GUIContent(imageEmplacementGraineGauche[5],"BG2"), skinBoutons.button);

        GUI.Button(new Rect(604, 238, 40, 40), new GUIContent(imageEmplacementGraineGauche[6],"HD1"), skinBoutons.button);
        GUI.Button(new Rect(546, 283, 55, 55), new GUIContent(imageEmplacementGraineGauche[7],"HD2"), skinBoutons.button);


        //affichage des graines posées à droite
        GUI.Button(new Rect(1037, 85, 55, 55), new GUIContent(imageEmplacementGraineDroite[0],"0"), skinBoutons.button);
        GUI.Button(new Rect(1037, 160, 55, 55), new GUIContent(imageEmplacementGraineDroite[1],"1"), skinBoutons.button);
        GUI.Button(new Rect(1037, 233, 55, 55), new GUIContent(imageEmplacementGraineDroite[2],"2"), skinBoutons.button);
        GUI.Button(new Rect(1037, 306, 55, 55), new GUIContent(imageEmplacementGraineDroite[3],"3"), skinBoutons.button);
        GUI.Button(new Rect(1037, 380, 55, 55), new GUIContent(imageEmplacementGraineDroite[4],"4"), skinBoutons.button);
        GUI.Button(new Rect(1037, 454, 55, 55), new GUIContent(imageEmplacementGraineDroite[5],"5"), skinBoutons.button);
        GUI.Button(new Rect(1037, 526, 55, 55), new GUIContent(imageEmplacementGraineDroite[6],"6"), skinBoutons.button);
        GUI.Button(new Rect(1037, 598, 55, 55), new GUIContent(imageEmplacementGraineDroite[7],"7"), skinBoutons.button);
    
        // This pass paints the slots over the background image drawn above, because IMGUI paints
        // in call order. The tooltips are the same strings that PrendreGraine and PoserGraine
        // test.
        GUI.Button(new Rect(324, 243, 40, 40), new GUIContent(imageEmplacementGraineGauche[0],"HG1"), skinBoutons.button);
        GUI.Button(new Rect(366, 281, 55, 55), new GUIContent(imageEmplacementGraineGauche[1],"HG2"), skinBoutons.button);

        GUI.Button(new Rect(595, 538, 40, 40), new GUIContent(imageEmplacementGraineGauche[2],"BD1"), skinBoutons.button);
        GUI.Button(new Rect(534, 474, 55, 55), new GUIContent(imageEmplacementGraineGauche[3],"BD2"), skinBoutons.button);

        GUI.Button(new Rect(311, 528, 40, 40), new GUIContent(imageEmplacementGraineGauche[4],"BG1"), skinBoutons.button);
        GUI.Button(new Rect(354, 466, 55, 55), new GUIContent(imageEmplacementGraineGauche[5],"BG2"), skinBoutons.button);

        GUI.Button(new Rect(604, 238, 40, 40), new GUIContent(imageEmplacementGraineGauche[6],"HD1"), skinBoutons.button);
        GUI.Button(new Rect(546, 283, 55, 55), new GUIContent(imageEmplacementGraineGauche[7],"HD2"), skinBoutons.button);


        //affichage des graines posées à droite
        GUI.Button(new Rect(1037, 85, 55, 55), new GUIContent(imageEmplacementGraineDroite[0],"0"), skinBoutons.button);
        GUI.Button(new Rect(1037, 160, 55, 55), new GUIContent(imageEmplacementGraineDroite[1],"1"), skinBoutons.button);
        GUI.Button(new Rect(1037, 233, 55, 55), new GUIContent(imageEmplacementGraineDroite[2],"2"), skinBoutons.button);
        GUI.Button(new Rect(1037, 306, 55, 55), new GUIContent(imageEmplacementGraineDroite[3],"3"), skinBoutons.button);
        GUI.Button(new Rect(1037, 380, 55, 55), new GUIContent(imageEmplacementGraineDroite[4],"4"), skinBoutons.button);
        GUI.Button(new Rect(1037, 454, 55, 55), new GUIContent(imageEmplacementGraineDroite[5],"5"), skinBoutons.button);
        GUI.Button(new Rect(1037, 526, 55, 55), new GUIContent(imageEmplacementGraineDroite[6],"6"), skinBoutons.button);
        GUI.Button(new Rect(1037, 598, 55, 55), new GUIContent(imageEmplacementGraineDroite[7],"7"), skinBoutons.button);

        // Groupe des infos en haut a gauche
        GUI.BeginGroup(new Rect(0, 0, 443, 134));
            /***BARRE DES INFORMATIONS***/
            //affichage de l'image de fond du temps restant, score, infamie, etc...
            GUI.DrawTexture(new Rect(0, 0, 443, 134), textureHautGauche);
			//affichage des infamies
			GUI.Label(new Rect(104, 26, 60, 22), infamieAAfficher.ToString(), texteStyleHaut);
			// These labels show the cached fields, which change only in Start or
			// SetValeursAffichageInfamie. The remaining-time label below calls Joueurs.GetTemps on
			// every OnGUI call instead.
			GUI.Label(new Rect(162, 26, 60, 22), infamieMaxAAfficher.ToString(), texteStyleHaut);
			GUI.Label(new Rect(104, 60, 60, 22), infamieParTourAAfficher.ToString(), texteStyleHaut);

			//affichage du temps restant
			GUI.Label(new Rect(338, 37, 60, 22), Joueurs.GetTemps().ToString(), texteStyleHaut);
			//affichage de la bordure de chrono
			GUI.Button(new Rect(277,15,50,70), textureTemps, skinBoutons.button);
			/***FIN DE BARRE DES INFORMATIONS***/
		GUI.EndGroup();

        // Groupe des boutons en haut
        GUI.BeginGroup(new Rect(444, 0, 836, 71));
            // Add the buttons here
            GUI.Button(new Rect(0,0,172,71), new GUIContent(textureBoutonCarteActuel, "Carte"), skinBoutons.button);
            // This pass paints the top buttons above the background texture. Its return values are
            // ignored, so scene loading happens only in the first group.
            GUI.Button(new Rect(173, 0, 172, 71), new GUIContent(textureBoutonEvoActuel, "Evolutions"), skinBoutons.button);
            GUI.Button(new Rect(355, 0, 172, 71), new GUIContent(textureBoutonGraineActive, " "), skinBoutons.button);
            GUI.Button(new Rect(527, 0, 172, 71), new GUIContent(textureBoutonOptionActuel, "Options"), skinBoutons.button);
        GUI.EndGroup();

        // Restores the caller's matrix so the drag icon below is positioned in unscaled screen
        // pixels.
        GUI.matrix = oldValue;

        if (GUI.tooltip != string.Empty)
            tooltipActuel = GUI.tooltip;

        //Debug pour le drag & drop
        if(iconeSousSouris!=null){
            // The icon is 80x80 and centred on the cursor. With the mouse at (500, 300) from the
            // top-left, it covers (460, 260) to (540, 340).
            position = RecupererPosition();
            GUI.DrawTexture(new Rect(position.x-40, position.y-40, 80, 80),iconeSousSouris);
        }

        // Mouse over events
        if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
        {
            // Runs only on Repaint, and only when the tooltip changed, so each change fires once.
            // For example, moving from "Carte" to "Evolutions" sends CarteOnMouseOut and then
            // EvolutionsOnMouseOver. Slot tooltips such as "3" send "3OnMouseOver", which has no
            // receiver; DontRequireReceiver avoids an error for those.
            if (lastTooltip != string.Empty)
                this.SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
            if (GUI.tooltip != string.Empty)
                this.SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);

            // Because this is updated only at Repaint, Update and the drag methods always see the
            // tooltip from the last painted frame.
            lastTooltip = GUI.tooltip;
        }
    }

    /// <summary>
    /// A press picks up and a release drops. Because of the else, a frame that reports both only
    /// handles the press.
    /// </summary>
    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            PrendreGraine();
        }
        else
            if (Input.GetMouseButtonUp(0))
            {
                PoserGraine();
            }
    }


    /// <summary>
    /// Picks up a seed only when nothing is carried and the hovered slot holds iconeGraine. For
    /// example, with lastTooltip "BG1" and slot 4 filled, slot 4 becomes null, the seed follows the
    /// mouse, and Joueurs.EnleverGraine(4) is called. A pickup from the right column does not
    /// notify Joueurs.
    /// </summary>
    private void PrendreGraine()
    {
        position = RecupererPosition();

        // The else below belongs to the digit check, so the placement-slot branch also runs only
        // while nothing is carried.
        if (iconeSousSouris == null)
            if(lastTooltip=="0" || lastTooltip == "1" || lastTooltip == "2" || lastTooltip == "3"
               || lastTooltip == "4" || lastTooltip == "5" || lastTooltip == "6" || lastTooltip == "7")
            {
                // lastTooltip was just checked to be one of "0" to "7", so the parsed index is 0
                // to 7.
                if(imageEmplacementGraineDroite[Convert.ToInt32(lastTooltip)] == iconeGraine){
                    iconeSousSouris = (iconeGraine);
                    imageEmplacementGraineDroite[Convert.ToInt32(lastTooltip)] = null;
                }
            }
            else
                if(lastTooltip == "HG1" || lastTooltip == "HG2" || lastTooltip == "HD1" || lastTooltip == "HD2" ||
                    lastTooltip == "BG1" || lastTooltip == "BG2" || lastTooltip == "BD1" || lastTooltip == "BD2")
                {
                    if(lastTooltip == "HG1" && imageEmplacementGraineGauche[0] == iconeGraine){
                        iconeSousSouris = (iconeGraine);
                        imageEmplacementGraineGauche[0] = null;
                        Joueurs.EnleverGraine(0);
                    }
                    else
                        if(lastTooltip == "HG2" && imageEmplacementGraineGauche[1] == iconeGraine){
                            iconeSousSouris = (iconeGraine);
                            imageEmplacementGraineGauche[1] = null;
                            Joueurs.EnleverGraine(1);
                        }
                        else
                            if(lastTooltip == "HD1" && imageEmplacementGraineGauche[6] == iconeGraine){
                                iconeSousSouris = iconeGraine;
                                imageEmplacementGraineGauche[6] = null;
                                Joueurs.EnleverGraine(6);
                            }
                            else
                                if(lastTooltip == "HD2" && imageEmplacementGraineGauche[7] == iconeGraine){
                                    iconeSousSouris = (iconeGraine);
                                    imageEmplacementGraineGauche[7] = null;
                                    Joueurs.EnleverGraine(7);
                                }
                                else
                                    if(lastTooltip == "BG1" && imageEmplacementGraineGauche[4] == iconeGraine){
                                        iconeSousSouris = iconeGraine;
                                        imageEmplacementGraineGauche[4] = null;
                                        Joueurs.EnleverGraine(4);
                                    }
                                    else
                                        if(lastTooltip == "BG2" && imageEmplacementGraineGauche[5] == iconeGraine){
                                            iconeSousSouris = (iconeGraine);
                                            imageEmplacementGraineGauche[5] = null;
                                            Joueurs.EnleverGraine(5);
                                        }
                                        else
                                            if(lastTooltip == "BD1" && imageEmplacementGraineGauche[2] == iconeGraine){
                                                iconeSousSouris = (iconeGraine);
                                                imageEmplacementGraineGauche[2] = null;
                                                Joueurs.EnleverGraine(2);
                                            }
                                            else
                                                if(lastTooltip == "BD2" && imageEmplacementGraineGauche[3] == iconeGraine){
                                                    iconeSousSouris = (iconeGraine);
                                                    imageEmplacementGraineGauche[3] = null;
                                                    Joueurs.EnleverGraine(3);
                                                }
                }
    }


    /// <summary>
    /// Drops the carried seed only into an empty slot under the mouse. If that slot is occupied,
    /// the seed stays on the cursor until a later release succeeds. The final else only runs when
    /// the tooltip is neither a digit nor a placement-slot name, and it sends the seed back to the
    /// free column.
    /// </summary>
    private void PoserGraine()
    {
        if(iconeSousSouris != null){
            if(lastTooltip=="0" || lastTooltip == "1" || lastTooltip == "2" || lastTooltip == "3"
               || lastTooltip == "4" || lastTooltip == "5" || lastTooltip == "6" || lastTooltip == "7")
            {
                // A drop into the right column updates only the array, with no Joueurs call,
                // matching the right-column pickup.
                if(imageEmplacementGraineDroite[Convert.ToInt32(lastTooltip)] == null){
                    iconeSousSouris = (null);
                    imageEmplacementGraineDroite[Convert.ToInt32(lastTooltip)] = iconeGraine;
                    scriptSon.JouerSonBois();
                }
            }
            else
                if(lastTooltip == "HG1" || lastTooltip == "HG2" || lastTooltip == "HD1" || lastTooltip == "HD2" ||
                    lastTooltip == "BG1" || lastTooltip == "BG2" || lastTooltip == "BD1" || lastTooltip == "BD2")
                {
                    if(lastTooltip == "HG1" && imageEmplacementGraineGauche[0] == null){
                        iconeSousSouris = (null);
                        imageEmplacementGraineGauche[0] = iconeGraine;
                        // Uses the same tooltip-to-index mapping as PrendreGraine, so a seed
                        // lifted from "HG1" and dropped back reports index 0 both ways.
                        Joueurs.PoserGraine(0);
                        scriptSon.JouerSonBois();
                    }
                    else
                        if(lastTooltip == "HG2" && imageEmplacementGraineGauche[1] == null){
                            iconeSousSouris = (null);
                            imageEmplacementGraineGauche[1] = iconeGraine;
                            Joueurs.PoserGraine(1);
                            scriptSon.JouerSonBois();
                        }
                        else
                            if(lastTooltip == "HD1" && imageEmplacementGraineGauche[6] == null){
                                iconeSousSouris = (null);
                                imageEmplacementGraineGauche[6] = iconeGraine;
                                Joueurs.PoserGraine(6);
                                scriptSon.JouerSonBois();
                            }
                            else
                                if(lastTooltip == "HD2" && imageEmplacementGraineGauche[7] == null){
                                    iconeSousSouris = (null);
                                    imageEmplacementGraineGauche[7] = iconeGraine;
                                    Joueurs.PoserGraine(7);
                                    scriptSon.JouerSonBois();
                                }
                                else
                                    if(lastTooltip == "BG1" && imageEmplacementGraineGauche[4] == null){
                                        iconeSousSouris = (null);
                                        imageEmplacementGraineGauche[4] = iconeGraine;
                                        Joueurs.PoserGraine(4);
                                        scriptSon.JouerSonBois();
                                    }
                                    else
                                        if(lastTooltip == "BG2" && imageEmplacementGraineGauche[5] == null){
                                            iconeSousSouris = (null);
                                            imageEmplacementGraineGauche[5] = iconeGraine;
                                            Joueurs.PoserGraine(5);
                                            scriptSon.JouerSonBois();
                                        }
                                        else
                                            if(lastTooltip == "BD1" && imageEmplacementGraineGauche[2] == null){
                                                iconeSousSouris = (null);
                                                imageEmplacementGraineGauche[2] = iconeGraine;
                                                Joueurs.PoserGraine(2);
                                                scriptSon.JouerSonBois();
                                            }
                                            else
                                                if(lastTooltip == "BD2" && imageEmplacementGraineGauche[3] == null){
                                                    iconeSousSouris = (null);
                                                    imageEmplacementGraineGauche[3] = iconeGraine;
                                                    Joueurs.PoserGraine(3);
                                                    scriptSon.JouerSonBois();
                                                }
                }
                else
                    ResetDragAndDrop();
        }
    }

    /// <summary>
    /// Input.mousePosition counts y from the bottom, while GUI counts from the top. With a screen
    /// height of 720, a mouse y of 700 becomes 20.
    /// </summary>
    private Vector2 RecupererPosition()
    {
        return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
    }

    /// <summary>
    /// Puts the carried seed into the first empty right slot. For example, with slots 0 to 2 filled
    /// it lands in slot 3. If all eight are full, the loop ends and iconeSousSouris stays set, so
    /// the seed remains on the cursor.
    /// </summary>
    private void ResetDragAndDrop()
    {
        position = Vector2.zero;
		for (int i = 0; i < 8; i++) {
			if (imageEmplacementGraineDroite [i] == null) {
				iconeSousSouris = null;
				imageEmplacementGraineDroite [i] = iconeGraine;
				break;
			}
		}
	}

    /// <summary>
    /// Both arrays hold 8 entries, so this relies on Joueurs.nombreGrainesMax being at most 8 and
    /// on GetEmplacementGraines returning at least that many flags.
    /// </summary>
    private void GestionAffichageGraines()
    {		
		bool[] emplacementsOccupes = Joueurs.GetEmplacementGraines();

		for(int i = 0;i < Joueurs.nombreGrainesMax; ++i)
			if (emplacementsOccupes[i] == true)
				imageEmplacementGraineGauche[i] = iconeGraine;
			else
				imageEmplacementGraineGauche[i] = null;

		// The right column is filled from the top by count, not by position. For example, j = 3
		// fills slots 0 to 2 and clears slots 3 to 7.
		int j = Joueurs.GetNombreGrainesLibres ();
		
		for(int i = 0;i < Joueurs.nombreGrainesMax; ++i)
			if (i < j)
				imageEmplacementGraineDroite [i] = iconeGraine;
			else
				imageEmplacementGraineDroite [i] = null;
	}

    /// <summary>
    /// EgaliserInfamies must run first so that the refresh reads the updated values from Joueurs.
    /// </summary>
    private void MajInfamie()
    {
        Joueurs.EgaliserInfamies();
        SetValeursAffichageInfamie();
    }


    /// <summary>
    /// Uses the plain getters rather than the ...EcranStrategie ones that Start reads.
    /// </summary>
    private void SetValeursAffichageInfamie()
    {
        infamieAAfficher = Joueurs.GetInfamieActuelle();
        infamieParTourAAfficher = Joueurs.GetInfamieParTour();
        infamieMaxAAfficher = Joueurs.GetInfamieMaxActuelle();
    }

    /// <summary>
    /// Called by name through SendMessage from OnGUI as tooltip + "OnMouseOver". Renaming a
    /// top-button tooltip therefore requires renaming its handler pair as well.
    /// </summary>
    public void CarteOnMouseOver() {
        textureBoutonCarteActuel = textureBoutonCarteSurvole;
    }
    
    public void CarteOnMouseOut() {
        textureBoutonCarteActuel = textureBoutonCarte;
    }
    
    public void EvolutionsOnMouseOver() {
        textureBoutonEvoActuel = textureBoutonEvoSurvole;
    }
    
    public void EvolutionsOnMouseOut() {
        textureBoutonEvoActuel = textureBoutonEvo;
    }
    
    public void OptionsOnMouseOver() {
        textureBoutonOptionActuel = textureBoutonOptionSurvole;
    }
    
    public void OptionsOnMouseOut() {
        textureBoutonOptionActuel = textureBoutonOption;
    }
}

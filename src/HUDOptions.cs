/*
 * Drives an options screen drawn with Unity's immediate-mode GUI on a 1280x720 virtual canvas. It
 * lets the player choose resolution, quality, volume and language, and rebind twelve keys. The
 * choices are made in OnGUI and applied in LateUpdate. Key bindings are copied from CONSTANTES
 * into a local array in Start and written back by RenvoiTouches only when the player leaves
 * through a navigation button or Quitter. Hover images are swapped by tooltip-named SendMessage
 * calls such as "CarteOnMouseOver". Save and load are handed to a PauseMenu component found by
 * name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HUDOptions : MonoBehaviour
{
	public int a = 0;

	public int b = 0;

	public int c = 0;

	public int d = 0;

	public int e = 0;

	public int f = 0;

	public int g = 0;

	public int x = 0;

	public int y = 0;

	public int z = 0;

	public int w = 0;

	public GUISkin skinBoutons;

	/// <summary>
	/// When set, this texture is drawn centred on the mouse cursor at the end of OnGUI, in real
	/// screen pixels.
	/// </summary>
	private Texture2D iconeSousSouris;

	private Vector2 position;

	private Texture2D textureCentrale;

	public Texture2D textureCentraleFR;

	public Texture2D textureCentraleEN;

	/// <summary>
	/// Infamy figures shown in the top-left panel; they are read from Joueurs once in Start and not
	/// refreshed afterwards.
	/// </summary>
	private int infamieAAfficher;

	private int infamieParTourAAfficher;

	private int infamieMaxAAfficher;

	private GUIStyle texteStyleHaut;

	public Font fontDroite;

	public Texture2D textureBoutonCarte;

	public Texture2D textureBoutonCarteGrise;

	public Texture2D textureBoutonCarteSurvole;

	/// <summary>
	/// Each field ending in Actuel holds the image currently drawn for a button; the mouse-over and
	/// mouse-out handlers switch it between the normal and hover textures.
	/// </summary>
	private Texture2D textureBoutonCarteActuel;

	public Texture2D textureBoutonEvo;

	public Texture2D textureBoutonEvoGrise;

	public Texture2D textureBoutonEvoSurvole;

	private Texture2D textureBoutonEvoActuel;

	public Texture2D textureBoutonGraine;

	public Texture2D textureBoutonGraineGrise;

	public Texture2D textureBoutonGraineSurvole;

	private Texture2D textureBoutonGraineActuel;

	public Texture2D textureBoutonOption;

	public Texture2D textureBoutonOptionGrise;

	public Texture2D textureBoutonOptionSurvole;

	private Texture2D textureBoutonOptionActuel;

	public Texture2D textureHautGauche;

	public Texture2D textureTemps;

	private GUIStyle listStyle;

	public GUISkin listStyleSkin;

	public Color couleurListes;

	/// <summary>
	/// Entry 0 is a header label and the later entries are resolution strings, so the list has at
	/// most six entries.
	/// </summary>
	private GUIContent[] listRes;

	private ComboBox comboBoxControlRes = new ComboBox();

	/// <summary>
	/// Index into listRes returned by its combo box; 0 means the header is shown and no resolution
	/// has been picked.
	/// </summary>
	private int selectedItemIndexRes;

	/// <summary>
	/// Cached copy of Screen.resolutions; LateUpdate maps a listRes index back into this array.
	/// </summary>
	private Resolution[] resolutions;

	private GUIContent[] listQualites;

	private ComboBox comboBoxControlQualite = new ComboBox();

	private int selectedItemIndexQualite;

	private string[] qualites;

	/// <summary>
	/// Slider value in the range 0 to 1; LateUpdate copies it into AudioListener.volume every
	/// frame.
	/// </summary>
	private float audioSlide;

	public GUISkin skinSlider;

	private GUIContent[] listLangues;

	private ComboBox comboBoxControlLangue = new ComboBox();

	private int selectedItemIndexLangue;

	private string[] langues;

	/// <summary>
	/// Language codes parallel to langues; index n here matches listLangues entry n + 1.
	/// </summary>
	private string[] valeursLangues;

	private int tooltip = 0;

	private GUIStyle texteStylePetitsPanneaux;

	/// <summary>
	/// Tooltip seen at the previous repaint; a change in it triggers the OnMouseOut and OnMouseOver
	/// messages.
	/// </summary>
	private string lastTooltip = string.Empty;

	private Texture2D textureBoutonSauverActuel;

	public Texture2D textureBoutonSauver;

	public Texture2D textureBoutonSauverSurvole;

	private Texture2D textureBoutonChargerActuel;

	public Texture2D textureBoutonCharger;

	public Texture2D textureBoutonChargerSurvole;

	public Texture2D textureBoutonQuitter;

	/// <summary>
	/// Component on the save object found in Start; it must be set before Resume, AfficherSauver or
	/// AfficherCharger run.
	/// </summary>
	private PauseMenu scriptSauvegarde;

	private GUIStyle texteStyle;

	/// <summary>
	/// Set when a key button is clicked; it is one of the conditions for accepting the next key
	/// press as a binding.
	/// </summary>
	private bool estSelect;

	/// <summary>
	/// Index 0 to 11 of the key being rebound, or -1 when no key is waiting for input.
	/// </summary>
	private int indiceCle;

	/// <summary>
	/// Working copy of the twelve configurable keys: 0 to 3 are the directions, 4 to 7 are TOUR1 to
	/// TOUR4, and 8 to 11 are POUVOIR1 to POUVOIR4.
	/// </summary>
	private KeyCode[] equivalenceCle;

	private string[] labels;

	/// <summary>
	/// Per-button image for the twelve key buttons; the GeneriqueNOnMouseOver and
	/// GeneriqueNOnMouseOut handlers swap entry N.
	/// </summary>
	private Texture2D[] textureBoutonGeneriqueActuel;

	public Texture2D textureBoutonGenerique;

	public Texture2D textureBoutonGeneriqueOver;

	private GUIStyle texteStyleBoutons;

	public Texture2D imageLoading;

	/// <summary>
	/// Frames of the loading spinner; LateUpdate picks one from the elapsed time and
	/// framesPerSecond.
	/// </summary>
	public Texture2D[] imagesQuiTournent;

	private Texture2D imagesQuiTourneActuelle;

	public int framesPerSecond;

	public Texture2D quitter;

	public Texture2D quitterSurvole;

	private Texture2D quitterActuel;

	/// <summary>
	/// When true, the yes/no quit dialog is drawn and its buttons respond.
	/// </summary>
	private bool confirmationQuitter;

	private Texture2D boutonOuiActuel;

	private Texture2D boutonOui;

	public Texture2D boutonOuiFR;

	public Texture2D boutonOuiEN;

	private Texture2D boutonOuiSurvole;

	public Texture2D boutonOuiSurvoleFR;

	public Texture2D boutonOuiSurvoleEN;

	private Texture2D fondConfirmation;

	public Texture2D fondConfirmationFR;

	public Texture2D fondConfirmationEN;

	private Texture2D boutonNonActuel;

	private Texture2D boutonNon;

	public Texture2D boutonNonFR;

	public Texture2D boutonNonEN;

	private Texture2D boutonNonSurvole;

	public Texture2D boutonNonSurvoleFR;

	public Texture2D boutonNonSurvoleEN;

	public void Start()
	{
		// Reads the volume before any early return, so LateUpdate does not overwrite
		// AudioListener.volume with 0 even if the rest of Start is skipped.
		audioSlide = AudioListener.volume;
		// In a direct pass the scene jumps straight to the menu scene and nothing else is set up.
		if (StatiquesSaves.passageDirect)
		{
			Application.LoadLevel(CONSTANTES.NOMSCENEMENU);
			return;
		}
		// The lookup must come before Resume, which starts a coroutine taken from this component.
		scriptSauvegarde = (PauseMenu)GameObject.Find(CONSTANTES.SAUVEGARDE).GetComponent(typeof(PauseMenu));
		if (StatiquesSaves.estResume)
		{
			Resume();
		}
		// No key is being rebound at first.
		indiceCle = -1;
		textureBoutonGeneriqueActuel = new Texture2D[12];
		for (int i = 0; i < 12; i++)
		{
			textureBoutonGeneriqueActuel[i] = textureBoutonGenerique;
		}
		// While LevelSerializer is deserializing, the remaining setup (styles, lists, key
		// bindings, localized textures) is skipped.
		if (LevelSerializer.IsDeserializing)
		{
			return;
		}
		texteStylePetitsPanneaux = new GUIStyle();
		texteStylePetitsPanneaux.font = fontDroite;
		texteStylePetitsPanneaux.fontSize = 18;
		texteStylePetitsPanneaux.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
		texteStylePetitsPanneaux.alignment = TextAnchor.UpperCenter;
		texteStyleHaut = new GUIStyle();
		texteStyleHaut.font = fontDroite;
		texteStyleHaut.fontSize = 20;
		texteStyleHaut.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
		texteStyleHaut.alignment = TextAnchor.UpperCenter;
		infamieAAfficher = Joueurs.GetInfamieActuelleEcranStrategie();
		infamieMaxAAfficher = Joueurs.GetInfamieMaxEcranStrategie();
		infamieParTourAAfficher = Joueurs.GetInfamieParTourEcranStrategie();
		// The map and seed button images are fetched from the LanguageManager so that they match
		// the current language; LateUpdate fetches them again when the language changes.
		textureBoutonCarte = (LanguageManager.Instance.GetTexture("BoutonStratCarte") as Texture2D);
		textureBoutonCarteGrise = (LanguageManager.Instance.GetTexture("BoutonStratCarteGrise") as Texture2D);
		textureBoutonCarteSurvole = (LanguageManager.Instance.GetTexture("BoutonStratCarteSurvole") as Texture2D);
		textureBoutonGraine = (LanguageManager.Instance.GetTexture("BoutonStratGraines") as Texture2D);
		textureBoutonGraineGrise = (LanguageManager.Instance.GetTexture("BoutonStratGrainesGrise") as Texture2D);
		textureBoutonGraineSurvole = (LanguageManager.Instance.GetTexture("BoutonStratGrainesSurvole") as Texture2D);
		textureBoutonCarteActuel = textureBoutonCarte;
		textureBoutonEvoActuel = textureBoutonEvo;
		textureBoutonGraineActuel = textureBoutonGraine;
		// The options button always shows its grey image, because this screen is the options
		// screen.
		textureBoutonOptionActuel = textureBoutonOptionGrise;
		quitterActuel = quitter;
		textureBoutonSauverActuel = textureBoutonSauver;
		textureBoutonChargerActuel = textureBoutonCharger;
		texteStyle = new GUIStyle();
		texteStyle.font = fontDroite;
		texteStyle.fontSize = 24;
		texteStyle.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
		texteStyleBoutons = new GUIStyle();
		texteStyleBoutons.font = fontDroite;
		texteStyleBoutons.fontSize = 15;
		texteStyleBoutons.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
		texteStyleBoutons.alignment = TextAnchor.MiddleCenter;
		resolutions = Screen.resolutions;
		// With fewer than five modes, every mode is listed after the header; otherwise only the
		// last five are.
		if (resolutions.Length < 5)
		{
			listRes = new GUIContent[resolutions.Length + 1];
			listRes[0] = new GUIContent(LanguageManager.Instance.GetTextValue("Resolution"));
			for (int j = 0; j < resolutions.Length; j++)
			{
				string texteRes = resolutions[j].width + "X" + resolutions[j].height;
				listRes[j + 1] = new GUIContent(texteRes);
			}
		}
		else
		{
			listRes = new GUIContent[6];
			listRes[0] = new GUIContent(LanguageManager.Instance.GetTextValue("Resolution"));
			int indiceRes = 0;
			// Example: with 8 modes, k runs from 3 to 7 and fills listRes[1] to listRes[5];
			// LateUpdate reverses this offset.
			for (int k = resolutions.Length - 5; k < resolutions.Length; k++)
			{
				string texteRes = resolutions[k].width + "X" + resolutions[k].height;
				listRes[indiceRes + 1] = new GUIContent(texteRes);
				indiceRes++;
			}
		}
		qualites = QualitySettings.names;
		// Quality entries follow the header in QualitySettings.names order, so combo index n
		// selects quality level n - 1.
		listQualites = new GUIContent[qualites.Length + 1];
		listQualites[0] = new GUIContent(LanguageManager.Instance.GetTextValue("Qualite"));
		for (int l = 0; l < qualites.Length; l++)
		{
			listQualites[l + 1] = new GUIContent(qualites[l]);
		}
		langues = new string[2];
		langues = new string[2]
		{
			"English",
			"Français"
		};
		valeursLangues = new string[2];
		valeursLangues = new string[2]
		{
			"en",
			"fr"
		};
		listLangues = new GUIContent[3];
		listLangues[0] = new GUIContent(LanguageManager.Instance.GetTextValue("Langue"));
		// Fills the language entries after the header from langues; the array has room for two
		// names.
		for (int m = 0; m < CONSTANTES.NOMBRELANGUES; m++)
		{
			listLangues[m + 1] = new GUIContent(langues[m]);
		}
		listStyle = new GUIStyle();
		listStyle.normal.textColor = couleurListes;
		// Builds two solid 2x2 textures, one for the normal list background and one for the hover
		// background; Apply uploads the SetPixels data so the GUI can draw them.
		Texture2D textureFond = new Texture2D(2, 2);
		Texture2D textureSurvol = new Texture2D(2, 2);
		Color[] pixelsSurvol = new Color[4];
		Color[] pixelsFond = new Color[4];
		Color couleurFond = new Color(0.82f, 0.78f, 0.35f, 1f);
		int p = 0;
		for (int nbPixelsFond = pixelsFond.Length; p < nbPixelsFond; p++)
		{
			pixelsFond[p] = couleurFond;
		}
		textureFond.SetPixels(pixelsFond);
		textureFond.Apply();
		int q = 0;
		for (int nbPixelsSurvol = pixelsSurvol.Length; q < nbPixelsSurvol; q++)
		{
			pixelsSurvol[q] = Color.white;
		}
		textureSurvol.SetPixels(pixelsSurvol);
		textureSurvol.Apply();
		listStyle.normal.background = textureFond;
		listStyle.hover.background = textureSurvol;
		listStyle.onHover.background = textureSurvol;
		// The chained assignments set all four padding sides to 4 and all four border sides to 2.
		listStyle.padding.left = (listStyle.padding.right = (listStyle.padding.top = (listStyle.padding.bottom = 4)));
		listStyle.border.left = (listStyle.border.right = (listStyle.border.top = (listStyle.border.bottom = 2)));
		audioSlide = AudioListener.volume;
		estSelect = false;
		equivalenceCle = new KeyCode[CONSTANTES.NOMBRETOUCHESPARAMETRABLES];
		labels = new string[CONSTANTES.NOMBRETOUCHESPARAMETRABLES];
		// Loads the current bindings from CONSTANTES into equivalenceCle and fills the labels from
		// the LanguageManager.
		CalculEquivalences();
		// Only the code "fr" selects the French images; any other language gets the English set.
		if (LanguageManager.Instance.language == "fr")
		{
			textureCentrale = textureCentraleFR;
			fondConfirmation = fondConfirmationFR;
			boutonNon = boutonNonFR;
			boutonNonSurvole = boutonNonSurvoleFR;
			boutonOui = boutonOuiFR;
			boutonOuiSurvole = boutonOuiSurvoleFR;
		}
		else
		{
			textureCentrale = textureCentraleEN;
			fondConfirmation = fondConfirmationEN;
			boutonNon = boutonNonEN;
			boutonNonSurvole = boutonNonSurvoleEN;
			boutonOui = boutonOuiEN;
			boutonOuiSurvole = boutonOuiSurvoleEN;
		}
		boutonNonActuel = boutonNon;
		boutonOuiActuel = boutonOui;
	}

	public void OnGUI()
	{
		Matrix4x4 matrix = GUI.matrix;
		// Scales the 1280x720 layout to the real screen; on 1920x1080 both factors are 1.5, so a
		// rectangle at x 444 is drawn at pixel 666.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1280f, (float)Screen.height / 720f, 1f));
		Event current = Event.current;
		// While a resume or direct pass is pending, only the loading image and the spinner frame
		// chosen in LateUpdate are drawn.
		if (StatiquesSaves.estResume || StatiquesSaves.passageDirect)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 1280f, 720f), imageLoading, ScaleMode.ScaleToFit, true, 0f);
			GUI.DrawTexture(new Rect(560f, 365f, 160f, 160f), imagesQuiTourneActuelle, ScaleMode.ScaleToFit, true, 0f);
		}
		else
		{
			// The navigation bar and time button are drawn here to take clicks; they are drawn
			// again near the end so that they appear on top of the central texture.
			if (!Joueurs.chargementDirect)
			{
				GUI.BeginGroup(new Rect(444f, 0f, 836f, 71f));
				if (GUI.Button(new Rect(0f, 0f, 172f, 71f), new GUIContent(textureBoutonCarteActuel, "Carte"), skinBoutons.button))
				{
					// Every navigation button calls RenvoiTouches before loading its scene, so
					// rebound keys reach CONSTANTES only when the player leaves this way.
					Joueurs.vientDEtreCharge = true;
					RenvoiTouches();
					Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);
				}
				if (GUI.Button(new Rect(173f, 0f, 172f, 71f), new GUIContent(textureBoutonEvoActuel, "Evolutions"), skinBoutons.button))
				{
					RenvoiTouches();
					Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEEVOS);
				}
				// With no seeds, the seed button is drawn grey and its click is ignored.
				if (Joueurs.GetNombreGraines() > 0)
				{
					if (GUI.Button(new Rect(355f, 0f, 172f, 71f), new GUIContent(textureBoutonGraineActuel, "Graines"), skinBoutons.button))
					{
						RenvoiTouches();
						Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES);
					}
				}
				else
				{
					GUI.Button(new Rect(355f, 0f, 172f, 71f), new GUIContent(textureBoutonGraineGrise, "Graines"), skinBoutons.button);
				}
				// The options button is shown with no click action, since it stands for this
				// screen.
				GUI.Button(new Rect(527f, 0f, 172f, 71f), textureBoutonOptionActuel, skinBoutons.button);
				GUI.EndGroup();
				GUI.BeginGroup(new Rect(0f, 0f, 443f, 134f));
				GUI.Button(new Rect(277f, 15f, 50f, 70f), textureTemps, skinBoutons.button);
				GUI.EndGroup();
			}
			// The dialog buttons are handled here; they are drawn again later so that they appear
			// above the options panel.
			if (confirmationQuitter)
			{
				GUI.DrawTexture(new Rect(458f, 276f, 348f, 162f), fondConfirmation, ScaleMode.StretchToFill, true, 0f);
				if (GUI.Button(new Rect(457f, 360f, 173f, 72f), new GUIContent(boutonOuiActuel, "Oui"), skinBoutons.button))
				{
					Quitter();
				}
				if (GUI.Button(new Rect(630f, 360f, 173f, 72f), new GUIContent(boutonNonActuel, "Non"), skinBoutons.button))
				{
					confirmationQuitter = false;
				}
			}
			GUI.DrawTexture(new Rect(0f, 0f, 1280f, 720f), textureCentrale, ScaleMode.ScaleToFit, true, 0f);
			if (GUI.Button(new Rect(968f, 524f, 260f, 138f), new GUIContent(quitterActuel, "Quitter"), skinBoutons.button))
			{
				// A direct load has nothing in progress to lose, so Quit skips the confirmation.
				if (Joueurs.chargementDirect)
				{
					Quitter();
				}
				else
				{
					confirmationQuitter = true;
				}
			}
			GUILayout.BeginArea(new Rect(0f, 0f, 1280f, 720f));
			GUI.skin = skinSlider;
			texteStyle.alignment = TextAnchor.UpperCenter;
			texteStyle.fontSize = 20;
			// The current resolution and quality are shown as labels above the combo boxes, which
			// start on their header entries.
			GUI.Label(new Rect(682f, 260f, 100f, 21f), Screen.currentResolution.width + "X" + Screen.currentResolution.height, texteStyle);
			texteStyle.fontSize = 24;
			GUI.Label(new Rect(813f, 257f, 100f, 21f), QualitySettings.names[QualitySettings.GetQualityLevel()], texteStyle);
			GUI.Label(new Rect(738f, 537f, 100f, 30f), "Volume", texteStyle);
			texteStyle.alignment = TextAnchor.UpperLeft;
			// Each combo box returns the chosen index; LateUpdate applies any index that is not 0.
			selectedItemIndexQualite = comboBoxControlQualite.List(new Rect(814f, 299f, 100f, 20f), listQualites[selectedItemIndexQualite].text, listQualites, listStyle);
			selectedItemIndexRes = comboBoxControlRes.List(new Rect(685f, 299f, 100f, 20f), listRes[selectedItemIndexRes].text, listRes, listStyle);
			audioSlide = GUI.HorizontalSlider(new Rect(729f, 577f, 120f, 30f), audioSlide, 0f, 1f, "Slider1", "Slider1Thumb");
			GUI.Label(new Rect(700f, 602f, 100 + c, 30f), LanguageManager.Instance.GetTextValue("LangueActuelle") + " : " + LanguageManager.Instance.language, texteStyle);
			selectedItemIndexLangue = comboBoxControlLangue.List(new Rect(741f, 639f, 100f, 20f), listLangues[selectedItemIndexLangue].text, listLangues, listStyle);
			GUILayout.EndArea();
			// Saving is offered only when this screen was not reached through a direct load.
			if (!Joueurs.chargementDirect && GUI.Button(new Rect(972f, 118f, 250f, 180f), new GUIContent(textureBoutonSauverActuel, "Sauvegarder"), skinBoutons.button))
			{
				AfficherSauver();
			}
			if (GUI.Button(new Rect(972f, 325f, 250f, 180f), new GUIContent(textureBoutonChargerActuel, "Charger"), skinBoutons.button))
			{
				AfficherCharger();
			}
			GUILayout.BeginArea(new Rect(0f, 0f, 1280f, 720f));
			// The first four key buttons form a row at y 571, spaced 128 apart; for example, i = 2
			// is drawn at x 378.
			for (int i = 0; i < 4; i++)
			{
				// The button waiting for a key is drawn with the hover image and no label or
				// tooltip, so it gets no hover messages until a key is chosen.
				if (indiceCle == i)
				{
					GUI.Button(new Rect(122 + i * 128, 571f, 67f, 40f), new GUIContent(textureBoutonGeneriqueOver), skinBoutons.button);
					continue;
				}
				// The tooltip "Generique" + i routes hover messages to the matching
				// GeneriqueNOnMouseOver and GeneriqueNOnMouseOut handlers.
				if (GUI.Button(new Rect(122 + i * 128, 571f, 67f, 40f), new GUIContent(textureBoutonGeneriqueActuel[i], "Generique" + i), skinBoutons.button))
				{
					estSelect = true;
					indiceCle = i;
				}
				GUI.Label(new Rect(122 + i * 128, 571f, 67f, 40f), equivalenceCle[i].ToString(), texteStyleBoutons);
			}
			// Buttons 4 to 7 are stacked at x 422, 46 apart, starting at y 302.
			for (int j = 0; j < 4; j++)
			{
				if (indiceCle == j + 4)
				{
					GUI.Button(new Rect(422f, 302 + j * 46, 67f, 40f), new GUIContent(textureBoutonGeneriqueOver), skinBoutons.button);
					continue;
				}
				if (GUI.Button(new Rect(422f, 302 + j * 46, 67f, 40f), new GUIContent(textureBoutonGeneriqueActuel[j + 4], "Generique" + (j + 4)), skinBoutons.button))
				{
					estSelect = true;
					indiceCle = j + 4;
				}
				GUI.Label(new Rect(422f, 302 + j * 46, 67f, 40f), equivalenceCle[j + 4].ToString(), texteStyleBoutons);
			}
			// Buttons 8 to 11 use the same vertical spacing at x 151.
			for (int k = 0; k < 4; k++)
			{
				if (indiceCle == k + 8)
				{
					GUI.Button(new Rect(151f, 302 + k * 46, 67f, 40f), new GUIContent(textureBoutonGeneriqueOver), skinBoutons.button);
					continue;
				}
				if (GUI.Button(new Rect(151f, 302 + k * 46, 67f, 40f), new GUIContent(textureBoutonGeneriqueActuel[k + 8], "Generique" + (k + 8)), skinBoutons.button))
				{
					estSelect = true;
					indiceCle = k + 8;
				}
				GUI.Label(new Rect(151f, 302 + k * 46, 67f, 40f), equivalenceCle[k + 8].ToString(), texteStyleBoutons);
			}
			// Escape or Space cancels a rebind; this check reads the key code of any event, not
			// only key events.
			if (current.keyCode == KeyCode.Escape || current.keyCode == KeyCode.Space)
			{
				indiceCle = -1;
			}
			// The next key event with a real key code is accepted only if no button already uses
			// that key, so no two actions share a key.
			if (estSelect && indiceCle >= 0 && current.isKey && current.keyCode != KeyCode.None && PasDejaChoisi(current.keyCode))
			{
				if (current.keyCode == KeyCode.Escape || current.keyCode == KeyCode.Space)
				{
					indiceCle = -1;
				}
				else
				{
					// The new key is stored only in the local array until RenvoiTouches runs.
					equivalenceCle[indiceCle] = current.keyCode;
					indiceCle = -1;
				}
			}
			GUILayout.EndArea();
			// Redrawn after the options panel so that the dialog is painted on top; these buttons
			// are drawn again only for display, and their results are not used.
			if (confirmationQuitter)
			{
				GUI.DrawTexture(new Rect(458f, 276f, 348f, 162f), fondConfirmation, ScaleMode.StretchToFill, true, 0f);
				GUI.Button(new Rect(457f, 360f, 173f, 72f), new GUIContent(boutonOuiActuel, "Oui"), skinBoutons.button);
				GUI.Button(new Rect(630f, 360f, 173f, 72f), new GUIContent(boutonNonActuel, "Non"), skinBoutons.button);
			}
			// The top-left panel and the navigation bar are drawn last so that they cover the
			// central texture; the returned button values are not used here.
			if (!Joueurs.chargementDirect)
			{
				GUI.BeginGroup(new Rect(0f, 0f, 443f, 134f));
				GUI.DrawTexture(new Rect(0f, 0f, 443f, 134f), textureHautGauche);
				GUI.Label(new Rect(104f, 26f, 60f, 22f), infamieAAfficher.ToString(), texteStyleHaut);
				GUI.Label(new Rect(162f, 26f, 60f, 22f), infamieMaxAAfficher.ToString(), texteStyleHaut);
				GUI.Label(new Rect(104f, 60f, 60f, 22f), infamieParTourAAfficher.ToString(), texteStyleHaut);
				GUI.Label(new Rect(338f, 37f, 60f, 22f), Joueurs.GetTemps().ToString(), texteStyleHaut);
				GUI.Button(new Rect(277f, 15f, 50f, 70f), textureTemps, skinBoutons.button);
				GUI.EndGroup();
				GUI.BeginGroup(new Rect(444f, 0f, 836f, 71f));
				GUI.Button(new Rect(0f, 0f, 172f, 71f), new GUIContent(textureBoutonCarteActuel, "Carte"), skinBoutons.button);
				GUI.Button(new Rect(173f, 0f, 172f, 71f), new GUIContent(textureBoutonEvoActuel, "Evolutions"), skinBoutons.button);
				if (Joueurs.GetNombreGraines() > 0)
				{
					GUI.Button(new Rect(355f, 0f, 172f, 71f), new GUIContent(textureBoutonGraineActuel, "Graines"), skinBoutons.button);
				}
				else
				{
					GUI.Button(new Rect(355f, 0f, 172f, 71f), new GUIContent(textureBoutonGraineGrise, "Graines"), skinBoutons.button);
				}
				GUI.Button(new Rect(527f, 0f, 172f, 71f), new GUIContent(textureBoutonOptionActuel, "Options"), skinBoutons.button);
				GUI.EndGroup();
			}
		}
		// Restores the caller's matrix, so the tooltip handling and the cursor icon below work in
		// real screen pixels.
		GUI.matrix = matrix;
		// Compares tooltips only on Repaint, when GUI.tooltip holds the control under the mouse. A
		// change sends "<old>OnMouseOut" and "<new>OnMouseOver" to this object. For example,
		// moving from "Carte" to "Charger" calls CarteOnMouseOut and then ChargerOnMouseOver.
		// Tooltips with no matching method are ignored because of DontRequireReceiver.
		if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
		{
			if (lastTooltip != string.Empty)
			{
				SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
			}
			if (GUI.tooltip != string.Empty)
			{
				SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
			}
			lastTooltip = GUI.tooltip;
		}
		if (iconeSousSouris != null)
		{
			Vector2 positionSouris = RecupererPosition();
			GUI.DrawTexture(new Rect(positionSouris.x - 40f, positionSouris.y - 40f, 80f, 80f), iconeSousSouris);
		}
	}

	public void LateUpdate()
	{
		// The slider is applied every frame, so volume changes take effect at once.
		AudioListener.volume = audioSlide;
		// Frame index from the elapsed time: with framesPerSecond 10, 8 frames and Time.time 1.25,
		// 12.5 mod 8 gives 4.5, which becomes index 4.
		int indiceImage = (int)(Time.time * (float)framesPerSecond % (float)imagesQuiTournent.Length);
		imagesQuiTourneActuelle = imagesQuiTournent[indiceImage];
		// Index 0 of every combo list is its header label, so 0 means "no choice" and entry n maps
		// to array element n - 1, shifted for resolutions to the highest modes listed. Each setting
		// is applied only when it differs from the current one, so it is not reapplied every frame.
		if (selectedItemIndexRes != 0)
		{
			// Example: with 8 modes, listRes has 6 entries, so entry 2 maps to 2 - 1 + 8 - 5 = 4,
			// the mode that filled that entry in Start; with fewer than five modes the offset is
			// 0.
			int indiceResChoisi = selectedItemIndexRes - 1 + resolutions.Length - (listRes.Length - 1);
			if (!Screen.currentResolution.Equals(resolutions[indiceResChoisi]))
			{
				// Switches to the chosen mode in full screen.
				Screen.SetResolution(resolutions[indiceResChoisi].width, resolutions[indiceResChoisi].height, true);
			}
		}
		if (selectedItemIndexQualite != 0 && QualitySettings.GetQualityLevel() != selectedItemIndexQualite - 1)
		{
			QualitySettings.SetQualityLevel(selectedItemIndexQualite - 1);
			Debug.Log("Changement de qualité");
		}
		// A language change reloads the localized navigation images and resets their current
		// state, dropping any hover image.
		if (selectedItemIndexLangue != 0 && LanguageManager.Instance.language != valeursLangues[selectedItemIndexLangue - 1])
		{
			LanguageManager.Instance.ChangeLanguage(valeursLangues[selectedItemIndexLangue - 1]);
			textureBoutonCarte = (LanguageManager.Instance.GetTexture("BoutonStratCarte") as Texture2D);
			textureBoutonCarteGrise = (LanguageManager.Instance.GetTexture("BoutonStratCarteGrise") as Texture2D);
			textureBoutonCarteSurvole = (LanguageManager.Instance.GetTexture("BoutonStratCarteSurvole") as Texture2D);
			textureBoutonGraine = (LanguageManager.Instance.GetTexture("BoutonStratGraines") as Texture2D);
			textureBoutonGraineGrise = (LanguageManager.Instance.GetTexture("BoutonStratGrainesGrise") as Texture2D);
			textureBoutonGraineSurvole = (LanguageManager.Instance.GetTexture("BoutonStratGrainesSurvole") as Texture2D);
			textureBoutonCarteActuel = textureBoutonCarte;
			textureBoutonEvoActuel = textureBoutonEvo;
			textureBoutonGraineActuel = textureBoutonGraine;
			textureBoutonOptionActuel = textureBoutonOptionGrise;
			Debug.Log("Changement de langue");
		}
	}

	private Vector2 RecupererPosition()
	{
		// Input.mousePosition has its origin at the bottom-left and GUI at the top-left, so y is
		// flipped; at a height of 720, mouse y 700 becomes GUI y 20.
		return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}

	private void AfficherSauver()
	{
		scriptSauvegarde.AfficherSauver();
	}

	private void AfficherCharger()
	{
		scriptSauvegarde.AfficherCharger();
	}

	private void StopperAffichages()
	{
		scriptSauvegarde.StopperAffichages();
	}

	/// <summary>
	/// Called by name through SendMessage when the GUI tooltip becomes "Carte"; the same pattern
	/// applies to the other OnMouseOver and OnMouseOut handlers below.
	/// </summary>
	public void CarteOnMouseOver()
	{
		textureBoutonCarteActuel = textureBoutonCarteSurvole;
	}

	public void CarteOnMouseOut()
	{
		textureBoutonCarteActuel = textureBoutonCarte;
	}

	public void EvolutionsOnMouseOver()
	{
		textureBoutonEvoActuel = textureBoutonEvoSurvole;
	}

	public void EvolutionsOnMouseOut()
	{
		textureBoutonEvoActuel = textureBoutonEvo;
	}

	public void GrainesOnMouseOver()
	{
		textureBoutonGraineActuel = textureBoutonGraineSurvole;
	}

	public void GrainesOnMouseOut()
	{
		textureBoutonGraineActuel = textureBoutonGraine;
	}

	public void SauvegarderOnMouseOver()
	{
		textureBoutonSauverActuel = textureBoutonSauverSurvole;
	}

	public void SauvegarderOnMouseOut()
	{
		textureBoutonSauverActuel = textureBoutonSauver;
	}

	public void ChargerOnMouseOver()
	{
		textureBoutonChargerActuel = textureBoutonChargerSurvole;
	}

	public void ChargerOnMouseOut()
	{
		textureBoutonChargerActuel = textureBoutonCharger;
	}

	private void CalculEquivalences()
	{
		// Copies the global bindings into the working array; the index layout must match
		// RenvoiTouches and the three button loops in OnGUI.
		equivalenceCle[0] = CONSTANTES.TOUCHEZ;
		equivalenceCle[1] = CONSTANTES.TOUCHES;
		equivalenceCle[2] = CONSTANTES.TOUCHEQ;
		equivalenceCle[3] = CONSTANTES.TOUCHED;
		equivalenceCle[4] = CONSTANTES.TOUR1;
		equivalenceCle[5] = CONSTANTES.TOUR2;
		equivalenceCle[6] = CONSTANTES.TOUR3;
		equivalenceCle[7] = CONSTANTES.TOUR4;
		equivalenceCle[8] = CONSTANTES.POUVOIR1;
		equivalenceCle[9] = CONSTANTES.POUVOIR2;
		equivalenceCle[10] = CONSTANTES.POUVOIR3;
		equivalenceCle[11] = CONSTANTES.POUVOIR4;
		labels[0] = LanguageManager.Instance.GetTextValue("LabelOptionHaut");
		labels[1] = LanguageManager.Instance.GetTextValue("LabelOptionBas");
		labels[2] = LanguageManager.Instance.GetTextValue("LabelOptionGauche");
		labels[3] = LanguageManager.Instance.GetTextValue("LabelOptionDroite");
		labels[4] = LanguageManager.Instance.GetTextValue("LabelOptionTour1");
		labels[5] = LanguageManager.Instance.GetTextValue("LabelOptionTour2");
		labels[6] = LanguageManager.Instance.GetTextValue("LabelOptionTour3");
		labels[7] = LanguageManager.Instance.GetTextValue("LabelOptionTour4");
		labels[8] = LanguageManager.Instance.GetTextValue("LabelOptionPouvoir1");
		labels[9] = LanguageManager.Instance.GetTextValue("LabelOptionPouvoir2");
		labels[10] = LanguageManager.Instance.GetTextValue("LabelOptionPouvoir3");
		labels[11] = LanguageManager.Instance.GetTextValue("LabelOptionPouvoir4");
	}

	private bool PasDejaChoisi(KeyCode e)
	{
		// A key is refused if any of the twelve slots already holds it, including the slot being
		// rebound, and Escape and Space are always refused.
		bool result = true;
		for (int i = 0; i < 12; i++)
		{
			if (equivalenceCle[i] == e)
			{
				result = false;
			}
		}
		if (e == KeyCode.Escape || e == KeyCode.Space)
		{
			result = false;
		}
		return result;
	}

	private void RenvoiTouches()
	{
		// Writes the working bindings back to CONSTANTES in the same index order that
		// CalculEquivalences read them.
		CONSTANTES.TOUCHEZ = equivalenceCle[0];
		CONSTANTES.TOUCHES = equivalenceCle[1];
		CONSTANTES.TOUCHEQ = equivalenceCle[2];
		CONSTANTES.TOUCHED = equivalenceCle[3];
		CONSTANTES.TOUR1 = equivalenceCle[4];
		CONSTANTES.TOUR2 = equivalenceCle[5];
		CONSTANTES.TOUR3 = equivalenceCle[6];
		CONSTANTES.TOUR4 = equivalenceCle[7];
		CONSTANTES.POUVOIR1 = equivalenceCle[8];
		CONSTANTES.POUVOIR2 = equivalenceCle[9];
		CONSTANTES.POUVOIR3 = equivalenceCle[10];
		CONSTANTES.POUVOIR4 = equivalenceCle[11];
	}

	public void Generique1OnMouseOver()
	{
		textureBoutonGeneriqueActuel[1] = textureBoutonGeneriqueOver;
	}

	public void Generique1OnMouseOut()
	{
		textureBoutonGeneriqueActuel[1] = textureBoutonGenerique;
	}

	public void Generique2OnMouseOver()
	{
		textureBoutonGeneriqueActuel[2] = textureBoutonGeneriqueOver;
	}

	public void Generique2OnMouseOut()
	{
		textureBoutonGeneriqueActuel[2] = textureBoutonGenerique;
	}

	public void Generique3OnMouseOver()
	{
		textureBoutonGeneriqueActuel[3] = textureBoutonGeneriqueOver;
	}

	public void Generique3OnMouseOut()
	{
		textureBoutonGeneriqueActuel[3] = textureBoutonGenerique;
	}

	public void Generique4OnMouseOver()
	{
		textureBoutonGeneriqueActuel[4] = textureBoutonGeneriqueOver;
	}

	public void Generique4OnMouseOut()
	{
		textureBoutonGeneriqueActuel[4] = textureBoutonGenerique;
	}

	public void Generique5OnMouseOver()
	{
		textureBoutonGeneriqueActuel[5] = textureBoutonGeneriqueOver;
	}

	public void Generique5OnMouseOut()
	{
		textureBoutonGeneriqueActuel[5] = textureBoutonGenerique;
	}

	public void Generique6OnMouseOver()
	{
		textureBoutonGeneriqueActuel[6] = textureBoutonGeneriqueOver;
	}

	public void Generique6OnMouseOut()
	{
		textureBoutonGeneriqueActuel[6] = textureBoutonGenerique;
	}

	public void Generique7OnMouseOver()
	{
		textureBoutonGeneriqueActuel[7] = textureBoutonGeneriqueOver;
	}

	public void Generique7OnMouseOut()
	{
		textureBoutonGeneriqueActuel[7] = textureBoutonGenerique;
	}

	public void Generique8OnMouseOver()
	{
		textureBoutonGeneriqueActuel[8] = textureBoutonGeneriqueOver;
	}

	public void Generique8OnMouseOut()
	{
		textureBoutonGeneriqueActuel[8] = textureBoutonGenerique;
	}

	public void Generique9OnMouseOver()
	{
		textureBoutonGeneriqueActuel[9] = textureBoutonGeneriqueOver;
	}

	public void Generique9OnMouseOut()
	{
		textureBoutonGeneriqueActuel[9] = textureBoutonGenerique;
	}

	public void Generique10OnMouseOver()
	{
		textureBoutonGeneriqueActuel[10] = textureBoutonGeneriqueOver;
	}

	public void Generique10OnMouseOut()
	{
		textureBoutonGeneriqueActuel[10] = textureBoutonGenerique;
	}

	public void Generique11OnMouseOver()
	{
		textureBoutonGeneriqueActuel[11] = textureBoutonGeneriqueOver;
	}

	public void Generique11OnMouseOut()
	{
		textureBoutonGeneriqueActuel[11] = textureBoutonGenerique;
	}

	public void Generique0OnMouseOver()
	{
		textureBoutonGeneriqueActuel[0] = textureBoutonGeneriqueOver;
	}

	public void Generique0OnMouseOut()
	{
		textureBoutonGeneriqueActuel[0] = textureBoutonGenerique;
	}

	public void QuitterOnMouseOver()
	{
		quitterActuel = quitterSurvole;
	}

	public void QuitterOnMouseOut()
	{
		quitterActuel = quitter;
	}

	public void OuiOnMouseOver()
	{
		boutonOuiActuel = boutonOuiSurvole;
	}

	public void OuiOnMouseOut()
	{
		boutonOuiActuel = boutonOui;
	}

	public void NonOnMouseOver()
	{
		boutonNonActuel = boutonNonSurvole;
	}

	public void NonOnMouseOut()
	{
		boutonNonActuel = boutonNon;
	}

	public void Resume()
	{
		// Runs the save component's Resume coroutine on this MonoBehaviour, so it stops if this
		// object is destroyed.
		StartCoroutine(scriptSauvegarde.Resume());
	}

	private void Quitter()
	{
		Debug.Log(AudioListener.volume);
		// Bindings are saved before the menu scene loads, just as the navigation buttons save them
		// before changing scenes.
		RenvoiTouches();
		Application.LoadLevel(CONSTANTES.NOMSCENEMENU);
	}
}

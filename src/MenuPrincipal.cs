/*
 * Runs the main menu: a language choice screen first, then the menu buttons, a name entry box
 * before a new game, and links to outside pages. Start jumps to the options scene when no
 * RecuperationStatiques object exists, counts saved games, and sets the starting textures and
 * volume. OnGUI draws in a 1280x720 reference space. Its buttons carry tooltip strings that, on
 * repaint, become SendMessage calls such as StartOnMouseOver and StartOnMouseOut, which swap each
 * button's texture. Update starts the game once a non-empty name is confirmed with return.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class MenuPrincipal : MonoBehaviour
{
	public int a;
	public int b;
	public int c;
	public int d;
	public int e;
	public int f;
	public Texture2D logo;
	public Texture2D parchemin;
	public GUISkin mySkin;
	
	private JouerSonsInterface scriptSon;
	
	public Texture2D france;
	public Texture2D angleterre;
	public GUISkin skinBoutons;
	private bool langueChoisie;

	public Texture2D angleterreSurvole;
	public Texture2D franceSurvole;
	private Texture2D franceActuel;
	private Texture2D angleterreActuel;
	
	/// <summary>
	/// Holds the tooltip seen on the previous repaint; comparing it with the current one detects
	/// the pointer entering or leaving a button.
	/// </summary>
	private string lastTooltip = string.Empty;
	
	public Texture2D anglaisGrise;

	private int nombreSaves;
	
	private Texture2D enterYourName;
	
	private bool afficherFondEnterYourName;
	
	private string nomPerso = string.Empty;
	
	/// <summary>
	/// OnGUI sets this when return is pressed in the name box, and Update reads it. Update clears
	/// it whenever the start conditions fail, so a stray press does not persist.
	/// </summary>
	private bool enter;
	
	public Texture2D imageGreenlight;
	public Texture2D imageFacebook;
	public Texture2D imageSiteWeb;
	public Texture2D imageGoogle;
	public Texture2D imageTwitter;
	
	private Texture2D boutonCreditsActuel;
	public Texture2D boutonCredits;
	public Texture2D boutonCreditsSurvole;

	private Texture2D boutonContinueActuel;
	public Texture2D boutonContinue;
	public Texture2D boutonContinueSurvole;

	private Texture2D boutonExitActuel;
	public Texture2D boutonExit;
	public Texture2D boutonExitSurvole;

	private Texture2D boutonOptionsActuel;
	public Texture2D boutonOptions;
	public Texture2D boutonOptionsSurvole;

	private Texture2D boutonStartActuel;
	public Texture2D boutonStart;
	public Texture2D boutonStartSurvole;
	
	private GUIStyle texteStyleVersion;
	public Font font;
	
	
	public virtual void Start ()
	{
		// Without RecuperationStatiques, the menu requests the options scene with passageDirect
		// set; the rest of Start still runs after that request.
		if(!GameObject.Find("RecuperationStatiques")){
			StatiquesSaves.passageDirect = true;
			Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS);
		}else{
			StatiquesSaves.passageDirect = false;
		}
		CalculNombreSaves();
	
		texteStyleVersion = new GUIStyle();
		texteStyleVersion.font = font;
		texteStyleVersion.fontSize = a;
		texteStyleVersion.normal.textColor = Color.white;
		texteStyleVersion.alignment = TextAnchor.LowerRight;
		
		// Needs an object named SONINTERFACE with a JouerSonsInterface component, because the
		// result of Find is used without a check.
		scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
		if(LanguageManager.Instance.GetSystemLanguage() == "fr"){
			LanguageManager.Instance.ChangeLanguage("en");
		}
		franceActuel = france;
		angleterreActuel = angleterre;
		afficherFondEnterYourName = false;
		
		boutonContinueActuel = boutonContinue;
		boutonCreditsActuel = boutonCredits;
		boutonExitActuel = boutonExit;
		boutonOptionsActuel = boutonOptions;
		boutonStartActuel = boutonStart;
		
		// If the language was chosen on an earlier visit, the localized name box background loads
		// right away; otherwise the temporary volume below applies.
		if(Joueurs.langueChoisie)
			enterYourName = LanguageManager.Instance.GetTexture("FondEnterYourName") as Texture2D;
		else{
			AudioListener.volume = 0.5f;//Volume en "temporaire" tant que l'on a pas choisi de langue et que donc il n'existe pas de sauvegarde
			Joueurs.SetAudioVolume(0.5f);
		}
	}


	public virtual void Update ()
	{
		Event e = Event.current;
		// All three conditions must hold: the box is open, the name is non-empty and return was
		// pressed. The name is stored in Joueurs before the next scene loads.
		if(afficherFondEnterYourName && nomPerso != string.Empty && enter){
			Joueurs.SetNomJoueur(nomPerso);
			LancerDemo();
		}else{
			enter = false;
		}
	}


	public virtual void OnGUI ()
	{
		GUI.skin = mySkin;
		Matrix4x4 curStack = GUI.matrix;
		// Scales the 1280x720 layout to the real screen; for example, 1920x1080 gives a factor of
		// 1.5 on both axes.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3((float) Screen.width / (float) 1280, (float) Screen.height / (float) 720, 1));
		// Each flag button sets the language, marks it chosen and loads the localized name box
		// texture; only the English button also calls ChangerParametres.
		if(!Joueurs.langueChoisie){
			if(GUI.Button(new Rect(230,233,313,232),new GUIContent(angleterreActuel,"Angleterre"), skinBoutons.button)){
				LanguageManager.Instance.ChangeLanguage("en");
				Joueurs.langueChoisie = true;
				enterYourName = LanguageManager.Instance.GetTexture("FondEnterYourName") as Texture2D;
				ChangerParametres();
			}
			if(GUI.Button(new Rect(818,233,313,232),new GUIContent(franceActuel,"France"), skinBoutons.button)){
				LanguageManager.Instance.ChangeLanguage("fr");
				Joueurs.langueChoisie = true;
				enterYourName = LanguageManager.Instance.GetTexture("FondEnterYourName") as Texture2D;
			}
		}
		
		
		
		if(Joueurs.langueChoisie){
			if(afficherFondEnterYourName){
				// Return is caught here because Event.current carries the key event during OnGUI;
				// Update then acts on the flag.
				if(Event.current.Equals(Event.KeyboardEvent("return")))
					enter = true;
				// Naming the text field and focusing it on every pass keeps typing in the name box
				// without a click.
				GUI.SetNextControlName("textField");
				GUI.DrawTexture(new Rect(679,223,341,98), enterYourName, ScaleMode.StretchToFill,true,0); //mis en dur 16/9
				// The name is capped at 15 characters.
				nomPerso = GUI.TextField(new Rect(729,268,250,40),nomPerso,15);
				GUI.FocusControl("textField");
			}
			GUI.DrawTexture(new Rect(66,25,840, 222), logo,ScaleMode.StretchToFill,true,0);
			GUI.DrawTexture (new Rect (993,99, 254, 614), parchemin,ScaleMode.StretchToFill,true,0);
			
			GUI.Label(new Rect(1120,10, 100, 50 ),"Yrminsul V " + CONSTANTES.VERSIONDUJEU,texteStyleVersion);
			
			if(GUI.Button(new Rect(996,251,254, 60),new GUIContent(boutonStartActuel,"Start"), skinBoutons.button)){
				scriptSon.JouerSonPapier();
				afficherFondEnterYourName = true;
			}
			if(GUI.Button(new Rect(996,616,254, 67),new GUIContent(boutonExitActuel,"Exit"), skinBoutons.button)){
				scriptSon.JouerSonPapier();
				Quit();
			}
			if(GUI.Button(new Rect(996,356,254, 117),new GUIContent(boutonOptionsActuel,"Options"), skinBoutons.button))
				AllerOptions();
			if(GUI.Button(new Rect(996,513,254, 67),new GUIContent(boutonCreditsActuel,"Credits"), skinBoutons.button))
				AllerCredits();
			
			// With no saves, Continue is still drawn so it keeps its place, but its click is
			// ignored.
			if(nombreSaves != 0){
				if(GUI.Button(new Rect(996,136,254, 70),new GUIContent(boutonContinueActuel,"Continue"), skinBoutons.button))
					Resume();
			}else{
				GUI.Button(new Rect(996,136,254, 70),new GUIContent(boutonContinueActuel,"Continue"), skinBoutons.button);
			}
			
			// The link buttons have empty tooltips, so they send no hover messages.
			if(GUI.Button(new Rect(11,540, 222, 120),new GUIContent(imageGreenlight,string.Empty), skinBoutons.button)){
				Application.OpenURL("http://steamcommunity.com/sharedfiles/filedetails/?id=169479510");
			}
			if(GUI.Button(new Rect(11,665, 47, 47),new GUIContent(imageFacebook,string.Empty), skinBoutons.button))
				Application.OpenURL("https://www.facebook.com/examplestudio");
			if(GUI.Button(new Rect(179,660, 59, 52),new GUIContent(imageSiteWeb,string.Empty), skinBoutons.button))
				Application.OpenURL("http://www.examplestudio.example");
			if(GUI.Button(new Rect(127,665, 47, 47),new GUIContent(imageGoogle,string.Empty), skinBoutons.button))
				Application.OpenURL("https://plus.google.com/000000000000000000000");
			if(GUI.Button(new Rect(68,665, 52, 47),new GUIContent(imageTwitter,string.Empty), skinBoutons.button))
				Application.OpenURL("https://twitter.com/examplestudio");
		}
		
		// Restores the matrix saved above, so other GUI scripts draw unscaled.
		GUI.matrix = curStack;
		// Tooltips are compared only on repaint, so each enter or leave sends one message; moving
		// from Start to Exit sends StartOnMouseOut, then ExitOnMouseOver.
		if(Event.current.type == EventType.Repaint){
			if(GUI.tooltip != lastTooltip){
				if(lastTooltip != string.Empty){
					// DontRequireReceiver keeps SendMessage from reporting an error when no
					// component has the method.
					SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
				}
				if(GUI.tooltip != string.Empty){
					SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
				}
				lastTooltip = GUI.tooltip;
			}
		}
	}

	
	private void LancerDemo ()
	{
		// Loads the scene that follows this one in build order.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	private void Quit ()
	{
		Application.Quit();
	}
	
	private void FranceOnMouseOver ()
	{
		franceActuel = franceSurvole;
	}
	
	private void FranceOnMouseOut ()
	{
		franceActuel = france;
	}

	private void AngleterreOnMouseOver ()
	{
		angleterreActuel = angleterreSurvole;
	}

	private void AngleterreOnMouseOut ()
	{
		angleterreActuel = angleterre;
	}
	
	/// <summary>
	/// Only the English button calls this, so choosing French leaves these key codes as they were.
	/// </summary>
	private void ChangerParametres ()
	{
		CONSTANTES.TOUCHEZ = KeyCode.W;
		CONSTANTES.TOUCHEQ = KeyCode.A;
	}
	
	public virtual void AllerOptions()
	{
		Joueurs.chargementDirect = true;
		Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS);
	}
	
	/// <summary>
	/// Loads the same scene as AllerOptions; the two routes differ only by estResume being set in
	/// StatiquesSaves.
	/// </summary>
	public virtual void Resume()
	{
		Joueurs.chargementDirect = true;
		StatiquesSaves.estResume = true;
		Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS);
	}
	
	private void AllerCredits ()
	{
		Application.LoadLevel(CONSTANTES.NOMSCENECREDITS);
	}
	
	private int CalculNombreSaves ()
	{
		// Counts the saves stored under the current player name; OnGUI enables Continue only when
		// this count is non-zero.
		nombreSaves = LevelSerializer.SavedGames[LevelSerializer.PlayerName].Count;
		return 0;
	}
	
	/// <summary>
	/// The hover handlers are reached only through the tooltip messages sent from OnGUI; each one
	/// swaps the texture drawn on the next pass.
	/// </summary>
	public virtual void ContinueOnMouseOver ()
	{
		boutonContinueActuel = boutonContinueSurvole;
	}

	public virtual void ContinueOnMouseOut ()
	{
		boutonContinueActuel = boutonContinue;
	}

	public virtual void CreditsOnMouseOver ()
	{
		boutonCreditsActuel = boutonCreditsSurvole;
	}
	
	public virtual void CreditsOnMouseOut ()
	{
		boutonCreditsActuel = boutonCredits;
	}
	
	public virtual void ExitOnMouseOver ()
	{
		boutonExitActuel = boutonExitSurvole;
	}

	public virtual void ExitOnMouseOut ()
	{
		boutonExitActuel = boutonExit;
	}
	
	public virtual void OptionsOnMouseOver ()
	{
		boutonOptionsActuel = boutonOptionsSurvole;
	}

	public virtual void OptionsOnMouseOut ()
	{
		boutonOptionsActuel = boutonOptions;
	}
	
	public virtual void StartOnMouseOver ()
	{
		boutonStartActuel = boutonStartSurvole;
	}

	public virtual void StartOnMouseOut ()
	{
		boutonStartActuel = boutonStart;
	}
}

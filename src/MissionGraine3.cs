/// <summary>
/// Shows a two-page tutorial popup over the mission preparation screen, but only when the
/// MISSIONGRAINE3 tutorial is unread and Joueurs.GetNombreGraines() is above zero; otherwise the
/// object destroys itself in Start. The etape field drives both Update and OnGUI. While etape is
/// -1, the HUDPreparation2 power and launch controls are held off until that HUD reaches its own
/// step 1. Each OK click then advances one popup page, and step 2 turns the controls back on.
/// Hovering the OK button swaps its texture through tooltip-named messages.
/// </summary>
[System.Serializable]
public class MissionGraine3 : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// a and b offset the quest image drawn at step -1, in 1280x720 layout units.
	/// </summary>
	public int a;
	public int b;
	public int c;
	public int d;
	
	private UnityEngine.GameObject objetTranslate;
	private LanguageManager scriptTrad;
	private UnityEngine.GUIStyle texteStyle;
	public UnityEngine.Font font;
	private bool afficherGUI;
	/// <summary>
	/// Values used: -2 just before destroying, -1 waiting for the HUD, 0 and 1 for each popup page,
	/// and 2 once both pages are dismissed.
	/// </summary>
	private int etape;
	public UnityEngine.GUISkin skinBoutons;
	public UnityEngine.Texture2D textureOk;
	public UnityEngine.Texture2D textureOkSurvole;
	private UnityEngine.Texture2D textureOkActuel;
	private GUIDialogue scriptDialogue;
	/// <summary>
	/// Holds the tooltip seen on the previous repaint, so OnGUI can detect when the pointer enters
	/// or leaves the button.
	/// </summary>
	private string lastTooltip = string.Empty;
	public UnityEngine.Texture2D[] texturesPopUpFR;
	public UnityEngine.Texture2D[] texturesPopUpEN;
	private UnityEngine.Texture2D[] texturesPopUp;
	public UnityEngine.Texture2D textureFondMission;
	public UnityEngine.Texture2D textureSombreFond;
	private CreerTour scriptCreerTour;
	public UnityEngine.Texture2D encartRouge;
	private JouerSonsInterface scriptSon;
	private HUDPreparation2 scriptPrepa;
	public UnityEngine.Texture2D[] imagesQuetesFR;
	public UnityEngine.Texture2D[] imagesQuetesEN;
	private UnityEngine.Texture2D[] imagesQuetes;
	
	public virtual void  Start ()
	{
		scriptPrepa = ((HUDPreparation2)(UnityEngine.GameObject.Find(CONSTANTES.OBJETHUDCARTE).GetComponent(typeof(HUDPreparation2))));
		if (!Joueurs.tutosLus[CONSTANTES.MISSIONGRAINE3] && Joueurs.GetNombreGraines() > 0)
		{
			scriptSon = ((JouerSonsInterface)(UnityEngine.GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface))));
			etape = -1;
			textureOkActuel = textureOk;
			texteStyle = new UnityEngine.GUIStyle();
			texteStyle.font = font;
			texteStyle.fontSize = 20;
			texteStyle.normal.textColor = UnityEngine.Color.black;
			texteStyle.alignment = UnityEngine.TextAnchor.MiddleCenter;
			scriptDialogue = ((GUIDialogue)(UnityEngine.GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue))));
			// Any language code other than "fr" uses the English arrays.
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
			etape = -2;
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void  Update ()
	{
		if (etape == -1)
		{
			// These are forced off every frame while waiting, so the HUD cannot re-enable them
			// before the tutorial has shown.
			scriptPrepa.enablePouvoir = false;
			scriptPrepa.enableLancerMission = false;
			if (scriptPrepa.etape == 1)
				etape = 0;
		}
		if (etape == 0)
			Joueurs.LireTuto(CONSTANTES.MISSIONGRAINE3);
		if (etape == 2)
		{
			// Nothing moves etape past 2, so these stay forced on every frame for as long as the
			// object lives.
			scriptPrepa.enablePouvoir = true;
			scriptPrepa.enableLancerMission = true;
		}
	}
	
	public virtual void  OnGUI ()
	{
		UnityEngine.GUI.depth = 0;
		UnityEngine.Matrix4x4 saveMatrix = UnityEngine.GUI.matrix;
		// Layout is written for 1280x720 and scaled to the screen; on a 1920x1080 screen the scale
		// is 1.5, so the button at x=536 lands at x=804.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(((float)(UnityEngine.Screen.width)) / 1280f, ((float)(UnityEngine.Screen.height)) / 720f, 1f));
		if (etape == -1)
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((float)(374 + a)), ((float)(97 + b)), 496, 192), imagesQuetes[0], UnityEngine.ScaleMode.StretchToFill, true);
		else if (etape == 0)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, 1280f, 720f), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(536f, 573f, 200f, 100f), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape = etape + 1;
			}
			// Drawn after the button, so the page is painted over the same area.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, 1280f, 720f), texturesPopUp[0], UnityEngine.ScaleMode.StretchToFill, true);
		}
		else if (etape == 1)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, 1280f, 720f), textureSombreFond, UnityEngine.ScaleMode.StretchToFill, true);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(536f, 573f, 200f, 100f), new UnityEngine.GUIContent(textureOkActuel, "BoutonOK"), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				etape = etape + 1;
			}
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0f, 0f, 1280f, 720f), texturesPopUp[1], UnityEngine.ScaleMode.StretchToFill, true);
		}
		UnityEngine.GUI.matrix = saveMatrix;
		// Builds method names such as "BoutonOKOnMouseOver" from the tooltip and sends them to
		// this GameObject; DontRequireReceiver means tooltips without a matching method are
		// silently ignored.
		if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint && UnityEngine.GUI.tooltip != lastTooltip)
		{
			if (lastTooltip != string.Empty)
				this.SendMessage((lastTooltip + "OnMouseOut"), UnityEngine.SendMessageOptions.DontRequireReceiver);
			if (UnityEngine.GUI.tooltip != string.Empty)
				this.SendMessage((UnityEngine.GUI.tooltip + "OnMouseOver"), UnityEngine.SendMessageOptions.DontRequireReceiver);
			lastTooltip = UnityEngine.GUI.tooltip;
		}
	}
	
	public virtual void  BoutonOKOnMouseOver ()
	{
		textureOkActuel = textureOkSurvole;
	}
	
	public virtual void  BoutonOKOnMouseOut ()
	{
		textureOkActuel = textureOk;
	}
	
	public virtual void  Main ()
	{
	}
	
	public MissionGraine3 ()
	{
		lastTooltip = string.Empty;
	}
}

/*
 * Drives a scripted tutorial level as a step counter, etape, advanced from both Update and OnGUI.
 * Start disables the HUD play button, central panel and towers, then picks French or English popup
 * textures. Steps 0 to 6 show popups over a black background. Step 7 re-enables play and starts
 * the game, step 8 waits until the last enemy is created and none remain, and step 9 waits for
 * dialogue to end plus two seconds. Step 10 fades to black and loads the Video scene.
 */
using System;

[System.Serializable]
public class MissionTDPblue : UnityEngine.MonoBehaviour
{
	public int a;

	public int b;

	public int c;

	public int d;

	private bool afficherGUI;

	private int etape;

	public UnityEngine.GUISkin skinBoutons;

	public UnityEngine.Texture2D textureOk;

	public UnityEngine.Texture2D textureOkSurvole;

	private GUIDialogue scriptDialogue;

	private string lastTooltip;

	public UnityEngine.Texture2D[] texturesPopUpFR;

	public UnityEngine.Texture2D[] texturesPopUpEN;

	private UnityEngine.Texture2D[] texturesPopUp;

	public UnityEngine.Texture2D textureSombreFond;

	private JouerSonsInterface scriptSon;

	public float tempsAppuyage;

	private float alpha;

	private int fadeDir;

	private HUDLevel1 scriptHUDLvl1;

	private bool dernierEnnemiCree;

	public UnityEngine.Texture2D fadeOutTexture;

	public UnityEngine.Texture2D fondNoir;

	public float fadeSpeed;

	private float tempsPassage;

	public MissionTDPblue()
	{
		// -2 means Start has not yet passed its short wait, and OnGUI draws only black until then.
		this.etape = -2;
		this.lastTooltip = string.Empty;
		this.fadeDir = -1;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// tempsAppuyage holds the real time of the last accepted key press and backs the 0.2 s
		// check in OnGUI.
		this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
		this.scriptHUDLvl1 = (HUDLevel1)UnityEngine.GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1));
		// The HUD calls below run only after this 0.05 s wait, and etape stays at -2 until they
		// are done.
		yield return new UnityEngine.WaitForSeconds(0.05f);
		this.scriptHUDLvl1.DesactiverBoutonPlay();
		this.scriptHUDLvl1.DesactiverPanneauCentral();
		this.scriptHUDLvl1.DeAfficherTours();
		// -1 lets Update begin the popup sequence on its next frame.
		this.etape = -1;
		this.scriptSon = (JouerSonsInterface)UnityEngine.GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));
		this.scriptDialogue = (GUIDialogue)UnityEngine.GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue));
		bool francais = LanguageManager.Instance.language == "fr";
		if (francais)
		{
			this.texturesPopUp = this.texturesPopUpFR;
		}
		else
		{
			this.texturesPopUp = this.texturesPopUpEN;
		}
	}

	public virtual void Update()
	{
		// Steps 0 to 6 advance on a left click here, and OnGUI also advances them on a key press,
		// so either input moves through the popups.
		if (this.etape == -1)
		{
			this.etape = 0;
		}

		if (this.etape == 0)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 1)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 2)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 3)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 4)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 5)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 6)
		{
			if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE))
			{
				this.etape++;
			}
		}
		else if (this.etape == 7)
		{
			// Step 7 runs once: it re-enables and presses play, then moves straight on to waiting
			// for enemies.
			this.scriptHUDLvl1.ReactiverBoutonPlay();
			this.scriptHUDLvl1.AppuyerPlayPause();
			this.etape++;
		}
		else if (this.etape == 8)
		{
			// The enemy count is checked only after DernierEnnemiCree has been called, so a field
			// that is empty before the last spawn does not end the level.
			if (this.dernierEnnemiCree == true)
			{
				// While in step 8, this searches the scene every frame for objects tagged as
				// humanoid or monster.
				int nombreHumains = UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag(CONSTANTES.TAGHUMANOIDE));
				int nombreMonstres = UnityScript.Lang.Extensions.get_length(UnityEngine.GameObject.FindGameObjectsWithTag(CONSTANTES.TAGMONSTRE));
				if (nombreHumains + nombreMonstres == 0)
				{
					this.etape++;
					// Real time keeps the two-second wait in step 9 independent of timeScale.
					this.tempsPassage = UnityEngine.Time.realtimeSinceStartup;
				}
			}
		}
		else if (this.etape == 9)
		{
			if (!this.scriptDialogue.EstDialogueLance())
			{
				// Moves on once no dialogue is running and more than 2 s of real time have passed
				// since the field emptied; for example, if it cleared at 100.0 s, the fade starts
				// after 102.0 s.
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsPassage + 2))
				{
					this.etape++;
				}
			}
		}
		else if (this.etape == 10)
		{
			// alpha rises by fadeSpeed per second of scaled time and is clamped to 0..1. For
			// example, a fadeSpeed of 0.5 reaches 1 after two seconds, and only then is Video
			// loaded; a fadeSpeed of 0 or less never reaches it.
			this.alpha += this.fadeSpeed * UnityEngine.Time.deltaTime;
			this.alpha = UnityEngine.Mathf.Clamp01(this.alpha);
			if (this.alpha == 1f)
			{
				UnityEngine.Application.LoadLevel("Video");
			}
		}
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.depth = 0;
		UnityEngine.Matrix4x4 anciennement = UnityEngine.GUI.matrix;
		// Same 1280x720 virtual canvas as in the other screens; the matrix is restored before the
		// tooltip handling.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / 1280f, UnityEngine.Screen.height / 720f, 1f));
		if (this.etape == -1 || this.etape == -2)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 0)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			// In step 0 a key press advances without the 0.2 s check and records tempsAppuyage, so
			// the check in steps 1 to 6 counts from that press.
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
				this.etape++;
			}

			// texturesPopUp needs at least 8 entries: indices 0 to 6 for the popups and 7 for the
			// step 8 banner.
			if (this.texturesPopUp != null)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[0], UnityEngine.ScaleMode.StretchToFill, true, 0);
			}
		}
		else if (this.etape == 1)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				// KeyDown events within 0.2 s of the last accepted press are ignored, so quick
				// repeats do not skip several popups.
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsAppuyage + 0.2f))
				{
					this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
					this.etape++;
				}
			}

			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[1], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 2)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsAppuyage + 0.2f))
				{
					this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
					this.etape++;
				}
			}

			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[2], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 3)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsAppuyage + 0.2f))
				{
					this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
					this.etape++;
				}
			}

			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[3], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 4)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsAppuyage + 0.2f))
				{
					this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
					this.etape++;
				}
			}

			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[4], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 5)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsAppuyage + 0.2f))
				{
					this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
					this.etape++;
				}
			}

			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[5], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 6)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.fondNoir, UnityEngine.ScaleMode.StretchToFill, true, 0);
			if (UnityEngine.Event.current.type == UnityEngine.EventType.KeyDown)
			{
				if (!(UnityEngine.Time.realtimeSinceStartup <= this.tempsAppuyage + 0.2f))
				{
					this.tempsAppuyage = UnityEngine.Time.realtimeSinceStartup;
					this.etape++;
				}
			}

			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.texturesPopUp[6], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 8)
		{
			// Step 8 shows popup 7 as a 496x192 banner centred at the top: (1280 - 496) / 2 = 392.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(392, 0, 496, 192), this.texturesPopUp[7], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else if (this.etape == 10)
		{
			// The fade rect uses the raw screen size inside the scaled matrix, and GUI.color's
			// alpha carries the fade value.
			UnityEngine.Color couleur = UnityEngine.GUI.color;
			couleur.a = this.alpha;
			UnityEngine.GUI.color = couleur;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.fadeOutTexture);
		}

		UnityEngine.GUI.matrix = anciennement;
		// On a repaint where the hovered tooltip has changed, sends <old>OnMouseOut and
		// <new>OnMouseOver to this object's components, with no receiver required. For example, a
		// tooltip "Ok" triggers OkOnMouseOut or OkOnMouseOver.
		if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint && UnityEngine.GUI.tooltip != this.lastTooltip)
		{
			if (this.lastTooltip != string.Empty)
			{
				this.SendMessage(this.lastTooltip + "OnMouseOut", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}

			if (UnityEngine.GUI.tooltip != string.Empty)
			{
				this.SendMessage(UnityEngine.GUI.tooltip + "OnMouseOver", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}

			this.lastTooltip = UnityEngine.GUI.tooltip;
		}
	}

	private void StopGUI()
	{
		this.afficherGUI = false;
	}

	/// <summary>
	/// Public entry that sets the flag checked in step 8.
	/// </summary>
	public virtual void DernierEnnemiCree()
	{
		this.dernierEnnemiCree = true;
	}

	public virtual void Main()
	{
	}
}

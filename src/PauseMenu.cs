/*
 * Shows a save panel and a load panel with immediate-mode GUI, laid out in a 1280x720 reference
 * space and built on the current player's LevelSerializer save list. AfficherSauver and
 * AfficherCharger choose the panel. OnGUI then draws ten save slots, a yes/no overwrite
 * confirmation, or the list of saves to load. Hover effects come from tooltips: when the tooltip
 * changes, OnGUI sends "<tooltip>OnMouseOver" or "<tooltip>OnMouseOut" to this object, and the
 * handlers swap button textures. Saving goes through CreerSave and loading through Charger, and
 * ReloadSaves must run after saves change so that mesSaves and nombreSaves match the stored list.
 */
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PauseMenu : UnityEngine.MonoBehaviour
{
		private bool paused;
		
		private UnityEngine.GUITexture pausedGUI;
		
		/// <summary>
		/// Which panel is open; AfficherSauver and AfficherCharger each clear the other flag, so
		/// those two never leave both true.
		/// </summary>
		private bool afficherSave;
		
		private bool afficherLoad;
		
		private string gameName = "Your Game";
		
		public UnityEngine.GUISkin skin;
		
		private List<UnityEngine.Transform> myList = new List<UnityEngine.Transform>();
		
		private string messageSauvegarderBase;
		
		/// <summary>
		/// Name used by CreerSave when no slot index is set; it is reset to messageSauvegarderBase
		/// after every save.
		/// </summary>
		private string messageSauvegarder;
		
		/// <summary>
		/// While true, Update appends typed text to the working slot's caption and Enter triggers a
		/// save; CreerSave clears it.
		/// </summary>
		private bool inputLance;
		
		public UnityEngine.Texture2D fondSauvegardes;
		
		public UnityEngine.GUISkin skinBoutons;
		
		/// <summary>
		/// Snapshot of the player's saves filled by ReloadSaves; index i is the i-th row of the
		/// save panel and the index SupprimerSave deletes.
		/// </summary>
		private LevelSerializer.SaveEntry[] mesSaves;
		
		/// <summary>
		/// a through e are added to the save-row rectangles in OnGUI: a shifts x, e shifts the
		/// first row's y, c widens, d heightens and b adds spacing between rows.
		/// </summary>
		public int a;
		
		public int b;
		
		public int c;
		
		public int d;
		
		public int e;
		
		public int f;
		
		public int g;
		
		public int h;
		
		/// <summary>
		/// Count of existing saves from the last ReloadSaves; it is also the numeric suffix in
		/// generated save names.
		/// </summary>
		private int nombreSaves;
		
		/// <summary>
		/// Captions for the empty slots after the existing saves; all ten are reset to the base
		/// message after a slot save.
		/// </summary>
		private string[] nomsSaves = new string[10];
		
		/// <summary>
		/// Empty slot chosen for a new save, or -1 when none; CreerSave uses a generated name only
		/// when this is 0 to 9.
		/// </summary>
		private int indiceTravaille;
		
		/// <summary>
		/// Index into mesSaves of a save chosen for overwriting, or -1; while it is 0 or more,
		/// OnGUI shows the confirmation instead of any list.
		/// </summary>
		private int sauvegardeSelectionnee = -1;
		
		private UnityEngine.Texture2D fondConfirmation;
		
		public UnityEngine.Texture2D fondConfirmationFR;
		
		public UnityEngine.Texture2D fondConfirmationEN;
		
		/// <summary>
		/// The ...Actuel textures are what OnGUI draws; the hover handlers switch them between the
		/// normal and hovered textures.
		/// </summary>
		private UnityEngine.Texture2D boutonNonActuel;
		
		private UnityEngine.Texture2D boutonNon;
		
		public UnityEngine.Texture2D boutonNonFR;
		
		public UnityEngine.Texture2D boutonNonEN;	
		
		private UnityEngine.Texture2D boutonNonSurvole;
		
		public UnityEngine.Texture2D boutonNonSurvoleFR;
		
		public UnityEngine.Texture2D boutonNonSurvoleEN;	
		
		private UnityEngine.Texture2D boutonOuiActuel;
		
		private UnityEngine.Texture2D boutonOui;
		
		public UnityEngine.Texture2D boutonOuiFR;
		
		public UnityEngine.Texture2D boutonOuiEN;	
		
		private UnityEngine.Texture2D boutonOuiSurvole;
		
		public UnityEngine.Texture2D boutonOuiSurvoleFR;
		
		public UnityEngine.Texture2D boutonOuiSurvoleEN;	
		
		/// <summary>
		/// Tooltip seen on the previous repaint. Update also reads an empty value as "pointer over
		/// no button", so a click there closes the panels.
		/// </summary>
		private string lastTooltip = string.Empty;
		
		public UnityEngine.Texture2D boutonSaves;
		
		public UnityEngine.Texture2D boutonSavesSurvole;
		
		/// <summary>
		/// Current texture for each row, indexed 0 to 9 to match the "Bouton0" to "Bouton9"
		/// tooltips.
		/// </summary>
		private UnityEngine.Texture2D[] boutonSavesActuel = new UnityEngine.Texture2D[10];
		
		private UnityEngine.GUIStyle styleEcrituresBoutons = new UnityEngine.GUIStyle();
		
		public virtual void Start()
		{
			indiceTravaille = -1;
			inputLance = false;
			afficherSave = false;
			afficherLoad = false;
			messageSauvegarderBase = "New Save Game";
			messageSauvegarder = messageSauvegarderBase;
			if (pausedGUI)
				pausedGUI.enabled = false;
			// Fills mesSaves before OnGUI can index it.
			ReloadSaves();
			for (int i = 0; i < 10; ++i)
			{
				nomsSaves[i] = messageSauvegarderBase;
			}
			// Only "fr" selects the French textures; any other language gets the English ones.
			if (LanguageManager.Instance.language == "fr")
			{
				fondConfirmation = fondConfirmationFR;
				boutonNon = boutonNonFR;
				boutonNonSurvole = boutonNonSurvoleFR;
				boutonOui = boutonOuiFR;
				boutonOuiSurvole = boutonOuiSurvoleFR;
			}	
			else 
			{
				fondConfirmation = fondConfirmationEN;
				boutonNon = boutonNonEN;
				boutonNonSurvole = boutonNonSurvoleEN;
				boutonOui = boutonOuiEN;
				boutonOuiSurvole = boutonOuiSurvoleEN;
			}
			boutonOuiActuel = boutonOui;
			boutonNonActuel = boutonNon;
			for (int i = 0; i < 10; ++i)
			{
				boutonSavesActuel[i] = boutonSaves;
			}
			styleEcrituresBoutons.alignment = UnityEngine.TextAnchor.MiddleCenter;
		}
		
		public virtual void Update()
		{
			if (inputLance)
			{
				// GetKey stays true while the key is held, but CreerSave clears inputLance, so one
				// press makes one save.
				if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Return) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.KeypadEnter))
				{
					if (messageSauvegarder != string.Empty)
					{
						this.CreerSave();
					}
				}
				else if (indiceTravaille != -1 && indiceTravaille < 10)
				{
					// inputString holds only the characters typed this frame, so the caption grows
					// a little each frame.
					nomsSaves[indiceTravaille] += UnityEngine.Input.inputString;
				}
			}
			// A click while the last repaint found no tooltip closes both panels and cancels a
			// pending overwrite.
			if (UnityEngine.Input.GetMouseButtonDown(0) && lastTooltip == string.Empty)
			{
				afficherSave = false;
				afficherLoad = false;
				sauvegardeSelectionnee = -1;
			}
		}
		
		/* Create the menu GUI*/
		public virtual void OnGUI()
		{
			if (afficherSave || afficherLoad)
			{
				// Scales GUI coordinates from 1280x720 to the screen; for example, at 1920x1080
				// both factors are 1.5. The original matrix is restored at the end so later GUI
				// draws are unaffected.
				var initialMatrix = UnityEngine.GUI.matrix;
				UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / 1280F, UnityEngine.Screen.height / 720F, 1));
				UnityEngine.GUIStyle test1;
				test1 = skin.box;
				UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(441, 218, 385, 287), test1);
				UnityEngine.GUILayout.BeginVertical();
				UnityEngine.GUILayout.FlexibleSpace();
				// The else-if order gives the overwrite confirmation priority over both lists
				// whenever a save is selected.
				if (afficherSave && sauvegardeSelectionnee == -1)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 385, 287), fondSauvegardes, UnityEngine.ScaleMode.StretchToFill, true, 0);
					int i = 0;
					// Rows for existing saves. The label draws the text and the button on the same
					// rect adds the texture and the "Bouton"+i tooltip. With a to e at 0, rows are
					// 22 pixels apart, so row 3 sits at y = 97.
					for (; i < nombreSaves; ++i)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(13 + a, 31 + e + i * (20 + d + 2 + b), 361 + c, 20 + d), mesSaves[i].Name + " - " + mesSaves[i].When, skinBoutons.button);
						if (UnityEngine.GUI.Button (new UnityEngine.Rect(13 + a, 31 + e + i * (20 + d + 2 + b), 361 + c, 20 + d), new UnityEngine.GUIContent(boutonSavesActuel[i], "Bouton" + i), skinBoutons.button))
						{
							indiceTravaille = -1;
							sauvegardeSelectionnee = i;
						}
					}
					// The remaining rows up to ten are empty slots; clicking one saves at once
					// under a generated name and refreshes the list.
					for (; i < 10; ++i)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(13 + a, 31 + e + i * (20 + d + 2 + b), 361 + c, 20 + d), nomsSaves[i], skinBoutons.button);
						if (UnityEngine.GUI.Button (new UnityEngine.Rect(13 + a, 31 + e + i * (20 + d + 2 + b), 361 + c, 20 + d), new UnityEngine.GUIContent(boutonSavesActuel[i], "Bouton" + i), skinBoutons.button))
						{
							indiceTravaille = i;
							this.CreerSave();
							this.ReloadSaves();
						}
					}
				}
				else if (sauvegardeSelectionnee >= 0)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(18, 58, 348, 162), fondConfirmation, UnityEngine.ScaleMode.StretchToFill, true, 0);
					// The "Oui" and "Non" tooltips route hover messages to the OuiOn... and
					// NonOn... handlers.
					if (UnityEngine.GUI.Button (new UnityEngine.Rect(17, 142, 173, 72), new UnityEngine.GUIContent(boutonOuiActuel, "Oui"), skinBoutons.button))
					{
						this.RemplacerSaves(sauvegardeSelectionnee);
					}
					if (UnityEngine.GUI.Button (new UnityEngine.Rect(190, 142, 173, 72), new UnityEngine.GUIContent(boutonNonActuel, "Non"), skinBoutons.button))
					{
						sauvegardeSelectionnee = -1;
					}
				}
				else if (afficherLoad)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 385, 287), fondSauvegardes, UnityEngine.ScaleMode.StretchToFill, true, 0);
					int i = 0;
					// Reads LevelSerializer directly rather than mesSaves, so this list needs no
					// ReloadSaves; rows use a fixed 22-pixel step.
					var enumerateur = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(LevelSerializer.SavedGames[LevelSerializer.PlayerName]);
					while (enumerateur.MoveNext())
					{
						LevelSerializer.SaveEntry sg = (LevelSerializer.SaveEntry)enumerateur.Current;
						UnityEngine.GUI.Label(new UnityEngine.Rect(13, 31 + i * 22, 361, 20), sg.Caption, skinBoutons.button);
						UnityScript.Lang.UnityRuntimeServices.Update(enumerateur, sg);
						if (UnityEngine.GUI.Button (new UnityEngine.Rect(13, 31 + i * 22, 361, 20), new UnityEngine.GUIContent(boutonSavesActuel[i], "Bouton" + i), skinBoutons.button))
						{
							this.Charger(sg);
							UnityScript.Lang.UnityRuntimeServices.Update(enumerateur, sg);
							// Charger has already hidden the panel, so enumeration stops after the
							// chosen save.
							break;
						}
						i++;
					}
				}
				UnityEngine.GUILayout.FlexibleSpace();
				UnityEngine.GUILayout.EndVertical();
				UnityEngine.GUILayout.EndArea();
				UnityEngine.GUI.matrix = initialMatrix;
			}
			// Compared once per repaint. Moving from one button to another sends the old
			// OnMouseOut before the new OnMouseOver; for example, moving from Bouton2 to Bouton3
			// sends Bouton2OnMouseOut, then Bouton3OnMouseOver.
			if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint)
			{
				if (UnityEngine.GUI.tooltip != lastTooltip)
				{
					if (lastTooltip != string.Empty)
					{
						this.SendMessage(lastTooltip + "OnMouseOut", UnityEngine.SendMessageOptions.DontRequireReceiver);
					}
					if (UnityEngine.GUI.tooltip != string.Empty)
					{
						this.SendMessage(UnityEngine.GUI.tooltip + "OnMouseOver", UnityEngine.SendMessageOptions.DontRequireReceiver);
					}
					lastTooltip = UnityEngine.GUI.tooltip;
				}
			}
		}
		
		/* Show the appropriate menu*/
		public virtual void AfficherSauver()
		{
			// Opening the save panel reloads the list so its rows reflect the current saves;
			// either way the load panel is closed.
			if (!afficherSave)
			{
				afficherSave = true;
				this.ReloadSaves();
			}
			else
				afficherSave = false;
			afficherLoad = false;
		}
		
		public virtual void AfficherCharger()
		{
			if (!afficherLoad)
				afficherLoad = true;
			else
				afficherLoad = false;
			afficherSave = false;
		}
		
		public virtual void StopperAffichages()
		{
			afficherLoad = false;
			afficherSave = false;
		}
		
		private void CreerSave()
		{
			inputLance = false;
			(UnityEngine.GameObject.Find("RecuperationStatiques").GetComponent(typeof( RecuprerStatiques)) as RecuprerStatiques).SauvegarderTout();
			// A chosen slot gets the name "sav <player> <n>", where n is the incremented count;
			// with three saves, the new one ends in 4.
			if (indiceTravaille > -1 && indiceTravaille < 10)
			{
				this.nombreSaves++;
				LevelSerializer.SaveGame("sav " + Joueurs.GetNomJoueur() + " " + this.nombreSaves);
				for (int i = 0; i < 10; ++i)
				{
					nomsSaves[i] = messageSauvegarderBase;
				}
			}
			else
			{
				LevelSerializer.SaveGame(messageSauvegarder);
			}
			this.afficherSave = false;
			messageSauvegarder = messageSauvegarderBase;
			indiceTravaille = -1;
		}
		
		public virtual IEnumerator Resume()
		{
			yield return new UnityEngine.WaitForSeconds(0.2F);
			// Loads the first save in enumeration order, if there is one; with no saves, the
			// coroutine ends without loading.
			var enumerateur = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(LevelSerializer.SavedGames[LevelSerializer.PlayerName]);
			while (enumerateur.MoveNext())
			{
				LevelSerializer.SaveEntry sg = (LevelSerializer.SaveEntry)enumerateur.Current;
				this.Charger(sg);
				UnityScript.Lang.UnityRuntimeServices.Update(enumerateur, sg);
				break;
			}
		}
		
		private void RemplacerSaves(int indice)
		{
			this.SupprimerSave(indice);
			// nombreSaves is not refreshed after the delete, so with four saves the replacement is
			// named "<player> 4". indiceTravaille is -1 here, so CreerSave uses this name.
			this.messageSauvegarder = Joueurs.GetNomJoueur() + " " + this.nombreSaves;
			this.CreerSave();
			this.ReloadSaves();
			this.sauvegardeSelectionnee = -1;
		}
		
		private void SupprimerSave(int indice)
		{
			UnityEngine.Debug.Log("ici");
			// The index refers to mesSaves, so it is only valid for the list built by the last
			// ReloadSaves.
			mesSaves[indice].Delete();
		}
		
		private void ReloadSaves()
		{
			// Makes two passes over the saves: the first counts them to size the array and the
			// second fills it. With no saves, the array is empty and nombreSaves is 0.
			int nbSauvegardes = 0;
			var enumerateurCompte = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(LevelSerializer.SavedGames[LevelSerializer.PlayerName]);
			while (enumerateurCompte.MoveNext())
			{
				nbSauvegardes++;
			}
			this.nombreSaves = nbSauvegardes;
			this.mesSaves = new LevelSerializer.SaveEntry[nbSauvegardes];
			int indice = 0;
			var enumerateur = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(LevelSerializer.SavedGames[LevelSerializer.PlayerName]);
			while (enumerateur.MoveNext())
			{
				LevelSerializer.SaveEntry sg = (LevelSerializer.SaveEntry)enumerateur.Current;
				mesSaves[indice] = sg;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerateur, sg);
				indice++;
			}
		}
		
		private void RecupSave()
		{
			// Runs ChargerTout as a coroutine on this component after the level data is loaded,
			// and sets timeScale back to normal speed.
			StartCoroutine_Auto((UnityEngine.GameObject.Find("RecuperationStatiques").GetComponent(typeof( RecuprerStatiques)) as RecuprerStatiques).ChargerTout());
			UnityEngine.Time.timeScale = 1;
		}
		
		private void Charger(LevelSerializer.SaveEntry sg)
		{
			this.afficherLoad = false;
			LevelSerializer.LoadNow(sg.Data);
			this.RecupSave();
		}
		
		/// <summary>
		/// Targets of the tooltip messages sent from OnGUI; each method name must be a tooltip
		/// string followed by OnMouseOver or OnMouseOut.
		/// </summary>
		public virtual void OuiOnMouseOver()
		{
			boutonOuiActuel = boutonOuiSurvole;
		}
		
		public virtual void OuiOnMouseOut()
		{
			boutonOuiActuel = boutonOui;
		}
		
		public virtual void NonOnMouseOver()
		{
			boutonNonActuel = boutonNonSurvole;
		}
		
		public virtual void NonOnMouseOut()
		{
			boutonNonActuel = boutonNon;
		}
		
		/// <summary>
		/// The Bouton0 to Bouton9 handlers each swap one entry of boutonSavesActuel between the
		/// normal and hovered save-button textures.
		/// </summary>
		public virtual void Bouton0OnMouseOver()
		{
			boutonSavesActuel[0] = boutonSavesSurvole;
		}
		
		public virtual void Bouton0OnMouseOut()
		{
			boutonSavesActuel[0] = boutonSaves;
		}
		
		public virtual void Bouton1OnMouseOver()
		{
			boutonSavesActuel[1] = boutonSavesSurvole;
		}
		
		public virtual void Bouton1OnMouseOut()
		{
			boutonSavesActuel[1] = boutonSaves;
		}

		public virtual void Bouton2OnMouseOver()
		{
			boutonSavesActuel[2] = boutonSavesSurvole;
		}
		
		public virtual void Bouton2OnMouseOut()
		{
			boutonSavesActuel[2] = boutonSaves;
		}
		
		public virtual void Bouton3OnMouseOver()
		{
			boutonSavesActuel[3] = boutonSavesSurvole;
		}
		
		public virtual void Bouton3OnMouseOut()
		{
			boutonSavesActuel[3] = boutonSaves;
		}
		
		public virtual void Bouton4OnMouseOver()
		{
			boutonSavesActuel[4] = boutonSavesSurvole;
		}
		
		public virtual void Bouton4OnMouseOut()
		{
			boutonSavesActuel[4] = boutonSaves;
		}
		
		public virtual void Bouton5OnMouseOver()
		{
			boutonSavesActuel[5] = boutonSavesSurvole;
		}
		
		public virtual void Bouton5OnMouseOut()
		{
			boutonSavesActuel[5] = boutonSaves;
		}
		
		public virtual void Bouton6OnMouseOver()
		{
			boutonSavesActuel[6] = boutonSavesSurvole;
		}
		
		public virtual void Bouton6OnMouseOut()
		{
			boutonSavesActuel[6] = boutonSaves;
		}
		
		public virtual void Bouton7OnMouseOver()
		{
			boutonSavesActuel[7] = boutonSavesSurvole;
		}
		
		public virtual void Bouton7OnMouseOut()
		{
			boutonSavesActuel[7] = boutonSaves;
		}
		
		public virtual void Bouton8OnMouseOver()
		{
			boutonSavesActuel[8] = boutonSavesSurvole;
		}
		
		public virtual void Bouton8OnMouseOut()
		{
			boutonSavesActuel[8] = boutonSaves;
		}
		
		public virtual void Bouton9OnMouseOver()
		{
			boutonSavesActuel[9] = boutonSavesSurvole;
		}
		
		public virtual void Bouton9OnMouseOut()
		{
			boutonSavesActuel[9] = boutonSaves;
		}
}

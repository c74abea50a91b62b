/*
 * Starts a combat level in stages. Start sets gravity, reads the attacked island's wave and plays
 * its opening dialogue. Update starts the Lancement coroutine once no dialogue is on screen, and
 * that coroutine enables the player skills, nexus, resource manager, tower builder, waves and HUD,
 * one per frame. StopperScriptsDialogue turns most of these off again through StopperScripts and
 * plays the closing dialogue. Start sets static flags that the static Lancer helpers read, and
 * portailDeLancement holds the portal whose waves were started. LancementDernierNiveauPhase2 and 3
 * run the same sequence against the portals named Portail2 and Portail3.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ChargerIle : MonoBehaviour
{
	/// <summary>
	/// Average frame rate as text with two decimals, refreshed by Update in test mode and drawn by
	/// OnGUI.
	/// </summary>
	public string texteFPS;

	private float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	[SerializeField]
	public bool estEnModeTest;

	[NonSerialized]
	public static bool estEnModeTestBool;

	[SerializeField]
	public bool texteAvantNiveau;

	[SerializeField]
	public string[] texteAAfficherDebut;

	[SerializeField]
	public Texture2D[] iconeParleurDebut;

	[SerializeField]
	public bool texteApresNiveau;

	[SerializeField]
	public string[] texteAAfficherFin;

	[SerializeField]
	public Texture2D[] iconeParleurFin;

	private bool estLance;

	[NonSerialized]
	private static bool estPremierNiveau;

	[SerializeField]
	public bool definitionNonPremierNiveau;

	[SerializeField]
	public bool changerGravite;

	[SerializeField]
	public float valeurGraviteChangee;

	[NonSerialized]
	public static GameObject portailDeLancement;

	private Vague vagueDuNiveau;

	/// <summary>
	/// Lets the closing dialogue start only once per level, even if StopperScriptsDialogue is
	/// called again.
	/// </summary>
	private bool nonFinLancee;

	public virtual void Start()
	{
		nonFinLancee = true;
		portailDeLancement = null;
		bool estPremier = Demo.estPremierNiveau;
		if (estPremier)
		{
			// Both conditions must hold; a first level fought from another island counts as not
			// first.
			estPremier = Ile.ileActuelle.GetNom() == Ile.ileAttaquee.GetNom();
		}
		estPremierNiveau = estPremier;
		estEnModeTestBool = estEnModeTest;
		accum = 0f;
		frames = 0;
		updateInterval = 1f;
		timeleft = updateInterval;
		estLance = false;
		// On the first combat level no wave is read, so vagueDuNiveau stays null and the texts set
		// in the inspector are kept. The null check below then skips the opening dialogue and
		// stops any dialogue on screen.
		if (Application.loadedLevelName == CONSTANTES.PREMIERNIVEAUCOMBAT)
		{
		}
		else
		{
			vagueDuNiveau = Vague.GetVagueWithNom(Ile.ileAttaquee.GetVague());
			texteAAfficherDebut = Traduire(vagueDuNiveau.GetDialoguesAvantVagues());
			texteAAfficherFin = Traduire(vagueDuNiveau.GetDialoguesApresVagues());
		}
		if (texteAAfficherDebut != null && !EnsembleDesDialogues.EstDialogueJoue(CONSTANTES.DIALOGUEDEBUT) && vagueDuNiveau != null)
		{
			EnsembleDesDialogues.JouerDialogue(CONSTANTES.DIALOGUEDEBUT);
			string[] imagesDialoguesAvantVagues = vagueDuNiveau.GetImagesDialoguesAvantVagues();
			// One icon slot per text line, filled in order from the wave's image names. For
			// example, with language "de" and image "chef" the path is "imagesDialogues/En/chef";
			// French uses no subfolder.
			iconeParleurDebut = new Texture2D[Extensions.get_length(texteAAfficherDebut)];
			int indice = 0;
			while (indice < Extensions.get_length(imagesDialoguesAvantVagues))
			{
				string dossierLangue;
				if (LanguageManager.Instance.language == "fr")
				{
					dossierLangue = string.Empty;
				}
				else
				{
					dossierLangue = "En/";
				}
				iconeParleurDebut[indice] = (Texture2D)Resources.Load("imagesDialogues/" + dossierLangue + imagesDialoguesAvantVagues[indice], typeof(Texture2D));
				indice++;
			}
			Dialogue.SetDialogues(texteAAfficherDebut);
			Dialogue.SetIconesParleurs(iconeParleurDebut);
			Dialogue.LancerDialogue();
		}
		else
		{
			Dialogue.StopperDialogue();
		}
		// Physics.gravity is global and outlasts scene loads, so it is always set here. With
		// valeurGraviteChangee 5 it becomes (0, -5, 0); otherwise it returns to the usual -9.81.
		if (changerGravite)
		{
			Physics.gravity = new Vector3(0f, 0f - valeurGraviteChangee, 0f);
		}
		else
		{
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}
	}

	private IEnumerator Lancement()
	{
		if (!estEnModeTest)
		{
			int indiceIle = Ile.GetIndiceIle();
			// Each Lancer call runs while the yield expression is evaluated. Yielding its bool
			// makes Unity resume on the next frame, so the systems come up one per frame in this
			// order.
			yield return LancerCompetencesJoueur(true);
			yield return LancerNexus(true);
			yield return LancerGestionnaireDeRessources(true);
			yield return LancerCreerTour(true);
			// On a first level, or when definitionNonPremierNiveau is set, the waves are not
			// started here and the Lancer coroutine or other code starts them.
			if (!estPremierNiveau && !definitionNonPremierNiveau)
			{
				yield return LancerVagues(true);
			}
			yield return LancerBarresDeVieEtHUD(true);
		}
		else if (!definitionNonPremierNiveau)
		{
			// Test mode skips every other system and starts the waves at once, without a frame
			// wait.
			LancerVagues(true);
		}
	}

	// The waves hold LanguageManager keys; the bubble shows the current language's texts.
	private static string[] Traduire(string[] cles)
	{
		// A null key list stays null, so Start's null checks skip the matching dialogue. Otherwise
		// each key is replaced by its text, in order.
		return cles == null ? null : System.Array.ConvertAll(cles, LanguageManager.Instance.GetTextValue);
	}

	private static bool LancerNexus(bool valeur)
	{
		Nexus nexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
		nexus.enabled = valeur;
		return true;
	}

	private static bool LancerGestionnaireDeRessources(bool valeur)
	{
		GestionDesRessourcesIle gestionDesRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
		gestionDesRessources.enabled = valeur;
		return true;
	}

	private static bool LancerCreerTour(bool valeur)
	{
		CreerTour creerTour = (CreerTour)GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(CreerTour));
		creerTour.enabled = valeur;
		return true;
	}

	private static bool LancerVagues(bool valeur)
	{
		VagueGenerique vagueGenerique = null;
		VaguesGeneriqueColoseum vaguesGeneriqueColoseum = null;
		GameObject cerclePortail = null;
		if (!estEnModeTestBool)
		{
			if (!Ile.ileAttaquee.EstConquise() || estPremierNiveau || (Ile.ileAttaquee.EstConquise() && !estPremierNiveau))
			{
				// The portal is the object named after the attacked island. If there is none, the
				// first child of the PORTAILS object is used.
				portailDeLancement = GameObject.Find(Ile.ileAttaquee.GetNom());
				if (!portailDeLancement)
				{
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((Transform)GameObject.Find(CONSTANTES.PORTAILS).GetComponent(typeof(Transform)));
					while (enumerator.MoveNext())
					{
						Transform enumItem = (Transform)enumerator.Current;
						portailDeLancement = enumItem.gameObject;
						UnityRuntimeServices.Update(enumerator, enumItem);
						break;
					}
				}
				if ((bool)portailDeLancement)
				{
					// A portal carries either a VagueGenerique, which is toggled here, or a
					// VaguesGeneriqueColoseum, which is only fetched. The portal must have a
					// CERCLEPORTAIL child; the EFFETPORTAIL child is optional.
					vagueGenerique = (VagueGenerique)portailDeLancement.GetComponent(typeof(VagueGenerique));
					if ((bool)vagueGenerique)
					{
						vagueGenerique.enabled = valeur;
					}
					else
					{
						vaguesGeneriqueColoseum = (VaguesGeneriqueColoseum)portailDeLancement.GetComponent(typeof(VaguesGeneriqueColoseum));
					}
					cerclePortail = portailDeLancement.transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject;
					cerclePortail.SetActive(valeur);
					Transform effetPortail = portailDeLancement.transform.Find(CONSTANTES.EFFETPORTAIL);
					if (effetPortail != null)
					{
						effetPortail.gameObject.SetActive(valeur);
					}
				}
			}
			// Only when starting: the island's wave is handed to a VagueGenerique portal.
			// Colosseum portals get nothing here.
			if (valeur)
			{
				Vague vagueWithNom = Vague.GetVagueWithNom(Ile.ileAttaquee.GetVague());
				if ((bool)vagueGenerique)
				{
					vagueGenerique.RecupererVagueExterieur(vagueWithNom);
				}
			}
		}
		else
		{
			Debug.Log("ici3");
			// Test mode takes the first VagueGenerique in the scene, gives it a wave built from
			// the name B1 and launches it immediately.
			VagueGenerique[] vagues = (VagueGenerique[])UnityEngine.Object.FindObjectsOfType(typeof(VagueGenerique));
			vagueGenerique = vagues[0];
			vagueGenerique.enabled = valeur;
			Vague vague = new Vague("B1");
			vagueGenerique.RecupererVagueExterieur(vague);
			vagueGenerique.LancerVague();
			cerclePortail = vagueGenerique.transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject;
			cerclePortail.SetActive(valeur);
		}
		return true;
	}

	private static bool LancerBarresDeVieEtHUD(bool valeur)
	{
		GameObject gameObject = GameObject.Find(CONSTANTES.HUD);
		if ((bool)gameObject)
		{
			BarresDeVie barresDeVie = (BarresDeVie)gameObject.GetComponent(typeof(BarresDeVie));
			barresDeVie.enabled = valeur;
			HUDLevel1 hudLevel1 = (HUDLevel1)gameObject.GetComponent(typeof(HUDLevel1));
			hudLevel1.enabled = valeur;
			GUIPAssifs guiPassifs = (GUIPAssifs)gameObject.GetComponent(typeof(GUIPAssifs));
			guiPassifs.enabled = valeur;
		}
		return true;
	}

	private static bool LancerCompetencesJoueur(bool valeur)
	{
		GameObject gameObject = GameObject.Find(CONSTANTES.COMPETENCESJOUEUR);
		gameObject.SetActive(valeur);
		return true;
	}

	public virtual void StopperScriptsDialogue()
	{
		// Gameplay scripts are stopped over the next frames while the closing dialogue is set up
		// now.
		StartCoroutine(StopperScripts());
		Debug.Log(EnsembleDesDialogues.EstDialogueJoue(CONSTANTES.DIALOGUEFIN));
		// The closing dialogue plays only if there is text, this instance has not shown it, it is
		// not already marked as played, and the level is neither of the two cathedral scenes.
		if (texteAAfficherFin != null && nonFinLancee && !EnsembleDesDialogues.EstDialogueJoue(CONSTANTES.DIALOGUEFIN) && Application.loadedLevelName != "THE BRIGHT CATHEDRAL" && Application.loadedLevelName != "THE BRIGHT CATHEDRAL 1")
		{
			if (Application.loadedLevelName != CONSTANTES.PREMIERNIVEAUCOMBAT)
			{
				// On the first combat level the dialogue is shown but never marked as played.
				EnsembleDesDialogues.JouerDialogue(CONSTANTES.DIALOGUEFIN);
			}
			nonFinLancee = false;
			if (vagueDuNiveau != null)
			{
				// Icons are rebuilt only when Start read a wave; otherwise the inspector's
				// iconeParleurFin is used.
				iconeParleurFin = new Texture2D[Extensions.get_length(texteAAfficherFin)];
				string[] imagesDialoguesApresVagues = vagueDuNiveau.GetImagesDialoguesApresVagues();
				int indice = 0;
				while (indice < Extensions.get_length(imagesDialoguesApresVagues))
				{
					string dossierLangue;
					if (LanguageManager.Instance.language == "fr")
					{
						dossierLangue = string.Empty;
					}
					else
					{
						dossierLangue = "En/";
					}
					iconeParleurFin[indice] = (Texture2D)Resources.Load("imagesDialogues/" + dossierLangue + imagesDialoguesApresVagues[indice], typeof(Texture2D));
					indice++;
				}
			}
			Dialogue.SetDialogues(texteAAfficherFin);
			Dialogue.SetIconesParleurs(iconeParleurFin);
			Dialogue.LancerDialogue();
		}
	}

	/// <summary>
	/// Turns off resources, tower building, waves and HUD, one per frame. The nexus and the player
	/// skills are left as they are.
	/// </summary>
	public virtual IEnumerator StopperScripts()
	{
		yield return LancerGestionnaireDeRessources(false);
		yield return LancerCreerTour(false);
		yield return LancerVagues(false);
		yield return LancerBarresDeVieEtHUD(false);
	}

	public virtual void Update()
	{
		// estLance makes Lancement start only once, on the first frame with no dialogue shown.
		if (!Dialogue.EstDialogueAffiche() && !estLance)
		{
			estLance = true;
			StartCoroutine(Lancement());
		}
		if (estEnModeTest)
		{
			timeleft -= Time.deltaTime;
			// Each frame adds its instantaneous rate. For example, 60 frames of 1/60 s at
			// timeScale 1 give accum 3600, so once a second has passed the text reads "60.00" and
			// the counters restart.
			accum += Time.timeScale / Time.deltaTime;
			frames++;
			if (!(timeleft > 0f))
			{
				texteFPS = (accum / (float)frames).ToString("f2");
				timeleft = updateInterval;
				accum = 0f;
				frames = 0;
			}
		}
	}

	public virtual void OnGUI()
	{
		// Drawn only in debug builds in test mode, with alpha forced to 1 so the label is fully
		// visible.
		if (Debug.isDebugBuild && estEnModeTest)
		{
			Color color = GUI.color;
			color.a = 1f;
			GUI.color = color;
			GUI.Label(new Rect(163f, 13f, 50f, 20f), texteFPS);
		}
	}

	public virtual IEnumerator Lancer()
	{
		// Checks the dialogue every 0.2 s and starts the waves once it has closed.
		while (Dialogue.EstDialogueAffiche())
		{
			yield return new WaitForSeconds(0.2f);
		}
		LancerVagues(true);
	}

	public virtual IEnumerator LancementDernierNiveauPhase2()
	{
		Debug.Log("ici - LancementDernierNiveauPhase2");
		Debug.Log(Time.timeScale);
		yield return LancerCompetencesJoueur(true);
		Debug.Log("ici2 - LancementDernierNiveauPhase2");
		yield return LancerNexusDernierNiveauPhase2(true);
		yield return LancerGestionnaireDeRessources(true);
		yield return LancerCreerTour(true);
		yield return LancerVaguesDernierNiveauPhase2(true);
		yield return LancerBarresDeVieEtHUD(true);
	}

	public virtual IEnumerator LancementDernierNiveauPhase3()
	{
		yield return LancerCompetencesJoueur(true);
		yield return LancerNexusDernierNiveauPhase3(true);
		yield return LancerGestionnaireDeRessources(true);
		yield return LancerCreerTour(true);
		yield return LancerVaguesDernierNiveauPhase3(true);
		yield return LancerBarresDeVieEtHUD(true);
	}

	private bool LancerNexusDernierNiveauPhase2(bool valeur)
	{
		Debug.Log("DANS LancerNexusDernierNiveauPhase2 : ");
		return true;
	}

	private bool LancerNexusDernierNiveauPhase3(bool valeur)
	{
		Debug.Log("nexus3");
		return true;
	}

	private bool LancerVaguesDernierNiveauPhase2(bool valeur)
	{
		VaguesGeneriqueColoseum vaguesGeneriqueColoseum = null;
		GameObject cerclePortail = null;
		// Phase 2 uses the portal named Portail2, whose colosseum wave component is toggled
		// together with its circle and optional effect.
		portailDeLancement = GameObject.Find("Portail2");
		if ((bool)portailDeLancement)
		{
			vaguesGeneriqueColoseum = (VaguesGeneriqueColoseum)portailDeLancement.GetComponent(typeof(VaguesGeneriqueColoseum));
			vaguesGeneriqueColoseum.enabled = valeur;
			cerclePortail = portailDeLancement.transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject;
			cerclePortail.SetActive(valeur);
			Transform effetPortail = portailDeLancement.transform.Find(CONSTANTES.EFFETPORTAIL);
			if (effetPortail != null)
			{
				effetPortail.gameObject.SetActive(valeur);
			}
		}
		return true;
	}

	private bool LancerVaguesDernierNiveauPhase3(bool valeur)
	{
		Debug.Log("Dans LancerVaguesDernierNiveauPhase3");
		VaguesGeneriqueColoseum vaguesGeneriqueColoseum = null;
		GameObject cerclePortail = null;
		// Same as phase 2, but with the portal named Portail3.
		portailDeLancement = GameObject.Find("Portail3");
		if ((bool)portailDeLancement)
		{
			vaguesGeneriqueColoseum = (VaguesGeneriqueColoseum)portailDeLancement.GetComponent(typeof(VaguesGeneriqueColoseum));
			vaguesGeneriqueColoseum.enabled = valeur;
			cerclePortail = portailDeLancement.transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject;
			cerclePortail.SetActive(valeur);
			Transform effetPortail = portailDeLancement.transform.Find(CONSTANTES.EFFETPORTAIL);
			if (effetPortail != null)
			{
				effetPortail.gameObject.SetActive(valeur);
			}
		}
		return true;
	}

	public virtual void Main()
	{
	}
}

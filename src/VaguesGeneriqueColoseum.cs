using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = System.Array;
using UnityRandom = UnityEngine.Random;

[Serializable]
public class VaguesGeneriqueColoseum : MonoBehaviour
{

	//Déclaration des variables global a tout les portails

	//Décalage de l'affichage de la texture de préparation des défenses
	public int a;
	public int b;

	//Liste des waypoint à atteindre à partir de ce portail
	public Transform[] waypoint;

	//Nombre d'unités qui doivent apparaître en tout
	private int nombreUnites;

	//Liste des unités à instancier
	public GameObject[] unites;

	//le temps à attendre avant de faire sortir l'ennemi du portail
	public float[] tempsAvantApparitionDeLUnite;

	// messages pour savoir si après croisade
	public string[] messages;

	//indice des vagues si vagues croisade
	public int[] indiceVagues;

	//pour récuperer les coordonnées de où le portail se situe
	private Vector3 pointDeDepartDesVagues;

	private string messageAAfficher;

	private int niveauDeLaCroisadePlusUn;
	private bool estVagueCroisade;

	//pour gérer le début de la vague
	private bool lancerVague;

	public GameObject cheminAFaireClignotter;

	//Booléens dessin GUI
	private bool preparerDefenses;
	private Texture2D preparerDefensesTextureFR;
	private Texture2D preparerDefensesTextureEN;
	private Texture2D preparerDefensesTextureActuel;

	//gérer l'affichage de la caméra a l'arrivée
	public Vector3 positionCameraArrivee;

	public void Start()
	{
		//Si les textures sont null
		if (!preparerDefensesTextureFR) preparerDefensesTextureFR = (Texture2D)Resources.Load("PreparerDefenses/preparezVosDefensesFR");
		if (!preparerDefensesTextureEN) preparerDefensesTextureEN = (Texture2D)Resources.Load("PreparerDefenses/preparezVosDefensesEN");

		//Si c'est un portail d'ile autre que la tete
		if (!gameObject.CompareTag("PortailTDP3"))
		{
			//Si il y a un chemin a faire clignotter
			if (cheminAFaireClignotter != null)
			{
				//On l'active
				cheminAFaireClignotter.SetActive(true);

				//on envoi la variable dans le HUD
				HUDLevel1 hud = (HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1));
				hud.cheminAAfficher = cheminAFaireClignotter;
			}
			preparerDefenses = true;
		}
		else
		{
			preparerDefenses = false;
		}

		// Only the units set in the inspector are used, and nothing is loaded from the island.
		// estVagueCroisade keeps its default value of false.
		nombreUnites = unites.Length;

		LancerVague();

		//Changer la texture
		if (LanguageManager.Instance.GetSystemLanguage() == "fr")
		{
			preparerDefensesTextureActuel = preparerDefensesTextureFR;
		}
		else
		{
			preparerDefensesTextureActuel = preparerDefensesTextureEN;
		}
	}

	//Permet d'instancier les unités
	public void LancerVague()
	{
		messageAAfficher = string.Empty;

		if (unites.Length != tempsAvantApparitionDeLUnite.Length || unites.Length != messages.Length)
		{
			// If the lengths do not match, nothing is spawned. Unlike VagueGenerique, the camera
			// is not given a position here and the HUD total is not sent.
			Debug.Log("prout");
		}
		else
		{
			StartCoroutine(CreerVague());
		}

		pointDeDepartDesVagues = transform.position;
	}

	private IEnumerator CreerVague()
	{
		while (!lancerVague)
		{
			yield return null;
		}

		if (cheminAFaireClignotter != null)
		{
			cheminAFaireClignotter.SetActive(false);
		}

		preparerDefenses = false;
		//Recuperer l'effet des portails
		Transform transformEclat = gameObject.transform.Find(CONSTANTES.EFFETPORTAIL);
		//on l'active s'il existe
		GameObject eclat = null;
		if (transformEclat != null)
		{
			eclat = transformEclat.gameObject;
			eclat.SetActive(true);
		}

		for (int i = 0; i < nombreUnites; i++)
		{
			//Si c'est le dernier boss, on affiche l'interface BOSS
			if (i >= 1)
			{
				// The boss HUD appears when unit i is reached, if the message of the unit before
				// it is MESSAGEBOSS. That is before the delay for unit i. A boss message on the
				// last unit never shows it.
				if (messages[i - 1] == CONSTANTES.MESSAGEBOSS)
				{
					((MissionBoss)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(MissionBoss))).ApparitionBoss();
				}
			}

			//on vérifie si on peut pas faire spawn la vague
			//note: si on met le niveau a 1, on considerera le niveau 1 comme croisade aussi
			if (estVagueCroisade && messages[i] == niveauDeLaCroisadePlusUn.ToString())
			{
				//sortir de la boucle
				break;
			}


			//on attend d'abord avant d'envoyer un prefab à partir de ce portail
			yield return new WaitForSeconds(tempsAvantApparitionDeLUnite[i]);

			//instancier prefab
			GameObject nouvelEnnemi = (GameObject)Instantiate(unites[i], pointDeDepartDesVagues, Quaternion.identity);

			//ajouter a la liste des ennemis vu dans les stats
			Joueurs.RajouterEnnemiVu(unites[i].name);

			//On attribut les waypoint a l'ennemi
			EnnemiGenerique generale = (EnnemiGenerique)nouvelEnnemi.GetComponent(typeof(EnnemiGenerique));
			generale.waypoint = waypoint;
		}

		//si on avait activé l'affichage d'effet de portail
		if (transformEclat != null)
			eclat.SetActive(false);

		//on désactive l'animation du cercle
		transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject.SetActive(false);


		//si on avait fini de spawn et qu'il n'y avait plus rien, avertir les appelants
		//dans le cas d'une mission a tout tuer
		if (!gameObject.CompareTag("PortailTDP3"))
			GameObject.Find(CONSTANTES.NEXUS).SendMessage("DernierEnnemiCree");
	}

	//Debug - affiche temporairement message à l'écran
	private IEnumerator AfficherMessage(string message, float temps)
	{
		messageAAfficher = message;
		yield return new WaitForSeconds(temps);
		messageAAfficher = string.Empty;
	}

	private void EnvoyerPositionArriveeALaCamera()
	{
		CameraNexusToPortail script = (CameraNexusToPortail)GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(CameraNexusToPortail));
		if (script)
			script.GetPositionArrivee(positionCameraArrivee);
	}

	//pour vérifier si un message est une vague de croisade
	private bool VerifierVagueCroisade()
	{
		string nomVagueActuel = Ile.ileAttaquee.GetVague();
		int indiceVague = Vague.GetIndiceWithNom(nomVagueActuel);

		//On verifie si on peut rentrer que si on est pas mode entrainement
		//on doit quand meme spawn les vague de base
		if (!(indiceVague >= CONSTANTES.NOMBREILES) || (Joueurs.estEntrainement))
		{
			//on donne l'info que nous ne sommes pas en croisade
			return false;
		}

		return false;
	}

	public void LancerDebutVague()
	{
		lancerVague = true;
	}

	//fonction pour calculer le temps total en additionnant tout ça
	private void CalculerTempsVague()
	{
		float temps = 0;
		for (int i = 0; i < tempsAvantApparitionDeLUnite.Length; i++)
		{
			temps += tempsAvantApparitionDeLUnite[i];
		}

		EnvoyerTempsTotalHUD((int)temps);
	}

	//pour afficher a l'utilisateur le temps avant le spawn
	private void EnvoyerTempsTotalHUD(int temps)
	{
		//pour envoyer des infos aux HUD de la scene
		HUDLevel1 script = (HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1));
		script.RecupererTempsTotal((float)temps);
	}

	public void OnGUI()
	{

		Matrix4x4 rotation = GUI.matrix;

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720f, 1.0f));

		if (preparerDefenses)
		{
			GUI.DrawTexture(new Rect(410 + a, 49 + b, 461, 67), preparerDefensesTextureActuel);
		}

		GUI.matrix = rotation;
	}

	//fonction pour aider à la gestion de l'affichage des messages
	public void RelancerVague()
	{
		lancerVague = false;
		StartCoroutine(CreerVague());
	}

	public void Update()
	{
		//On récupère le bool dans HUD
		if (!lancerVague)
		{
			// Polls the HUD every frame until the game has started. After that it stops asking,
			// because the flag never goes false except through RelancerVague, which clears it and
			// then gets it set again right away.
			lancerVague = ((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).EstJeuLance();
		}
	}
}

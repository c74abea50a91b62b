using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = System.Array;
using UnityRandom = UnityEngine.Random;

[Serializable]
public class VagueGenerique : MonoBehaviour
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

	/// <summary>
	/// This holds one more than the highest enemy strength among conquered islands. It is compared
	/// as a string with messages[i].
	/// </summary>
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
                // The HUD keeps this reference, so the path that flashes is turned off again in
                // CreerVague when the wave starts.
                hud.cheminAAfficher = cheminAFaireClignotter;
            }
            preparerDefenses = true;
        }
        else
        {
            preparerDefenses = false;
        }



        //on calcule le niveau croisade
        estVagueCroisade = VerifierVagueCroisade();
        // estVagueCroisade is always false because VerifierVagueCroisade returns false on every
        // path, so the limit based on this value never stops a wave.
        niveauDeLaCroisadePlusUn = CalculNiveauCroisade() + 1;

        //si on est pas en premier niveau, on récupère la vague qui est dans Ile.cs
        if (!((ChargerIle)GameObject.Find(CONSTANTES.CHARGERILE).GetComponent(typeof(ChargerIle))).definitionNonPremierNiveau)
        {
            // A wave is loaded from the attacked island only when definitionNonPremierNiveau is
            // false. RecupererVague keeps the arrays set in the inspector when they are not empty.
            RecupererVague();
        }
        else
        {
            nombreUnites = unites.Length;
        }

        // Must run after the arrays have been filled above. LancerVague checks their lengths and
        // starts the coroutine that reads them.
        LancerVague();

        preparerDefensesTextureActuel = LanguageManager.Instance.GetTexture("PreparerDefensesIG") as Texture2D;
    }

	//Permet d'instancier les unités
	public void LancerVague()
	{
		messageAAfficher = string.Empty;

		// All three arrays must have the same length. If they do not, no coroutine is started and
		// the portal never spawns. The camera still gets its position.
		if (unites.Length != tempsAvantApparitionDeLUnite.Length || unites.Length != messages.Length)
		{
			//les tableaux n'ont pas la même taille: on ne lance pas la vague
		}
		else
		{
			// The HUD total is the sum of every delay truncated to an int, for example 2.5 + 3.7 =
			// 6.2 shows as 6. It ignores any units the crusade limit would skip.
			CalculerTempsVague();
			StartCoroutine(CreerVague());
		}

		// This is set after the coroutine starts. The coroutine reads it only after lancerVague
		// has become true, which is at least one frame later.
		pointDeDepartDesVagues = transform.position;

		//envoyer position d'arrivée à la caméra
		EnvoyerPositionArriveeALaCamera();
	}

	private void RecupererVague()
	{
		nombreUnites = unites.Length;
        //si n'a pas de vagues définies en temps normal
        if (nombreUnites == 0)
        {
            Vague vague = Vague.GetVagueWithNom(Ile.ileAttaquee.GetVague());
            nombreUnites = vague.nombreUnites;
            unites = vague.unites;
            tempsAvantApparitionDeLUnite = vague.tempsAvantApparitionDeLUnite;
            messages = vague.messages;
            indiceVagues = vague.indiceVagues;
        }


    }

	//le portail prend la vague envoyé par le fichier Vagues (donc en fonction de l'ile). 
	public void RecupererVagueExterieur(Vague vague)
	{
		nombreUnites = unites.Length;

		//si pas croisade
		if (!Joueurs.estCroisade && nombreUnites == 0 && Ile.ileAttaquee.GetNiveauCroisade() < 0)
		{
            nombreUnites = vague.nombreUnites;
            unites = vague.unites;
            tempsAvantApparitionDeLUnite = vague.tempsAvantApparitionDeLUnite;
            messages = vague.messages;
            indiceVagues = vague.indiceVagues;
        }
        else if (nombreUnites == 0)
        {
            RecuperationVagueCroisade(vague);
        }
    }

	private IEnumerator CreerVague()
	{

		// Waits one frame at a time until LancerDebutVague sets lancerVague. Until then the banner
		// stays up.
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

		//Vérification pour redcanyon
		if (gameObject.CompareTag(CONSTANTES.TAGPORTAILREDCANYON))
		{
			//si on a conquis achara et que nous faisons les pirates de redcanyon
			if (Ile.mesIles[19].EstConquise() && Joueurs.estEmbuscade)
			{
				// Removes the last unit from the wave. Because nombreUnites is changed on the
				// portal itself, each call to RelancerVague removes one more unit.
				Debug.Log("Ca marche embuscade Red Canyon");
				//on enlève au nombre d'unite le dernier pirate
				nombreUnites = nombreUnites - 1;
			}
		}

		// The loop uses nombreUnites, not the array lengths. Both must agree, or an index past the
		// end of the arrays throws an exception.
		for (int i = 0; i < nombreUnites; i++)
		{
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
			// Every enemy shares the same waypoint array instance as the portal.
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

        //pour le 1er niveau de combat
        if(Application.loadedLevelName == CONSTANTES.PREMIERNIVEAUCOMBAT)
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

	//fonction pour calculer la force de l'iie la plus fort qu'on a pour ajuster
	//notre niveau de croisade
	private int CalculNiveauCroisade()
	{
		//on va chercher le plus grand nb de force parmis les iles
		int niveau = 0;

		// Ile.mesIles must hold at least NOMBREILES entries. An island counts only if it is
		// conquered.
		for (int i = 0; i < CONSTANTES.NOMBREILES; i++)
		{
			if (Ile.mesIles[i].EstConquise() && Ile.mesIles[i].GetForceEnnemie() > niveau)
			{
				niveau = Ile.mesIles[i].GetForceEnnemie();
			}
		}
		return niveau;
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

		// Draws on a 1280x720 virtual canvas scaled to the screen. The previous GUI.matrix is
		// restored after drawing so other OnGUI code is not affected.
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
		// Starts another copy of the spawn sequence. It waits for LancerDebutVague to be called
		// again, then replays every unit from the start.
		lancerVague = false;
		StartCoroutine(CreerVague());
	}

	//Fonctions pour transformer les UnityScript.Lang.Array en des vrais tableaux
	//car UnityScript.Lang.Array utilise les ICollection, ce qui pose des problemes
	//Cast pour avoir les prefab
	private void RecuperationVagueCroisade(Vague vague)
	{
		UnityScript.Lang.Array tabUnites = new UnityScript.Lang.Array();
		int tabNombreUnites = 0;
		UnityScript.Lang.Array tabTempsAvantApparitionDeLUnite = new UnityScript.Lang.Array();
		UnityScript.Lang.Array tabMessages = new UnityScript.Lang.Array();
		UnityScript.Lang.Array tabIndiceVagues = new UnityScript.Lang.Array();

        //on va chercher le niveau de croisade au lieu de calculer
        int indiceIle = Vague.GetIndiceWithNom(Ile.ileAttaquee.GetVague()) - CONSTANTES.NOMBREILES;
        int niveauCroisade;

        //s'il est déjà définit dans le chargeur d'iles
        if (Ile.ileAttaquee.GetNiveauCroisade() >= 0)
            niveauCroisade = Ile.ileAttaquee.GetNiveauCroisade();
        else
            niveauCroisade = Joueurs.GetNiveauCroisade(indiceIle);


        for (int i = 0; i < vague.unites.Length; i++)
		{
			//si le message correspond a la force de la croisade
			//et pour le premier niveau de combat qui a une vague de base en croisade, elle n'aura pasde message donc pas envoyé
			if (niveauCroisade != vague.indiceVagues[i])
			{
				continue;
			}

			//on rajoute les infos aux nouvelles listes
			tabUnites.Add(vague.unites[i]);
			tabTempsAvantApparitionDeLUnite.Add(vague.tempsAvantApparitionDeLUnite[i]);
			tabMessages.Add(vague.messages[i]);
			tabIndiceVagues.Add(vague.indiceVagues[i]);
			tabNombreUnites++;
		}

		//On a terminé on envoit
		nombreUnites = tabNombreUnites;
		unites = LesListesTransScripts.ArrayToGameObjectArray(tabUnites);
		tempsAvantApparitionDeLUnite = ArrayToFloatArray(tabTempsAvantApparitionDeLUnite);
		messages = ArrayToStringArray(tabMessages);
		indiceVagues = ArrayToIntArray(tabIndiceVagues);
	}

	private int[] ArrayToIntArray(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
			int[] tableauReturn = new int[tableau.length];
			for (int count = 0; count < tableau.length; count++)
				tableauReturn[count] = RuntimeServices.UnboxInt32(tableau[count]);
			return tableauReturn;
		}
		return null;
	}

	private float[] ArrayToFloatArray(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
			float[] tableauReturn = new float[tableau.length];
			for (int count = 0; count < tableau.length; count++)
				tableauReturn[count] = RuntimeServices.UnboxSingle(tableau[count]);
			return tableauReturn;
		}
		return null;
	}

	private string[] ArrayToStringArray(UnityScript.Lang.Array tableau)
	{
		if (tableau != null)
		{
			string[] tableauReturn = new string[tableau.length];
			for (int count = 0; count < tableau.length; count++)
			{
				object element = tableau[count];
				// Elements that are not strings are converted to strings. A null element stays
				// null.
				if (!(element is string))
					element = RuntimeServices.Coerce(element, typeof(string));
				tableauReturn[count] = (string)element;
			}
			return tableauReturn;
		}
		return null;
	}
}

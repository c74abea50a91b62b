/*
 * Lets the player place towers on slot objects and upgrade them. Start rebuilds the towers and
 * destroyed objects saved on the current island. Each frame Update raycasts from the mouse against
 * the slot layer: an empty slot is highlighted and placed on with a click through PoserTour, while
 * a click on a taken slot opens the OnGUI upgrade menu. A slot is marked empty or taken only by
 * its tag, which PoserTour and VirerEmplacement switch. Placements and upgrades spend infamie
 * through the resource manager and are saved on Ile.ileActuelle.
 */
using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CreerTour : MonoBehaviour
{
	private string tagEmplacementVide;

	private string tagEmplacementTourPris;

	private bool bonEmplacement;

	private GameObject objetCible;

	/// <summary>
	/// A single layer named like the empty-slot tag. Taken slots stay on this layer, which is how
	/// Update still hits them to open the menu.
	/// </summary>
	private LayerMask maskEmplacement;

	[SerializeField]
	public GameObject tourACreer;

	[SerializeField]
	public Color couleurSurvol;

	private Color couleurDOrigine;

	/// <summary>
	/// Cost of the chosen tower; 0 means not read yet, and PoserTour then takes it from the prefab.
	/// </summary>
	private float prixDeLAction;

	private GestionDesRessourcesIle gestionDesRessources;

	private string ile;

	private StreamWriter fileWritterConstruction;

	private string texteActuelDuFichierConstruction;

	[SerializeField]
	public string separateurPourCsv;

	private GameObject animACreer;

	/// <summary>
	/// Delay after a placement or upgrade before a click on a taken slot opens the menu. It is 0.2
	/// s from Start.
	/// </summary>
	private float tempsAvantAutreConstructionOuUpgrade;

	private bool AfficherGUI;

	/// <summary>
	/// Real time of the last placement or upgrade, compared with the delay above.
	/// </summary>
	private float tempsPosageTour;

	private GameObject tourSelectionee;

	/// <summary>
	/// Latched true once the HUD reports the game as launched or a frame passes the tooltip check.
	/// After that, input is ignored while timeScale is 0.
	/// </summary>
	private bool estJeuLance;

	private HUDLevel1 scriptHUDLvl1;

	public virtual void Start()
	{
		scriptHUDLvl1 = (HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1));
		estJeuLance = false;
		tempsAvantAutreConstructionOuUpgrade = 0.2f;
		AfficherGUI = false;
		tempsPosageTour = 0f;
		tourACreer = null;
		tagEmplacementVide = CONSTANTES.TAGEMPLACEMENTTOUR;
		tagEmplacementTourPris = CONSTANTES.TAGEMPLACEMENTTOURPRIS;
		bonEmplacement = false;
		prixDeLAction = 0f;
		maskEmplacement = 1 << LayerMask.NameToLayer(tagEmplacementVide);
		gestionDesRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
		ile = ((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus))).ile;
		// Saved towers are rebuilt before saved destroyed objects are removed.
		ToursDejaPosees();
		ObjetsDejaDetruits();
	}

	private void ToursDejaPosees()
	{
		string[] toursNom = Ile.ileActuelle.GetToursNom();
		GameObject[] prefabsTours = RecupererToursParLeurNom(toursNom);
		Vector3[] positions = new Vector3[Extensions.get_length(prefabsTours)];
		int indice = 0;
		// The positions array has one slot per name, since RecupererToursParLeurNom sizes its
		// result by the names.
		while (indice < Extensions.get_length(toursNom))
		{
			positions[indice].x = Ile.ileActuelle.GetToursEmplacementsX()[indice];
			positions[indice].y = Ile.ileActuelle.GetToursEmplacementsY()[indice];
			positions[indice].z = Ile.ileActuelle.GetToursEmplacementsZ()[indice];
			indice++;
		}
		if (prefabsTours.Length != 0)
		{
			int indiceTour = 0;
			while (indiceTour < Extensions.get_length(prefabsTours))
			{
				GameObject tour = (GameObject)UnityEngine.Object.Instantiate(prefabsTours[indiceTour], positions[indiceTour], Quaternion.identity);
				// The angle must be read before VirerEmplacement retags the slot, because
				// AngleEmplacement only searches empty-tagged slots. Final yaw = tower angle +
				// slot angle.
				float angle = ((TourelleGenerique)tour.GetComponent(typeof(TourelleGenerique))).angle + AngleEmplacement(positions[indiceTour]);
				Quaternion rotation = tour.transform.rotation;
				Vector3 eulerAngles = rotation.eulerAngles;
				eulerAngles.y = angle;
				rotation.eulerAngles = eulerAngles;
				tour.transform.rotation = rotation;
				VirerEmplacement(positions[indiceTour]);
				StartCoroutine(((TourelleGenerique)tour.GetComponent(typeof(TourelleGenerique))).ActiverTourDirectement());
				indiceTour++;
			}
		}
	}

	private GameObject[] RecupererToursParLeurNom(string[] toursNom)
	{
		GameObject[] prefabs = new GameObject[Extensions.get_length(toursNom)];
		int indice = 0;
		while (indice < Extensions.get_length(toursNom))
		{
			for (int i = 0; i < Extensions.get_length(Tours.mesTours); i++)
			{
				// Entries named NOMTOURVIDE are skipped, and the first prefab whose name matches
				// wins. A name with no match leaves a null entry.
				if (Tours.mesTours[i].GetNomTour() != CONSTANTES.NOMTOURVIDE && toursNom[indice] == Tours.mesTours[i].GetPrefab().name)
				{
					prefabs[indice] = Tours.mesTours[i].GetPrefab();
					break;
				}
			}
			indice++;
		}
		return prefabs;
	}

	private void ObjetsDejaDetruits()
	{
		Vector3[] positions = new Vector3[Extensions.get_length(Ile.ileActuelle.GetObjetsDetruitsX())];
		int indice = 0;
		while (indice < Extensions.get_length(Ile.ileActuelle.GetObjetsDetruitsX()))
		{
			positions[indice].x = Ile.ileActuelle.GetObjetsDetruitsX()[indice];
			positions[indice].y = Ile.ileActuelle.GetObjetsDetruitsY()[indice];
			positions[indice].z = Ile.ileActuelle.GetObjetsDetruitsZ()[indice];
			indice++;
		}
		if (positions != null)
		{
			int indiceObjet = 0;
			while (indiceObjet < Extensions.get_length(positions))
			{
				DetruireObjet(positions[indiceObjet]);
				indiceObjet++;
			}
		}
	}

	private void VirerEmplacement(Vector3 emplacementAVirer)
	{
		GameObject[] emplacements = GameObject.FindGameObjectsWithTag(tagEmplacementVide);
		for (int i = 0; i < emplacements.Length; i++)
		{
			GameObject emplacement = emplacements[i];
			// Slots are matched on x and z only, so a saved y does not matter. Only the first
			// match is retagged.
			if (emplacement.transform.position.x == emplacementAVirer.x && emplacement.transform.position.z == emplacementAVirer.z)
			{
				emplacement.tag = tagEmplacementTourPris;
				break;
			}
		}
	}

	private float AngleEmplacement(Vector3 position)
	{
		GameObject[] emplacements = GameObject.FindGameObjectsWithTag(tagEmplacementVide);
		for (int i = 0; i < emplacements.Length; i++)
		{
			GameObject emplacement = emplacements[i];
			if (emplacement.transform.position.x == position.x && emplacement.transform.position.z == position.z)
			{
				return ((PositionnementTour)emplacement.GetComponent(typeof(PositionnementTour))).angle;
			}
		}
		// No empty slot at that x and z gives no extra rotation.
		return 0f;
	}

	private void DetruireObjet(Vector3 emplacementAVirer)
	{
		GameObject[] objets = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGOBJET);
		for (int i = 0; i < objets.Length; i++)
		{
			GameObject objet = objets[i];
			// Unlike the slot lookups, all three coordinates are compared here, and only the first
			// match is destroyed.
			if (objet.transform.position == emplacementAVirer)
			{
				UnityEngine.Object.Destroy(objet);
				break;
			}
		}
	}

	public virtual void Update()
	{
		if (!estJeuLance)
		{
			estJeuLance = scriptHUDLvl1.EstJeuLance();
		}
		// Input is handled when the game runs, or while paused before the game is launched. It is
		// also skipped whenever a HUD tooltip is shown.
		if (Time.timeScale != 0f || (Time.timeScale == 0f && !estJeuLance))
		{
			if (!scriptHUDLvl1.EstTooltipAffiche())
			{
				estJeuLance = true;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hitInfo = default(RaycastHit);
				// Hits count only while a tower is chosen, so with none chosen taken slots cannot
				// open the menu either.
				if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, (int)maskEmplacement) && (bool)tourACreer)
				{
					if (hitInfo.collider.gameObject.tag == tagEmplacementVide)
					{
						bonEmplacement = true;
						// The previous slot gets its original colour back first, so only one slot
						// is highlighted at a time.
						if ((bool)objetCible)
						{
							objetCible.GetComponent<MeshRenderer>().material.color = couleurDOrigine;
						}
						objetCible = hitInfo.collider.gameObject;
						couleurDOrigine = objetCible.GetComponent<MeshRenderer>().material.color;
						objetCible.GetComponent<MeshRenderer>().material.color = couleurSurvol;
						// The range shown is the prefab's sphere radius times its x scale. For
						// example, radius 10 and scale 1.5 show 15.
						objetCible.SendMessage("AfficherPorteeVide", ((SphereCollider)tourACreer.GetComponent(typeof(SphereCollider))).radius * tourACreer.transform.localScale.x);
					}
					else
					{
						bonEmplacement = false;
						// A click on a taken slot opens the menu unless a placement or upgrade
						// happened less than the delay ago, or the menu is already open.
						if (!(Time.realtimeSinceStartup <= tempsPosageTour + tempsAvantAutreConstructionOuUpgrade) && Input.GetButtonDown(CONSTANTES.CLICGAUCHE) && !AfficherGUI)
						{
							AfficherGUI = true;
							tourSelectionee = hitInfo.collider.gameObject;
						}
					}
				}
				else
				{
					if ((bool)tourACreer)
					{
						if ((bool)objetCible)
						{
							ViderObjetCible();
						}
					}
				}
				if (Input.GetButtonDown(CONSTANTES.CLICGAUCHE) && bonEmplacement)
				{
					PoserTour(objetCible);
				}
			}
		}
	}

	private void ViderObjetCible()
	{
		bonEmplacement = false;
		// Assumes objetCible is set; every caller checks it first or has just placed on it.
		objetCible.GetComponent<MeshRenderer>().material.color = couleurDOrigine;
		objetCible = null;
	}

	private void PoserTour(GameObject cible)
	{
		if (prixDeLAction == 0f)
		{
			ModifierTourACreer(tourACreer);
		}
		if (gestionDesRessources.AssezInfamie(prixDeLAction))
		{
			// The placement time blocks the menu on this slot for the next moments. The retag
			// stops the slot from being targeted again.
			tempsPosageTour = Time.realtimeSinceStartup;
			cible.tag = tagEmplacementTourPris;
			gestionDesRessources.DepenseInfamieParAchatDeTour(prixDeLAction);
			GameObject[] tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR);
			for (int i = 0; i < Extensions.get_length(tours); i++)
			{
				// Every tower and its children receive the cost as an int; towers without a
				// receiver are ignored.
				tours[i].BroadcastMessage("RendreInfamieCout", (int)prixDeLAction, SendMessageOptions.DontRequireReceiver);
			}
			ViderObjetCible();
			GameObject tour = (GameObject)UnityEngine.Object.Instantiate(tourACreer, cible.transform.position, Quaternion.identity);
			float angle = ((TourelleGenerique)tour.GetComponent(typeof(TourelleGenerique))).angle + ((PositionnementTour)cible.GetComponent(typeof(PositionnementTour))).angle;
			Quaternion rotation = tour.transform.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
			eulerAngles.y = angle;
			rotation.eulerAngles = eulerAngles;
			tour.transform.rotation = rotation;
			// The island keeps the prefab and position, which ToursDejaPosees reads on the next
			// Start.
			Ile.ileActuelle.RajouterTour(tourACreer, cible.transform.position);
			DateTime now = DateTime.Now;
			EcrireDansFichierConstruction(tourACreer.name, now.ToString(), cible.transform.position.ToString(), string.Empty);
		}
	}

	public virtual void CreerTourExt(GameObject nouvelleCible, GameObject nouvelleTour, int nouveauPrix)
	{
		// The chosen prefab and price are swapped in only for this placement and then put back,
		// with the price kept as an int. objetCible is left pointing at nouvelleCible.
		GameObject tourPrecedente = tourACreer;
		int prixPrecedent = (int)prixDeLAction;
		objetCible = nouvelleCible;
		tourACreer = nouvelleTour;
		prixDeLAction = nouveauPrix;
		PoserTour(nouvelleCible);
		objetCible = nouvelleCible;
		tourACreer = tourPrecedente;
		prixDeLAction = prixPrecedent;
	}

	public virtual void ModifierTourACreer(GameObject nouvelleTour)
	{
		tourACreer = nouvelleTour;
		if (nouvelleTour != null)
		{
			// A null prefab clears the choice but keeps the previous price.
			prixDeLAction = ((TourelleGenerique)nouvelleTour.GetComponent(typeof(TourelleGenerique))).cout;
		}
	}

	private void EcrireDansFichierConstruction(string nom, string heure, string position, string batiment)
	{
	}

	public virtual void OnDestroy()
	{
	}

	/// <summary>
	/// The menu of the tower standing on the selected slot (opened by a click on a taken slot in
	/// Update): its name and level, the upgrade to the next level (Tour.indiceTourSuivante) at the
	/// cost of that level's prefab, greyed at the last level or without enough infamie, and a
	/// close button. It sits top right, away from the slots, so its clicks never place a tower.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!AfficherGUI)
		{
			return;
		}
		GameObject tour = TourSurEmplacement(tourSelectionee);
		if (!tour)
		{
			AfficherGUI = false;
			return;
		}
		TourelleGenerique tourelle = (TourelleGenerique)tour.GetComponent(typeof(TourelleGenerique));
		Tour tourSuivante = null;
		Tour tourActuelle = Tours.GetTour(tour.name, tourelle.niveau);
		if (tourActuelle != null && tourActuelle.GetIndiceTourSuivante() >= 0)
		{
			tourSuivante = Tours.GetTour(tourActuelle.GetIndiceTourSuivante());
		}
		GameObject prefabSuivant = (tourSuivante == null) ? null : tourSuivante.GetPrefab();
		float coutAmelioration = (!prefabSuivant) ? 0f : ((TourelleGenerique)prefabSuivant.GetComponent(typeof(TourelleGenerique))).cout;
		Matrix4x4 matrix = GUI.matrix;
		// GUI coordinates are laid out for 1280x720 and scaled to the screen. For example, on
		// 1920x1080 the scale is 1.5, so x 1070 lands at 1605.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1f));
		GUI.Label(new Rect(1070f, 120f, 180f, 30f), tourelle.nom + " " + tourelle.niveau);
		// Greys the upgrade button at the last level or when infamie is short. It is switched back
		// on before the close button.
		GUI.enabled = (bool)prefabSuivant && gestionDesRessources.AssezInfamie(coutAmelioration);
		if (GUI.Button(new Rect(1070f, 150f, 180f, 50f), (!prefabSuivant) ? LanguageManager.Instance.GetTextValue("LabelTourNiveauMax") : (LanguageManager.Instance.GetTextValue("LabelTourAmeliorer") + " : " + coutAmelioration)))
		{
			AmeliorerTour(tour, prefabSuivant, coutAmelioration);
		}
		GUI.enabled = true;
		if (GUI.Button(new Rect(1070f, 210f, 180f, 50f), LanguageManager.Instance.GetTextValue("LabelTourFermer")))
		{
			AfficherGUI = false;
		}
		GUI.matrix = matrix;
	}

	// The tower placed on a slot stands at the slot's position (PoserTour, ToursDejaPosees).
	private GameObject TourSurEmplacement(GameObject emplacement)
	{
		if (!emplacement)
		{
			return null;
		}
		GameObject[] tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR);
		for (int i = 0; i < tours.Length; i++)
		{
			// Towers sit at their slot's position, so x and z are enough to find them. A slot with
			// no tower returns null, which closes the menu.
			if (tours[i].transform.position.x == emplacement.transform.position.x && tours[i].transform.position.z == emplacement.transform.position.z)
			{
				return tours[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Replaces the tower by the next level's prefab, at the same place and rotation, and records
	/// the new name on the island.
	/// </summary>
	private void AmeliorerTour(GameObject tour, GameObject prefabSuivant, float cout)
	{
		tempsPosageTour = Time.realtimeSinceStartup;
		gestionDesRessources.DepenseInfamieParUpgrade(cout);
		// The new tower keeps the old one's position and rotation. Destroy only takes effect at
		// the end of the frame, so the old transform can still be read below.
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(prefabSuivant, tour.transform.position, tour.transform.rotation);
		UnityEngine.Object.Destroy(tour);
		Ile.ileActuelle.ModifierTour(prefabSuivant.name, tour.transform.position);
		AfficherGUI = false;
	}

	public virtual void Main()
	{
	}
}

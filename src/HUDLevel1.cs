using System;
using System.Collections;
using UnityEngine;

//////////////////////////////////////////////////////////
//	   		HUD du combat (objet HUDFAKE)				//
// bouton Play/Pause (touche Espace), dock des 4 tours	//
// (F1-F4), dock des 4 pouvoirs (1-4), panneau central	//
// (infamie, vie du nexus, temps restant de la vague),	//
// sélection d'une tour posée ou d'une unité au clic	//
//////////////////////////////////////////////////////////
[Serializable]
public class HUDLevel1 : MonoBehaviour
{
	//le skin qui contient le style des boutons
	public GUISkin skinBoutons;
	//l'écriture utilisée pour les textes du panneau central
	public Font font;

	//les textures du bouton Play/Pause en mode normal et en état survolé
	public Texture2D boutonPlay;
	public Texture2D boutonPlaySurvole;
	public Texture2D boutonPause;
	public Texture2D boutonPauseSurvole;
	private bool estPlayPauseSurvole;

	//fond du panneau central
	public Texture2D panneauCentral;
	//cadre dessiné sur le pouvoir actif choisi
	public Texture2D cadreSelection;

	//les images du temps de recharge des pouvoirs, de la première à la dernière étape (au moins une)
	public Texture2D[] imagesEtapesCD;

	//chemin que le portail fait clignoter avant le lancement de la vague
	public GameObject cheminAAfficher;

	//état du jeu ; initialisé ici car les missions l'appellent avant que le HUD ne soit activé
	private bool estJeuLance = false;
	private bool boutonPlayActif = true;
	private bool panneauCentralAffiche = true;
	private bool toursAffichees = true;

	//temps total de la vague (envoyé par le portail) et temps restant
	private float tempsTotal;
	private float tempsRestant;

	//la tour à poser et les choix en cours dans les docks
	private GameObject tourACreer;
	private GameObject[] prefabsTours;
	private int indiceTourChoisie = -1;
	private int indicePouvoirChoisi = -1;
	private Texture2D[] tooltipsPouvoirs;
	private KeyCode[] touchesTours;
	private KeyCode[] touchesPouvoirs;

	//sélection d'une tour posée (son emplacement pris) ou d'une unité
	private GameObject tourSelectionnee;
	private GameObject uniteSelectionnee;
	private GameObject[] emplacementsPrisAvant = new GameObject[0];
	private int maskEmplacement;
	private int maskUnite;

	private CreerTour scriptCreerTour;
	private GestionDesPouvoirs scriptPouvoirs;
	private GestionDesRessourcesIle gestionDesRessources;
	private Nexus scriptNexus;
	private JouerSonsInterface scriptSon;

	private GUIStyle texteStyle;
	//contient la dernière tooltip affichée
	private string lastTooltip = string.Empty;

	public virtual void Start()
	{
		scriptCreerTour = (CreerTour)GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(CreerTour));
		scriptPouvoirs = (GestionDesPouvoirs)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(GestionDesPouvoirs));
		gestionDesRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
		scriptNexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
		scriptSon = (JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent(typeof(JouerSonsInterface));

		//les raycasts de sélection ne touchent que les emplacements de tours et les unités
		maskEmplacement = 1 << LayerMask.NameToLayer(CONSTANTES.LAYEREMPLACEMENTTOUR);
		maskUnite = 1 << LayerMask.NameToLayer(CONSTANTES.LAYERUNITE);

		touchesTours = new KeyCode[] {CONSTANTES.TOUR1, CONSTANTES.TOUR2, CONSTANTES.TOUR3, CONSTANTES.TOUR4};
		touchesPouvoirs = new KeyCode[] {CONSTANTES.POUVOIR1, CONSTANTES.POUVOIR2, CONSTANTES.POUVOIR3, CONSTANTES.POUVOIR4};

		//les prefabs du dock des tours (choisi en préparation), chargés une seule fois
		prefabsTours = new GameObject[CONSTANTES.NOMBREMAXTOURSPARNIVEAU];
		for (int i = 0; i < prefabsTours.Length; i++)
			if (Tours.toursDock[i] != null)
				prefabsTours[i] = Tours.toursDock[i].GetPrefab();

		//les tooltips des pouvoirs, comme dans la préparation : FR à la racine, EN avec le suffixe _en
		tooltipsPouvoirs = new Texture2D[CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU];
		for (int i = 0; i < tooltipsPouvoirs.Length; i++)
		{
			if (!EstPouvoirDuDock(i))
				continue;
			if (LanguageManager.Instance.language == "fr")
				tooltipsPouvoirs[i] = Resources.Load("TooltipsSorts/FR/" + Pouvoir.pouvoirsDock[i].GetNom(), typeof(Texture2D)) as Texture2D;
			else
				tooltipsPouvoirs[i] = Resources.Load("TooltipsSorts/EN/" + Pouvoir.pouvoirsDock[i].GetNom() + "_en", typeof(Texture2D)) as Texture2D;
		}

		texteStyle = new GUIStyle();
		texteStyle.font = font;
		texteStyle.fontSize = 20;
		texteStyle.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
		texteStyle.alignment = TextAnchor.MiddleCenter;

		ArmerPassifs();
	}

	public virtual void Update()
	{
		//le temps de la vague suit le temps du jeu : il est figé en pause
		if (estJeuLance && tempsRestant > 0)
			tempsRestant -= Time.deltaTime;

		//le chemin clignote deux fois par seconde (temps réel) tant que la vague n'est pas lancée
		if ((bool)cheminAAfficher && !estJeuLance)
			cheminAAfficher.SetActive((int)(Time.realtimeSinceStartup * 2) % 2 == 0);

		//plus de commandes une fois la partie finie, ni pendant un dialogue (Espace le fait passer)
		if (scriptNexus.EstJeuStoppe() || Dialogue.EstDialogueAffiche())
			return;

		if (boutonPlayActif && Input.GetKeyDown(CONSTANTES.PAUSEINGAME))
			AppuyerPlayPause();

		for (int i = 0; i < touchesTours.Length; i++)
		{
			if (toursAffichees && Input.GetKeyDown(touchesTours[i]))
				ChoisirTour(i);
			if (Input.GetKeyDown(touchesPouvoirs[i]))
				ChoisirPouvoir(i);
		}

		MettreAJourSelection();
	}

	/// <summary>
	/// A left click selects the taken slot under the mouse (its tower) and the unit under the
	/// mouse, or clears them. The slot must already have been taken on the previous frame, so the
	/// click with which CreerTour places a tower does not also select it (as CreerTour's own 0.2 s
	/// guard does). It also works while the game is paused.
	/// </summary>
	private void MettreAJourSelection()
	{
		GameObject[] emplacementsPris = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGEMPLACEMENTTOURPRIS);

		//un clic sur un bouton du HUD ne sélectionne rien
		if (Input.GetButtonDown(CONSTANTES.CLICGAUCHE) && !EstTooltipAffiche())
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			tourSelectionnee = null;
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity, maskEmplacement) && Array.IndexOf(emplacementsPrisAvant, hit.collider.gameObject) >= 0)
				tourSelectionnee = hit.collider.gameObject;
			uniteSelectionnee = null;
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity, maskUnite))
				uniteSelectionnee = hit.collider.gameObject;
		}
		emplacementsPrisAvant = emplacementsPris;
	}

	public virtual void OnGUI()
	{
		Matrix4x4 ancienneMatrice = GUI.matrix;
		//tout est placé sur un écran virtuel de 1280x720, mis à l'échelle de l'écran réel
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1.0f));
		//derrière les animations des passifs et les images de recharge (profondeur 0)
		GUI.depth = 1;

		//bouton Play/Pause, grisé quand un tutoriel le désactive
		GUI.enabled = boutonPlayActif && !scriptNexus.EstJeuStoppe();
		if (GUI.Button(new Rect(750, 5, 40, 40), new GUIContent(TextureBoutonPlayPause(), "PlayPause"), skinBoutons.button))
		{
			scriptSon.JouerSonPierre();
			AppuyerPlayPause();
		}
		GUI.enabled = true;

		//dock des tours, à gauche du panneau central (symétrique du dock des pouvoirs)
		if (toursAffichees)
		{
			for (int i = 0; i < prefabsTours.Length; i++)
			{
				if (!prefabsTours[i])
					continue;
				TourelleGenerique tourelle = (TourelleGenerique)prefabsTours[i].GetComponent(typeof(TourelleGenerique));
				Rect rectangle = new Rect(56 + i * 114, 621, 100, 100);
				Texture2D icone = tourelle.iconeTourNonSelectionnee;
				if (!gestionDesRessources.AssezInfamie(tourelle.cout))
					icone = tourelle.iconeTourGrise;
				else if (i == indiceTourChoisie)
					icone = tourelle.iconeTourSelectionnee;
				if (GUI.Button(rectangle, new GUIContent(icone, "Tour" + i), skinBoutons.button))
				{
					scriptSon.JouerSonPierre();
					ChoisirTour(i);
				}
				//tooltip : nom et coût de la tour
				if (GUI.tooltip == "Tour" + i)
					GUI.Label(new Rect(rectangle.x, rectangle.y - 30, 100, 30), Tours.toursDock[i].GetNomTour() + " : " + tourelle.cout, texteStyle);
			}
		}

		//dock des pouvoirs : mêmes rectangles que GUIPAssifs.GetRectangle, où s'affichent les passifs et les recharges
		for (int i = 0; i < CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU; i++)
		{
			if (!EstPouvoirDuDock(i))
				continue;
			Pouvoir pouvoir = Pouvoir.pouvoirsDock[i];
			Rect rectangle = new Rect(782 + i * 114, 621, 100, 100);
			if (GUI.Button(rectangle, new GUIContent(pouvoir.GetIconeActif(), pouvoir.GetNom()), skinBoutons.button))
			{
				scriptSon.JouerSonPierre();
				ChoisirPouvoir(i);
			}
			if (i == indicePouvoirChoisi)
				GUI.DrawTexture(rectangle, cadreSelection);
			if (GUI.tooltip == pouvoir.GetNom() && (bool)tooltipsPouvoirs[i])
				GUI.DrawTexture(new Rect(rectangle.x - 30, rectangle.y - 180, 160, 180), tooltipsPouvoirs[i]);
		}

		//panneau central : infamie, vie du nexus, temps restant de la vague
		if (panneauCentralAffiche)
		{
			GUI.DrawTexture(new Rect(498, 600, 284, 120), panneauCentral);
			GUI.Label(new Rect(543, 622, 186, 50), gestionDesRessources.GetInfamieActuelle() + " / " + (int)gestionDesRessources.GetInfamieMax(), texteStyle);
			GUI.Label(new Rect(521, 671, 132, 50), (int)scriptNexus.vie + " / " + scriptNexus.GetVieMax(), texteStyle);
			int secondes = tempsRestant > 0 ? (int)tempsRestant : 0;
			GUI.Label(new Rect(653, 671, 110, 50), (secondes / 60) + ":" + (secondes % 60).ToString("00"), texteStyle);
		}

		GUI.matrix = ancienneMatrice;

		//for Tooltips
		if (Event.current.type == EventType.Repaint && GUI.tooltip != lastTooltip)
		{
			if (lastTooltip != string.Empty)
				SendMessage(lastTooltip + "OnMouseOut", SendMessageOptions.DontRequireReceiver);
			if (GUI.tooltip != string.Empty)
				SendMessage(GUI.tooltip + "OnMouseOver", SendMessageOptions.DontRequireReceiver);
			lastTooltip = GUI.tooltip;
		}
	}

	//Play tant que la vague n'est pas lancée ou que le jeu est en pause, Pause sinon
	private Texture2D TextureBoutonPlayPause()
	{
		if (!estJeuLance || Time.timeScale == 0)
			return estPlayPauseSurvole ? boutonPlaySurvole : boutonPlay;
		return estPlayPauseSurvole ? boutonPauseSurvole : boutonPause;
	}

	public virtual void PlayPauseOnMouseOver()
	{
		estPlayPauseSurvole = true;
	}

	public virtual void PlayPauseOnMouseOut()
	{
		estPlayPauseSurvole = false;
	}

	//un emplacement du dock des pouvoirs est rempli (les vides ont un nom vide)
	private bool EstPouvoirDuDock(int indice)
	{
		return Pouvoir.pouvoirsDock != null && indice < Pouvoir.pouvoirsDock.Length && Pouvoir.pouvoirsDock[indice] != null
			&& !string.IsNullOrEmpty(Pouvoir.pouvoirsDock[indice].GetNom());
	}

	//la tour du dock devient celle que CreerTour pose au prochain clic sur un emplacement libre
	private void ChoisirTour(int indice)
	{
		if (!prefabsTours[indice])
			return;
		indiceTourChoisie = indice;
		tourACreer = prefabsTours[indice];
		scriptCreerTour.ModifierTourACreer(tourACreer);
	}

	/// <summary>
	/// ModifierPouvoir arms the chosen power and turns on every passive of the dock, but turns off
	/// the other active powers; so choosing a passive leaves no active power armed.
	/// </summary>
	private void ChoisirPouvoir(int indice)
	{
		if (!EstPouvoirDuDock(indice))
			return;
		indicePouvoirChoisi = Pouvoir.pouvoirsDock[indice].EstActif() ? indice : -1;
		scriptPouvoirs.ModifierPouvoir(Pouvoir.pouvoirsDock[indice]);
	}

	//Fonctions appelées par les autres scripts

	public GameObject RecupererTourACreer() { return tourACreer; }

	public bool EstJeuLance() { return estJeuLance; }

	//la souris est sur un bouton du HUD (CreerTour ne pose alors rien)
	public bool EstTooltipAffiche() { return lastTooltip != string.Empty; }

	public bool EstTourSelectionnee() { return (bool)tourSelectionnee; }

	public bool EsUniteSelectionnee() { return (bool)uniteSelectionnee; }

	public Texture2D[] GetImagesEtapesCD() { return imagesEtapesCD; }

	public void DesactiverBoutonPlay() { boutonPlayActif = false; }

	public void ReactiverBoutonPlay() { boutonPlayActif = true; }

	public void DesactiverPanneauCentral() { panneauCentralAffiche = false; }

	public void AfficherTours() { toursAffichees = true; }

	public void DeAfficherTours() { toursAffichees = false; }

	//le portail envoie la somme des temps d'apparition de sa vague
	public void RecupererTempsTotal(float temps)
	{
		tempsTotal = temps;
		tempsRestant = temps;
	}

	//premier appui : lance la vague ; ensuite : pause ou reprise (la pause est timeScale à 0, comme GestionPause)
	public void AppuyerPlayPause()
	{
		if (!estJeuLance)
			StartCoroutine(LancerVague());
		else if (Time.timeScale == 0)
			PlayExterieur();
		else
			PauseExterieure();
	}

	public void PlayExterieur()
	{
		if (!estJeuLance)
			StartCoroutine(LancerVague());
		else
			Time.timeScale = 1;
	}

	public void PauseExterieure()
	{
		Time.timeScale = 0;
	}

	//le prochain Play relance la vague : les portails activés entre-temps attendent leur LancerDebutVague
	public void ReStart()
	{
		estJeuLance = false;
		tempsRestant = tempsTotal;
	}

	public void ActiverRegen()
	{
		//appelé par le Start du pouvoir lui-même : le passif s'allume sans attendre un choix de pouvoir
		((RegenerationNexus)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(RegenerationNexus))).estSortActif = true;
	}

	public void ActiverRichesse()
	{
		((Richesse)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(Richesse))).estSortActif = true;
	}

	/// <summary>
	/// Releases the wave: the attacking portal found by ChargerIle or, when ChargerIle did not
	/// launch one (first level, tutorials), every active portal under the portals object gets
	/// LancerDebutVague. Coloseum portals start by themselves once EstJeuLance is true. The music
	/// of the level changes from its before-Play music to the battle's.
	/// </summary>
	public IEnumerator LancerVague()
	{
		estJeuLance = true;
		Time.timeScale = 1;
		tempsRestant = tempsTotal;
		//la vague cache elle-même son chemin à sa sortie : on arrête de le faire clignoter
		cheminAAfficher = null;

		GameObject portails = ChargerIle.portailDeLancement;
		if (!portails)
			portails = GameObject.Find(CONSTANTES.PORTAILS);
		if ((bool)portails)
			portails.BroadcastMessage("LancerDebutVague", null, SendMessageOptions.DontRequireReceiver);

		//la musique d'avant le Play laisse place à celle du combat, après la transition (celle du boss si la vague en a un)
		foreach (ChangementDeMusique musique in FindObjectsOfType(typeof(ChangementDeMusique)))
			musique.StartCoroutine(musique.ChangerMusiqueTransition(CONSTANTES.MUSIQUEJEUBASE, true));
		yield break;
	}

	/// <summary>
	/// Passive powers only come on through ModifierPouvoir, which turns on every passive of the
	/// dock: the first passive is chosen as the HUD starts, so they are in force before Play
	/// (Batisseur for the first towers).
	/// </summary>
	private void ArmerPassifs()
	{
		for (int i = 0; i < CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU; i++)
		{
			if (EstPouvoirDuDock(i) && !Pouvoir.pouvoirsDock[i].EstActif())
			{
				ChoisirPouvoir(i);
				return;
			}
		}
	}
}

// Les scenes de combat : une par ile (la scene porte le nom de l'ile defendue), toutes sur la meme disposition
// generique. Le portail porte le nom de l'ile attaquante et fait sortir sa vague sur un chemin droit de points de
// passage jusqu'au nexus ; six emplacements de tours bordent le chemin ; la camera regarde le tout d'en haut.
// ChargerIle allume, une image apres l'autre, le nexus, les ressources, la pose des tours, le portail et le HUD,
// une fois le dialogue d'ouverture fini : ces scripts sont donc eteints au chargement.
using System.Linq;
using UnityEngine;

public static partial class TableDesScenes
{
	/// Les scenes des iles, dans l'ordre de build (les noms des iles de CreationIles).
	static string[] ScenesDesIles() => new[]
	{
		"THE DARK PEAK", "THE HOLY SPIRE", "THE SILENT TOMB", "THE OLD CEMETERY", "THE DEEP MINE", "THE OPIUM DEN", "THE PLAGUE TOWN",
		"THE CATACOMBS", "THE PILLORY", "THE ARENA", "THE PITS", "THE MARSHES", "THE RIVER", "THE RUINS", "THE FORTRESS", "GOBLIN PASS",
		"THE GREY SUMMITS", "THE HIGH CRAGS", "THE GOBLIN WARRENS", "ACHARA", "THE CITADEL", "THE OSSUARY", "RED CANYON",
		"THE BURNING STAKE", "THE FORD", "THE SANCTUARY", "BABEL", "THE CHAPEL", "THE ABYSS", "THE SEPULCHRE", "THE BRIGHT CATHEDRAL",
		"THE ETERNAL PYRE", "DRAE SSYL", "MYSTIC LANDS", "QUIET HAVEN",
	};

	static bool EstSceneDIle(string nom) => ScenesDesIles().Contains(nom);

	// La disposition : le chemin court en z = 40 de x = -100 (portail) a x = 95 (nexus).
	static readonly Vector3 positionPortail = new Vector3(-100f, 0f, 40f), positionNexus = new Vector3(95f, 0f, 40f);
	static readonly float[] xPassages = { -60f, -20f, 20f, 60f };
	static readonly Vector3[] emplacements =
	{
		new Vector3(-40f, 0f, 55f), new Vector3(0f, 0f, 55f), new Vector3(40f, 0f, 55f),
		new Vector3(-40f, 0f, 25f), new Vector3(0f, 0f, 25f), new Vector3(40f, 0f, 25f),
	};

	/// Les 16 pouvoirs, composants nommes comme eux (GestionDesPouvoirs les cherche par leur nom), avec la famille de
	/// leur evolution (CreationEvolution ; le Ralentissement du temps, sans evolution, est range avec la Mort).
	static readonly (string nom, string famille)[] pouvoirs =
	{
		(CONSTANTES.POUVOIRNECROLITHE, CONSTANTES.MORT), (CONSTANTES.POUVOIRATTRITION, CONSTANTES.MORT), (CONSTANTES.POUVOIRCIPLEPRIO, CONSTANTES.GUERRE),
		(CONSTANTES.POUVOIRFRENESIE, CONSTANTES.GUERRE), (CONSTANTES.POUVOIRTRANSMUTATION, CONSTANTES.PESTE), (CONSTANTES.POUVOIRREGENERATIONNEXUS, CONSTANTES.PESTE),
		(CONSTANTES.POUVOIRSCEAU, CONSTANTES.FAMINE), (CONSTANTES.POUVOIRCUPIDITE, CONSTANTES.FAMINE), (CONSTANTES.POUVOIRSACRIFICE, CONSTANTES.MORT),
		(CONSTANTES.POUVOIRRALENTISSEMENTDUTEMPS, CONSTANTES.MORT), (CONSTANTES.POUVOIRBATISSEUR, CONSTANTES.GUERRE), (CONSTANTES.POUVOIRMETEORE, CONSTANTES.GUERRE),
		(CONSTANTES.POUVOIRNARGUER, CONSTANTES.PESTE), (CONSTANTES.POUVOIRSOMPREPASSAGE, CONSTANTES.PESTE), (CONSTANTES.POUVOIRMOISSON, CONSTANTES.FAMINE),
		(CONSTANTES.POUVOIRRICHESSE, CONSTANTES.FAMINE),
	};

	/// Toute scene d'ile : la disposition generique.
	static void Bataille()
	{
		Persistants();
		Ajouter<ChargerIle>(Objet(CONSTANTES.CHARGERILE));

		// Le sol borne la camera (BougerCamera ne la deplace que tant que le bord de l'ecran vise la couche LimiteTerrain).
		GameObject sol = Objet("Sol", null, new Vector3(0f, -1f, 60f));
		sol.layer = LayerMask.NameToLayer("LimiteTerrain");
		((BoxCollider)sol.AddComponent(typeof(BoxCollider))).size = new Vector3(400f, 2f, 360f);

		Nexus();
		Ajouter<GestionDesRessourcesIle>(Objet(CONSTANTES.GESTIONDESRESSOURCES)).enabled = false;
		CameraDeCombat();
		CompetencesJoueur();
		GameObject hud = Objet(CONSTANTES.HUD);
		HUDLevel1 hudLevel1 = Ajouter<HUDLevel1>(hud);
		hudLevel1.imagesEtapesCD = Images("imagesEtapesCD", 8);
		hudLevel1.enabled = false;
		Ajouter<BarresDeVie>(hud).enabled = false;
		Ajouter<GUIPAssifs>(hud).enabled = false;
		Portail();
		for (int i = 0; i < emplacements.Length; i++) Emplacement(i);

		GameObject musique = Objet("Musique");
		musique.AddComponent(typeof(AudioSource));
		Ajouter<ChangementDeMusique>(musique).joueurDeSon = (GameObject)Resources.Load("Effets/JoueurDeFluteau", typeof(GameObject));
		// Espace est la touche Play/Pause du HUD (CONSTANTES.PAUSEINGAME) ; la pause simple a sa touche a elle.
		Ajouter<GestionPause>(Objet("Pause")).toucheDePause = "p";

		MissionIG2 mission = Ajouter<MissionIG2>(Objet(CONSTANTES.MISSION));
		mission.texturesPopUpFR = Images("texturesPopUpFR", 4);
		mission.texturesPopUpEN = Images("texturesPopUpEN", 4);
		mission.tempsAffichageDerniereQuete = 5f;
	}

	/// Le nexus : un declencheur au bout du chemin, ses 10 lumieres de vie, son cercle et ses effets (modeles inactifs).
	static void Nexus()
	{
		GameObject nexus = Objet(CONSTANTES.NEXUS, CONSTANTES.TAGNEXUS, positionNexus);
		nexus.AddComponent(typeof(MeshRenderer));
		var declencheur = (SphereCollider)nexus.AddComponent(typeof(SphereCollider));
		declencheur.isTrigger = true;
		declencheur.radius = 6f;
		Nexus script = Ajouter<Nexus>(nexus);
		script.pourcentagesInfamie = Images("pourcentagesInfamie", 11);
		script.lumieres = Enumerable.Range(0, 10).Select(i => Enfant(nexus, "lumiere " + i, new Vector3(i - 4.5f, 8f, 0f), true)).ToArray();
		script.objetCercle = Enfant(nexus, "cercle nexus", Vector3.zero, true);
		script.prefabDegatsNexus = Enfant(nexus, "DegatsNexus", Vector3.up, false);
		script.prefabSoinsNexus = Enfant(nexus, "SoinsNexus", Vector3.up, false);
		script.objetRegen = Enfant(nexus, "Regeneration", Vector3.zero, false);
		script.positionCameraDepart = new Vector3(0f, 110f, -40f);
		script.enabled = false;
	}

	static GameObject Enfant(GameObject parent, string nom, Vector3 position, bool actif, bool rendu = true)
	{
		GameObject g = Objet(nom);
		g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		if (rendu) g.AddComponent(typeof(MeshRenderer));
		g.SetActive(actif);
		return g;
	}

	/// La camera principale, inclinee de 60 degres au-dessus du chemin ; elle pose les tours et porte le curseur.
	static void CameraDeCombat()
	{
		GameObject cam = Objet(CONSTANTES.CAMERA, "MainCamera", new Vector3(0f, 110f, -40f));
		cam.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
		cam.AddComponent(typeof(Camera));
		cam.AddComponent(typeof(AudioListener));
		CreerTour creerTour = Ajouter<CreerTour>(cam);
		creerTour.couleurSurvol = new Color(0.2f, 1f, 0.2f);
		creerTour.enabled = false;
		MouseCursorPerso curseur = Ajouter<MouseCursorPerso>(cam);
		curseur.cursorSizeX = curseur.cursorSizeY = 32;
		curseur.surCurseur = new Texture2D[48];
		Ajouter<SpriteAme>(cam).materials = Images("materials", 8);
		Ajouter<BougerCamera>(cam);
	}

	/// Les pouvoirs : tous presents, eteints (GestionDesPouvoirs allume ceux du dock), chaque tableau par niveau a
	/// une entree par force de famille (0..2) ; et la recolte des ames, sur la couche des ames.
	static void CompetencesJoueur()
	{
		GameObject competences = Objet(CONSTANTES.COMPETENCESJOUEUR);
		competences.AddComponent(typeof(AudioSource));
		Ajouter<GestionDesPouvoirs>(competences);
		foreach (var (nom, famille) in pouvoirs)
		{
			var sort = (SortGeneriqueGeneral)competences.AddComponent(nom);
			Remplir(sort);
			sort.familleDuSort = famille;
			sort.cout = 20f;
			sort.tagImmunises = new string[0];
			foreach (var f in sort.GetType().GetFields())
			{
				if (f.Name.EndsWith("ParNiveau") && f.FieldType == typeof(float[])) f.SetValue(sort, new[] { 10f, 15f, 20f });
				else if (f.Name.EndsWith("ParNiveau") && f.FieldType == typeof(GameObject[]))
					f.SetValue(sort, Enumerable.Range(1, 3).Select(i => (GameObject)Resources.Load("Effets/" + nom + i, typeof(GameObject))).ToArray());
				else if (f.FieldType == typeof(string[]) && f.GetValue(sort) == null) f.SetValue(sort, new string[0]);
			}
			sort.enabled = false;
		}
		RecuperationDInfamie recolte = Ajouter<RecuperationDInfamie>(competences);
		recolte.layerAToucher = "Ames";
	}

	/// Le portail de l'ile attaquante (nomme comme elle, sinon ChargerIle prend le premier enfant de "portals"),
	/// ses points de passage, son cercle et son effet (allumes par ChargerIle), et le chemin qui clignote avant Play.
	static void Portail()
	{
		GameObject portails = Objet(CONSTANTES.PORTAILS);
		string nom = Ile.ileAttaquee != null ? Ile.ileAttaquee.GetNom() : "Portail";
		GameObject portail = Objet(nom, null, positionPortail);
		portail.transform.parent = portails.transform;
		portail.AddComponent(typeof(MeshRenderer));
		VagueGenerique vague = Ajouter<VagueGenerique>(portail);
		vague.waypoint = xPassages.Select(x => new Vector3(x, 0f, 40f)).Append(positionNexus)
			.Select((p, i) => Enfant(portails, "passage " + i, p - portails.transform.position, true, false).transform).ToArray();
		vague.unites = new GameObject[0];
		vague.tempsAvantApparitionDeLUnite = new float[0];
		vague.messages = new string[0];
		vague.indiceVagues = new int[0];
		vague.cheminAFaireClignotter = Enfant(portails, "chemin", new Vector3(0f, 0f, 40f), false);
		vague.enabled = false;
		Enfant(portail, CONSTANTES.CERCLEPORTAIL, Vector3.zero, false);
		Enfant(portail, CONSTANTES.EFFETPORTAIL, Vector3.zero, false);
	}

	/// Un emplacement libre : tag et couche EmplacementTour, colore au survol, apercu de portee (PorteeTourVide).
	static void Emplacement(int i)
	{
		GameObject emplacement = Objet("EmplacementTour " + i, CONSTANTES.TAGEMPLACEMENTTOUR, emplacements[i]);
		emplacement.layer = LayerMask.NameToLayer(CONSTANTES.LAYEREMPLACEMENTTOUR);
		((BoxCollider)emplacement.AddComponent(typeof(BoxCollider))).size = new Vector3(8f, 1f, 8f);
		emplacement.AddComponent(typeof(MeshRenderer));
		Ajouter<PositionnementTour>(emplacement).angle = i < 3 ? 180f : 0f;
		GameObject portee = Enfant(emplacement, "portee " + i, Vector3.zero, true);
		portee.layer = LayerMask.NameToLayer(CONSTANTES.LAYERPORTEEVIDE);
		portee.GetComponent<MeshRenderer>().enabled = false;
		Ajouter<PorteeTourVide>(emplacement).porteeGenerique = portee;
	}
}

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

	/// Toute scene d'ile : la disposition generique.
	static void Bataille()
	{
		Persistants();
		Ajouter<ChargerIle>(Objet(CONSTANTES.CHARGERILE));

		// Le sol borne la camera (BougerCamera ne la deplace que tant que le bord de l'ecran vise la couche LimiteTerrain).
		GameObject sol = Objet("Sol", null, new Vector3(0f, -1f, 60f));
		sol.layer = LayerMask.NameToLayer("LimiteTerrain");
		((BoxCollider)sol.AddComponent(typeof(BoxCollider))).size = new Vector3(400f, 2f, 360f);
		// Le terrain lui-meme, que vise le Meteore (sa couche Terrain).
		GameObject terrain = Objet("Terrain", null, new Vector3(0f, -1f, 40f));
		terrain.layer = LayerMask.NameToLayer("Terrain");
		((BoxCollider)terrain.AddComponent(typeof(BoxCollider))).size = new Vector3(220f, 2f, 80f);

		Nexus();
		Ajouter<GestionDesRessourcesIle>(Objet(CONSTANTES.GESTIONDESRESSOURCES)).enabled = false;
		CameraDeCombat();
		CompetencesJoueur();
		GameObject hud = Objet(CONSTANTES.HUD);
		HUDLevel1 hudLevel1 = Ajouter<HUDLevel1>(hud);
		hudLevel1.imagesEtapesCD = Images("imagesEtapesCD", 8);
		hudLevel1.enabled = false;
		Ajouter<BarresDeVie>(hud).enabled = false;
		GUIPAssifs passifs = Ajouter<GUIPAssifs>(hud);
		passifs.vitesse = 16; // les 16 images de l'animation des passifs en une seconde
		passifs.enabled = false;
		Portail();
		for (int i = 0; i < emplacements.Length; i++) Emplacement(i);
		ZoneDeLancer();

		GameObject musique = Objet("Musique");
		musique.AddComponent(typeof(AudioSource));
		Ajouter<ChangementDeMusique>(musique).joueurDeSon = (GameObject)Resources.Load("Effets/JoueurDeFluteau", typeof(GameObject));
		// Espace est la touche Play/Pause du HUD (CONSTANTES.PAUSEINGAME) ; la pause simple a sa touche a elle.
		Ajouter<GestionPause>(Objet("Pause")).toucheDePause = "p";

		Tutoriel<MissionIG2>(CONSTANTES.MISSION, 4, 0).tempsAffichageDerniereQuete = 5f;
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

	/// Les 16 pouvoirs, composants nommes comme eux (GestionDesPouvoirs les cherche par leur nom), tous presents et
	/// eteints (GestionDesPouvoirs allume ceux du dock) ; et la recolte des ames, sur la couche des ames.
	/// Chaque pouvoir : la famille de son evolution (CreationEvolution ; le Ralentissement du temps, sans evolution, est
	/// range avec la Mort), son cout (a la mesure du rang de l'evolution et des 110 d'infamie du depart), la couche qu'il
	/// vise (les unites, les tours, le sol ; aucune : il part au clic droit) et, comme chaque tableau ...ParNiveau, une
	/// valeur par force de la famille (0..2 graines). Les passifs ne se lancent pas : pas de cout, une recharge d'une seconde.
	/// Les chiffres suivent les exemples des commentaires du code (Frenesie 0,5, Batisseur 25 %, Richesse 10 %...).
	static void CompetencesJoueur()
	{
		GameObject c = Objet(CONSTANTES.COMPETENCESJOUEUR);
		c.AddComponent(typeof(AudioSource));
		Ajouter<GestionDesPouvoirs>(c);
		string unites = CONSTANTES.LAYERUNITE, tours = CONSTANTES.LAYERTOURELLE, sol = "Terrain", aucune = "";

		Necrolithe necrolithe = Sort<Necrolithe>(c, CONSTANTES.MORT, 30f, unites, 12f, 10f, 8f);
		necrolithe.type = CONSTANTES.MORT;
		necrolithe.listeTagsEnnemisIgnores = new string[0];
		necrolithe.degatsParNiveau = new[] { 60f, 80f, 100f };
		necrolithe.rayonParNiveau = new[] { 10f, 12f, 14f };
		necrolithe.necrolitheExplosionParNiveau = Explosions("Necrolithe");
		necrolithe.tempsAvantFinExplosionParNiveau = new[] { 1f, 1f, 1f };
		Attrition attrition = Sort<Attrition>(c, CONSTANTES.MORT, 0f, aucune, 1f, 1f, 1f);
		attrition.reductionArmureParNiveau = new[] { 10f, 15f, 20f };
		attrition.reductionResistanceParNiveau = new[] { 10f, 15f, 20f };
		Sort<CiblePrio>(c, CONSTANTES.GUERRE, 20f, unites, 15f, 12f, 10f);
		Frenesie frenesie = Sort<Frenesie>(c, CONSTANTES.GUERRE, 40f, tours, 20f, 17f, 14f);
		frenesie.multiplicateurDeTempsEntreDeuxTirsParNiveau = new[] { 0.5f, 0.4f, 0.3f };
		frenesie.tempsDeFrenesieParNiveau = new[] { 5f, 7f, 9f };
		Transmutation transmutation = Sort<Transmutation>(c, CONSTANTES.PESTE, 0f, aucune, 30f, 25f, 20f);
		transmutation.perteInfamieParNiveau = new[] { 50f, 45f, 40f };
		transmutation.gainVieNexusParNiveau = new[] { 3f, 4f, 5f };
		RegenerationNexus regeneration = Sort<RegenerationNexus>(c, CONSTANTES.PESTE, 0f, aucune, 1f, 1f, 1f);
		regeneration.delaisEntreDeuxRegensParNiveau = new[] { 10f, 8f, 6f };
		regeneration.vieRajouteeParNiveau = new[] { 1f, 1f, 2f };
		Sceau sceau = Sort<Sceau>(c, CONSTANTES.FAMINE, 30f, unites, 15f, 12f, 10f);
		sceau.dureeDuSceauParNiveau = new[] { 10f, 12f, 15f };
		sceau.multiplicateurDInfamieParNiveau = new[] { 2f, 2.5f, 3f };
		sceau.addDefParNiveau = new[] { 10f, 15f, 20f };
		sceau.addArmMagParNiveau = new[] { 10f, 15f, 20f };
		Sort<Cupidite>(c, CONSTANTES.FAMINE, 0f, aucune, 1f, 1f, 1f).augmentationDeLaTailleDuColliderEnPourcentageParNiveau = new[] { 50f, 75f, 100f };
		Sacrifice sacrifice = Sort<Sacrifice>(c, CONSTANTES.MORT, 0f, aucune, 30f, 25f, 20f);
		sacrifice.gainInfamieParNiveau = new[] { 60f, 80f, 100f };
		sacrifice.perteVieNexusParNiveau = new[] { 3f, 3f, 3f };
		RalentissementDuTemps ralentissement = Sort<RalentissementDuTemps>(c, CONSTANTES.MORT, 40f, aucune, 30f, 25f, 20f);
		ralentissement.dureeDuRalentissementParNiveau = new[] { 5f, 6f, 7f };
		ralentissement.valeurDuRalentissementEnPourcentageParNiveau = new[] { 50f, 60f, 70f };
		Sort<Batisseur>(c, CONSTANTES.GUERRE, 0f, aucune, 1f, 1f, 1f).reductionDuTempsEnPourcentageParNiveau = new[] { 25f, 35f, 50f };
		Meteore meteore = Sort<Meteore>(c, CONSTANTES.GUERRE, 90f, sol, 30f, 25f, 20f);
		meteore.type = CONSTANTES.GUERRE;
		meteore.listeTagsEnnemisIgnores = new string[0];
		meteore.rayonParNiveau = new[] { 15f, 18f, 21f };
		meteore.degatsMagiquesParNiveau = new[] { 40f, 55f, 70f };
		meteore.degatsPhysiquesParNiveau = new[] { 40f, 55f, 70f };
		meteore.meteoreExplosionParNiveau = Explosions("Meteore");
		meteore.tempsAvantFinExplosionParNiveau = new[] { 2f, 2f, 2f };
		Sort<Narguer>(c, CONSTANTES.PESTE, 40f, unites, 20f, 17f, 14f).tempsNargageParNiveau = new[] { 3f, 4f, 5f };
		Sort<NouveauSortPeste>(c, CONSTANTES.PESTE, 60f, unites, 30f, 25f, 20f).tempsNargageParNiveau = new[] { 5f, 7f, 9f };
		Moisson moisson = Sort<Moisson>(c, CONSTANTES.FAMINE, 0f, aucune, 1f, 1f, 1f);
		moisson.distanceTourRecupParNiveau = new[] { 30f, 40f, 50f };
		moisson.tempsRecupParNiveau = new[] { 2f, 1.5f, 1f };
		Richesse richesse = Sort<Richesse>(c, CONSTANTES.FAMINE, 0f, aucune, 1f, 1f, 1f);
		richesse.delaisEntreDeuxRegensParNiveau = new[] { 5f, 4f, 3f };
		richesse.PourcentageDeLAugmentationParNiveau = new[] { 10f, 12f, 15f };

		Ajouter<RecuperationDInfamie>(c).layerAToucher = "Ames";
	}

	/// Un pouvoir eteint : sa famille, son cout, la couche qu'il vise, sa recharge par force de la famille.
	static T Sort<T>(GameObject competences, string famille, float cout, string couche, params float[] cooldownParNiveau) where T : SortGeneriqueGeneral
	{
		T sort = Ajouter<T>(competences);
		sort.familleDuSort = famille;
		sort.cout = cout;
		sort.layerAToucher = couche;
		sort.cooldownParNiveau = cooldownParNiveau;
		sort.tagImmunises = new string[0];
		sort.enabled = false;
		return sort;
	}

	/// Les explosions par niveau : des effets sans art (le pouvoir leur donne lui-meme leur duree de vie).
	static GameObject[] Explosions(string pouvoir) =>
		Enumerable.Range(1, 3).Select(i => (GameObject)Resources.Load("Effets/Explosion" + pouvoir + i, typeof(GameObject))).ToArray();

	/// Le portail de l'ile attaquante (nomme comme elle, sinon ChargerIle prend le premier enfant de "portals"),
	/// ses points de passage, son cercle et son effet (allumes par ChargerIle), et le chemin qui clignote avant Play.
	static void Portail()
	{
		GameObject portails = Objet(CONSTANTES.PORTAILS);
		string nom = Ile.ileAttaquee != null ? Ile.ileAttaquee.GetNom() : "Portail";
		GameObject portail = Objet(nom, null, positionPortail);
		portail.transform.parent = portails.transform;
		portail.AddComponent(typeof(MeshRenderer));
		// les enfants de "portals" sont tous des portails (ChangementDeMusique les lit) : le chemin est a part
		GameObject chemins = Objet("Chemins");
		VagueGenerique vague = VagueDeLIle(portail, xPassages.Select(x => new Vector3(x, 0f, 40f)).Append(positionNexus)
			.Select((p, i) => Enfant(chemins, "passage " + i, p, true, false).transform).ToArray());
		vague.cheminAFaireClignotter = Enfant(chemins, "chemin", new Vector3(0f, 0f, 40f), false);
		vague.enabled = false;
		Enfant(portail, CONSTANTES.CERCLEPORTAIL, Vector3.zero, false);
		Enfant(portail, CONSTANTES.EFFETPORTAIL, Vector3.zero, false);
	}

	/// La vague d'un portail sur ses points de passage, ses tableaux vides : elle fait sortir la vague de l'ile attaquante.
	static VagueGenerique VagueDeLIle(GameObject portail, Transform[] waypoint)
	{
		VagueGenerique vague = Ajouter<VagueGenerique>(portail);
		vague.waypoint = waypoint;
		vague.unites = new GameObject[0];
		vague.tempsAvantApparitionDeLUnite = new float[0];
		vague.messages = new string[0];
		vague.indiceVagues = new int[0];
		return vague;
	}

	static void Emplacement(int i) => Emplacement("EmplacementTour " + i, emplacements[i], i < 3 ? 180f : 0f);

	/// Un emplacement libre : tag et couche EmplacementTour, colore au survol, apercu de portee (PorteeTourVide).
	static GameObject Emplacement(string nom, Vector3 position, float angle)
	{
		GameObject emplacement = Objet(nom, CONSTANTES.TAGEMPLACEMENTTOUR, position);
		emplacement.layer = LayerMask.NameToLayer(CONSTANTES.LAYEREMPLACEMENTTOUR);
		((BoxCollider)emplacement.AddComponent(typeof(BoxCollider))).size = new Vector3(8f, 1f, 8f);
		emplacement.AddComponent(typeof(MeshRenderer));
		Ajouter<PositionnementTour>(emplacement).angle = angle;
		GameObject portee = Enfant(emplacement, "portee " + nom, Vector3.zero, true);
		portee.layer = LayerMask.NameToLayer(CONSTANTES.LAYERPORTEEVIDE);
		portee.GetComponent<MeshRenderer>().enabled = false;
		Ajouter<PorteeTourVide>(emplacement).porteeGenerique = portee;
		return emplacement;
	}

	/// La zone ou un lanceur de gobelins lance les siens (ActivationLancerGob) : en travers du chemin, avant le premier emplacement.
	static void ZoneDeLancer()
	{
		GameObject zone = Objet("ZoneDeLancer", null, new Vector3(-45f, 0f, 40f));
		var declencheur = (BoxCollider)zone.AddComponent(typeof(BoxCollider));
		declencheur.isTrigger = true;
		declencheur.size = new Vector3(4f, 8f, 30f);
		Ajouter<ActivationLancerGob>(zone);
	}
}

// Les scenes de l'histoire : la chaine d'une nouvelle partie (les combats de THE DARK PEAK, la BD, la video,
// le tutoriel de combat), les BD d'apres conquete, les trois phases de la derniere ile et la BD finale, les ecrans
// de fin de la demo et le lanceur de test des developpeurs. Les combats partent de la disposition generique
// (ScenesBataille.cs), sans son tutoriel de combat (MissionIG2), et y ajoutent ce que chaque scene demande.
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class TableDesScenes
{
	/// La suite d'une nouvelle partie apres la BD d'introduction, dans l'ordre de build (voir Ordre).
	static string[] ChaineNouvellePartie() => new[]
	{
		CONSTANTES.NOMSCENETHEDARKPEAK2, CONSTANTES.NOMSCENETHEDARKPEAK3, "ChargementBD2", "BD2fr", "BD2en",
		CONSTANTES.PREMIERNIVEAUCOMBAT, "Video", "Diapositives", CONSTANTES.NOMSCENETHEDARKPEAK1,
	};

	/// Les scenes chargees par leur nom seulement : les BD d'apres conquete (Nexus.ChargerBD : la BD de l'ile, ou
	/// celle de la graine gagnee, en francais ou en anglais), la derniere ile, la BD finale, les ecrans de fin, le lanceur.
	static string[] ScenesParNom() => ScenesDesBDs()
		.Concat(new[] { "THE BRIGHT CATHEDRAL 1", "THE BRIGHT CATHEDRAL 2", CONSTANTES.NOMSCENEBDFINALE + "fr", CONSTANTES.NOMSCENEBDFINALE + "en",
			CONSTANTES.NOMSCENEVICTOIRE, CONSTANTES.NOMSCENEDEFAITE, "ChoisirNiveauEtVague", "ChoisirNiveauEtVague Cathedrale" }).ToArray();

	/// Une BD par ile (CreationIles : "BDIle<n>") et une par graine gagnee (au plus une par ile a graine, 8), chacune en deux langues.
	static string[] ScenesDesBDs() => Enumerable.Range(0, CONSTANTES.NOMBREILES).Select(i => "BDIle" + i)
		.Concat(Enumerable.Range(1, 8).Select(n => CONSTANTES.GRAINEBD + n))
		.SelectMany(bd => new[] { bd + "fr", bd + "en" }).ToArray();

	static bool EstSceneDeBD(string nom) => ScenesDesBDs().Contains(nom);

	/// Une BD apres une conquete : trois pages, puis (ou Espace) retour a la carte.
	static void BDDeConquete(string nom) => BD(nom, 3, CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);

	/// Une BD (AffichageBDs) : clic gauche page suivante, clic droit page precedente ; apres la derniere page, ou sur
	/// Espace, le niveau special s'il y en a un.
	static AffichageBDs BD(string nom, int pages, string niveauSpecial)
	{
		Persistants();
		CameraPrincipale();
		AffichageBDs bd = Ajouter<AffichageBDs>(Objet("BD"));
		bd.imagesBDFR = Images(nom + "FR", pages);
		bd.imagesBDEN = Images(nom + "EN", pages);
		bd.indiceSonPapier = Enumerable.Range(0, pages).Select(i => i > 0).ToArray();
		bd.niveauSpecial = niveauSpecial != null;
		bd.niveauALancerSiSpecial = niveauSpecial;
		return bd;
	}

	/// Le combat generique sans son tutoriel de combat : les scenes de l'histoire ont le leur.
	static void BatailleDHistoire()
	{
		Bataille();
		GameObject mission = GameObject.Find(CONSTANTES.MISSION);
		mission.SetActive(false);
		Object.Destroy(mission);
	}

	/// Le portail de la disposition generique (nomme comme l'ile attaquante).
	static GameObject PortailDeBataille() =>
		GameObject.Find(CONSTANTES.PORTAILS).transform.Find(Ile.ileAttaquee != null ? Ile.ileAttaquee.GetNom() : "Portail").gameObject;

	static GameObject Ennemi(string chemin) => (GameObject)Resources.Load("Ennemis/" + chemin, typeof(GameObject));

	/// Premier combat de la partie : aucune BD encore jouee (EnsembleDesBDs) ; DemoPremierNiveau (avant ChargerIle, qui le lit) marque le premier niveau, donc
	/// ChargerIle ne lance pas de vague ; il faut detruire au Necrolithe les trois sceaux des chaines (des Bebette sur
	/// la couche des unites), puis DestructionDesChaines rend l'infamie et passe a la scene suivante.
	[Scene("THE DARK PEAK 2")]
	static void TheDarkPeak2()
	{
		Ajouter<DemoPremierNiveau>(Objet("DemoPremierNiveau"));
		Ajouter<EnsembleDesBDs>(Objet("EnsembleDesBDs"));
		BatailleDHistoire();
		DestructionDesChaines chaines = Ajouter<DestructionDesChaines>(Objet("Chaines"));
		chaines.sceau1 = Sceau(1, new Vector3(-40f, 0f, 40f));
		chaines.sceau2 = Sceau(2, new Vector3(0f, 0f, 40f));
		chaines.sceau3 = Sceau(3, new Vector3(40f, 0f, 40f));
	}

	static GameObject Sceau(int i, Vector3 position)
	{
		GameObject sceau = Objet("Sceau " + i, CONSTANTES.TAGBEBETTE, position);
		sceau.layer = LayerMask.NameToLayer(CONSTANTES.LAYERUNITE);
		((SphereCollider)sceau.AddComponent(typeof(SphereCollider))).radius = 3f;
		sceau.AddComponent(typeof(MeshRenderer));
		DestructionObjet destruction = Ajouter<DestructionObjet>(sceau);
		destruction.animationAJouer = (GameObject)Resources.Load("Effets/EffetSceau", typeof(GameObject));
		destruction.multiplicateurDEchelle = Vector3.one;
		return sceau;
	}

	/// La scene coupee : Orcara (gardee au premier niveau seulement, DestructionOrcara) marche jusqu'a son premier
	/// point, leve son medaillon, puis, le dialogue fini, on passe a la scene suivante. Au premier niveau ChargerIle ne
	/// lance pas la vague : LancerVaguesPremierNiveau la lance (portail PortailTDP3 : ni bandeau, ni fin de combat), et
	/// les emplacements de detour restent caches (DemoPremierNiveauEmplacementsDetours).
	[Scene("THE DARK PEAK 3")]
	static void TheDarkPeak3()
	{
		BatailleDHistoire();
		PortailDeBataille().tag = "PortailTDP3";
		Ajouter<LancerVaguesPremierNiveau>(Objet("LancerVaguesPremierNiveau"));

		GameObject orcara = Objet(CONSTANTES.NOMORCARA, CONSTANTES.TAGBEBETTE, new Vector3(-90f, 0f, 60f));
		orcara.AddComponent(typeof(MeshRenderer));
		((Rigidbody)orcara.AddComponent(typeof(Rigidbody))).useGravity = false;
		var animation = (Animation)orcara.AddComponent(typeof(Animation));
		animation.AjouterClip("ActionMedaillon", 4f);
		animation.AjouterClip("Marche", 1f);
		DeplacementBebettes marche = Ajouter<DeplacementBebettes>(orcara);
		marche.waypoint = new[] { Objet("Medaillon", null, new Vector3(-50f, 0f, 60f)).transform, Objet("Sortie", null, new Vector3(-90f, 0f, 60f)).transform };
		marche.vitesse = 5f;
		marche.tempsDePauses = new float[0];
		Ajouter<DestructionOrcara>(orcara);

		DemoPremierNiveauEmplacementsDetours detours = Ajouter<DemoPremierNiveauEmplacementsDetours>(Objet("EmplacementsDetours"));
		detours.emplacements = new[] { Emplacement("EmplacementDetour", new Vector3(-80f, 0f, 55f), 0f), Emplacement("EmplacementDetour", new Vector3(80f, 0f, 55f), 0f) };
	}

	/// L'ecran de chargement de la deuxieme BD, qui saute a sa version dans la langue du joueur.
	[Scene("ChargementBD2")]
	static void ChargementBD2()
	{
		Persistants();
		CameraPrincipale();
		Chargement chargement = Ajouter<Chargement>(Objet("Chargement"));
		chargement.imagesQuiTournent = Images("imagesQuiTournent", 8);
		chargement.framesPerSecond = 10;
		chargement.sceneACharger = "BD2";
	}

	[Scene("BD2fr")] static void BD2fr() => BD("BD2fr", 4, CONSTANTES.PREMIERNIVEAUCOMBAT);
	[Scene("BD2en")] static void BD2en() => BD("BD2en", 4, CONSTANTES.PREMIERNIVEAUCOMBAT);

	/// Le premier vrai combat : MissionTDPblue (sept fenetres, un clic ou une touche chacune) lance elle-meme la vague,
	/// que LancerVaguesPremierNiveau a donnee au portail ; le champ vide, elle fond au noir et charge "Video".
	[Scene("TDP BLUE THE DARK PEAK")]
	static void TDPBlue()
	{
		BatailleDHistoire();
		Ajouter<LancerVaguesPremierNiveau>(Objet("LancerVaguesPremierNiveau"));
		Tutoriel<MissionTDPblue>(CONSTANTES.MISSION, 8, 0).fadeSpeed = 0.5f;
	}

	/// Le film (Echap, ou Espace, le passe), puis la scene suivante.
	[Scene("Video")]
	static void Video()
	{
		Persistants();
		CameraPrincipale();
		GameObject ecran = Objet("Ecran");
		ecran.AddComponent(typeof(MeshRenderer));
		Ajouter<video>(ecran).movTexture.duree = 60f;
		Ajouter<EspacePourPasser>(ecran);
	}

	/// Les diapositives des commandes : une touche par diapositive, puis la scene suivante.
	[Scene("Diapositives")]
	static void Diapositives()
	{
		Persistants();
		CameraPrincipale();
		GameObject ecran = Objet("Diapositive");
		ecran.AddComponent(typeof(MeshRenderer));
		Ajouter<CliquerPourSuivant>(ecran).images = (Material[])Serie(typeof(Material), "diapositive", 3);
	}

	/// Le tutoriel de combat (MissionIG1 mene HUDLevel1), toujours joue comme premier niveau (RepasserPremierNiveau,
	/// avant ChargerIle) : ChargerIle ne lance donc aucun portail et le Play du HUD les lance tous. Le portail du tutoriel
	/// (PortailTDP3, que le tutoriel relance si un ennemi passe) fait sortir quatre humanoides rouges, le premier tue puis
	/// les trois de l'etape 12 (tag Humanoide : ResetTuto desintegre ceux-la), espaces pour la recharge du Necrolithe qui
	/// tue chacun ; leur infamie et leurs ames paient les deux tours. Un second portail, allume a l'etape 16 avec son
	/// chemin, fait sortir la vraie vague de l'ile, dont la victoire conquiert l'ile et mene a la carte.
	[Scene("THE DARK PEAK 1")]
	static void TheDarkPeak1()
	{
		Ajouter<RepasserPremierNiveau>(Objet("RepasserPremierNiveau"));
		BatailleDHistoire();
		GameObject portail = PortailDeBataille();
		portail.tag = "PortailTDP3";
		VagueGenerique tutoriel = portail.GetComponent<VagueGenerique>();
		tutoriel.unites = Enumerable.Repeat(Ennemi("Humains/HumanoideRouge"), 4).ToArray();
		tutoriel.tempsAvantApparitionDeLUnite = new[] { 1f, 10f, 10f, 10f };
		tutoriel.messages = new[] { "", "", "", "" };
		tutoriel.indiceVagues = new int[4];
		tutoriel.cheminAFaireClignotter = null;
		tutoriel.enabled = true;

		GameObject second = Objet("Portail du chemin", null, positionPortail + new Vector3(0f, 0f, 10f));
		second.transform.parent = portail.transform.parent;
		second.AddComponent(typeof(MeshRenderer));
		VagueDeLIle(second, tutoriel.waypoint);
		Enfant(second, CONSTANTES.CERCLEPORTAIL, Vector3.zero, false);
		second.SetActive(false);

		MissionIG1 mission = Tutoriel<MissionIG1>(CONSTANTES.MISSION, 15, 11);
		mission.deuxiemePortailAActiver = second;
		mission.cheminAAfficher = Enfant(GameObject.Find("Chemins"), "chemin bleu", new Vector3(0f, 0f, 40f), false);
		mission.tempsAvantPopUp = 3;
		// L'arbre que le tutoriel fait viser, loin derriere le chemin : le sol s'etend jusqu'a lui.
		Objet("Arbre", null, new Vector3(0f, 0f, 330f)).AddComponent(typeof(MeshRenderer));
		GameObject sol = Objet("Sol de l'arbre", null, new Vector3(0f, -1f, 330f));
		sol.layer = LayerMask.NameToLayer("LimiteTerrain");
		((BoxCollider)sol.AddComponent(typeof(BoxCollider))).size = new Vector3(400f, 2f, 180f);
	}

	/// La derniere ile en trois scenes. Chaque phase : le combat generique, son nexus marque de sa phase (sa victoire
	/// charge la phase suivante, puis la BD finale), son portail une arene (VaguesGeneriqueColoseum) qui fait sortir au
	/// Play la vague fixee ici ; MissionBoss, sur HUDFAKE, annonce le boss que l'arene annonce par le message BOSS.
	[Scene("THE BRIGHT CATHEDRAL")]
	static void Cathedrale() => Cathedrale(CONSTANTES.TAGPREMIEREPARTIENEXUSDERNIERNIVEAU, ("Gobelins/Gob", ""), ("Gobelins/Gob", ""));
	[Scene("THE BRIGHT CATHEDRAL 1")]
	static void Cathedrale1() => Cathedrale(CONSTANTES.TAGDEUXIEMEPARTIENEXUSDERNIERNIVEAU, ("Gobelins/Gob", ""), ("Humains/Inquisiteur", ""), ("Gobelins/Gob", ""));
	[Scene("THE BRIGHT CATHEDRAL 2")]
	static void Cathedrale2() => Cathedrale(CONSTANTES.TAGTROISIEMEPARTIENEXUSDERNIERNIVEAU, ("Gobelins/Gob", CONSTANTES.MESSAGEBOSS), ("Boss/" + CONSTANTES.NOMTETRARQUE, ""));

	static void Cathedrale(string phase, params (string unite, string message)[] vague)
	{
		BatailleDHistoire();
		GameObject.Find(CONSTANTES.NEXUS).tag = phase;
		GameObject portail = PortailDeBataille();
		VagueGenerique generique = portail.GetComponent<VagueGenerique>();
		VaguesGeneriqueColoseum arene = Ajouter<VaguesGeneriqueColoseum>(portail);
		arene.waypoint = generique.waypoint;
		arene.cheminAFaireClignotter = generique.cheminAFaireClignotter;
		arene.unites = vague.Select(u => Ennemi(u.unite)).ToArray();
		arene.tempsAvantApparitionDeLUnite = vague.Select(u => 2f).ToArray();
		arene.messages = vague.Select(u => u.message).ToArray();
		arene.indiceVagues = new int[vague.Length];
		Object.Destroy(generique);
		// ChangementDeMusique lit une VagueGenerique sur chaque portail : l'arene n'en a pas, la scene n'a pas sa musique
		Object.Destroy(GameObject.Find("Musique"));
		Tutoriel<MissionBoss>(GameObject.Find(CONSTANTES.HUD), 1, 0);
	}

	/// La BD finale (apres la derniere phase, ou la carte une fois la derniere ile conquise), puis le generique.
	[Scene("BDFinalefr")] static void BDFinalefr() => BD("BDFinalefr", 4, CONSTANTES.NOMSCENECREDITS);
	[Scene("BDFinaleen")] static void BDFinaleen() => BD("BDFinaleen", 4, CONSTANTES.NOMSCENECREDITS);

	/// Les ecrans de fin de la demo : l'image dans la langue du joueur ; une touche ouvre l'adresse du studio et
	/// ramene au menu (sinon le menu revient seul au bout du temps).
	[Scene("EcranVictoire")] static void EcranVictoire() => EcranDeFin("Victoire");
	[Scene("EcranDefaite")] static void EcranDefaite() => EcranDeFin("Defaite");

	static void EcranDeFin(string nom)
	{
		Persistants();
		CameraPrincipale();
		CliquerPourNiveau ecran = Ajouter<CliquerPourNiveau>(Objet("Ecran" + nom));
		ecran.imageFR = (Texture2D)Factice(typeof(Texture2D), "Ecran" + nom + "FR");
		ecran.imageEN = (Texture2D)Factice(typeof(Texture2D), "Ecran" + nom + "EN");
		ecran.tempsAvantChangementDeScene = 30f;
	}

	/// Les lanceurs des developpeurs (charges par leur nom), un par etat a essayer : ChoisirNiveauEtVague recree
	/// l'univers, attend 5 s, pose l'etat choisi (iles conquises, tutoriels lus sauf celui du boss, infamie, deux
	/// graines), puis ouvre l'ecran choisi, ici la preparation de l'attaque. Le premier : THE HOLY SPIRE attaquee depuis
	/// THE DARK PEAK, seule conquise ; le second : la derniere ile (la cathedrale, son nexus de 40) defendue contre
	/// THE SEPULCHRE, les iles 0 a 29 conquises.
	[Scene("ChoisirNiveauEtVague")] static void Lanceur() => Lanceur("THE DARK PEAK", "THE HOLY SPIRE", 1);
	[Scene("ChoisirNiveauEtVague Cathedrale")] static void LanceurCathedrale() => Lanceur("THE BRIGHT CATHEDRAL", "THE SEPULCHRE", 30);

	static void Lanceur(string depart, string attaquee, int conquises)
	{
		Persistants();
		CameraPrincipale();
		ChoisirNiveauEtVague lanceur = Ajouter<ChoisirNiveauEtVague>(Objet("ChoisirNiveauEtVague"));
		lanceur.fr = true;
		lanceur.niveauPrepa = true;
		lanceur.niveauDeDepart = depart;
		lanceur.niveauAAttaquer = attaquee;
		lanceur.nombreGrainesDepart = 2;
		lanceur.infamieDepart = 150;
		lanceur.infamieMax = 200;
		lanceur.ennemisVus = new[] { "Gob" };
		for (int i = 0; i < conquises; i++) lanceur.ilesConquises[i] = true;
		for (int i = 0; i < CONSTANTES.NOMBREMISSIONS; i++) lanceur.tutosLus[i] = i != CONSTANTES.MISSIONBOSS;
	}
}

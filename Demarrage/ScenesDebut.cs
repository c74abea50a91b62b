// Les scenes d'avant la partie : l'ecran de demarrage, le menu principal, les options, les credits,
// et la premiere scene d'une nouvelle partie (la BD d'introduction).
using UnityEngine;

public static partial class TableDesScenes
{
	[Scene("Splash")]
	static void Splash()
	{
		Persistants();
		CameraPrincipale();
		GameObject logo = Objet("Logo");
		logo.AddComponent(typeof(MeshRenderer));
		SplashToLevel1 splash = Ajouter<SplashToLevel1>(logo);
		splash.tempsAvantChangementDeScene = 3f;
		splash.niveauACharger = CONSTANTES.NOMSCENEMENU;
	}

	[Scene("Main menu 2")]
	static void Menu()
	{
		Persistants();
		CameraPrincipale();
		MenuPrincipal menu = Ajouter<MenuPrincipal>(Objet("Menu"));
		menu.a = 20; // taille de la police de la version
	}

	/// Le premier passage (MenuPrincipal sans RecuperationStatiques) cree ici RecuperationStatiques, qui reste ;
	/// les suivants en creent un double qui se detruit lui-meme (RecuprerStatiques.Start).
	[Scene("EcranStrategiqueOptions")]
	static void EcranOptions()
	{
		Persistants();
		CameraPrincipale();
		HUDOptions hud = Ajouter<HUDOptions>(Objet("HUDOptions"));
		hud.imagesQuiTournent = Images("imagesQuiTournent", 8);
		hud.framesPerSecond = 10;
		hud.couleurListes = new Color(0.32f, 0.27f, 0.03f);
		RecuperationStatiques();
	}

	static void RecuperationStatiques()
	{
		GameObject sauvegarde = Objet(CONSTANTES.SAUVEGARDE, CONSTANTES.TAGRECUPERERSTATIQUE);
		RecuprerStatiques statiques = Ajouter<RecuprerStatiques>(sauvegarde);
		statiques.imagesQuiTournent = Images("imagesQuiTournent", 8);
		statiques.framesPerSecond = 10;
		Ajouter<PauseMenu>(sauvegarde);
		Ajouter<PasDetruire>(sauvegarde);
	}

	/// Le texte defile vers le bas de la camera jusqu'a y < -224, puis retour au menu.
	[Scene("Credits")]
	static void EcranCredits()
	{
		Persistants();
		CameraPrincipale(400f);
		GameObject texte = Objet("TexteCredits");
		texte.AddComponent(typeof(MeshRenderer));
		CreditsDeplacementVertical defilement = Ajouter<CreditsDeplacementVertical>(texte);
		defilement.vitesse = 8f;
		defilement.niveauApres = CONSTANTES.NOMSCENEMENU;
	}

	/// La variante du build, premier argument de Demarrage : le drapeau de GenerateurDeDebutDePartie qu'elle leve.
	internal static readonly string[] Variantes = { "jeuComplet", "demo5niveaux", "demo15niveaux" };
	internal static string variante = Variantes[0];

	/// Nouvelle partie : la BD d'introduction (un clic par page, Espace pour passer) pendant que
	/// GenerateurDeDebutDePartie cree les iles, vagues, tours, pouvoirs et le joueur.
	[Scene("BDIntro")]
	static void BDIntro()
	{
		Persistants();
		CameraPrincipale();
		AffichageBDs bd = Ajouter<AffichageBDs>(Objet("BD"));
		bd.imagesBDFR = Images("BDIntroFR", 4);
		bd.imagesBDEN = Images("BDIntroEN", 4);
		bd.indiceSonPapier = new[] { false, true, true, true };
		GenerateurDeDebutDePartie generateur = Ajouter<GenerateurDeDebutDePartie>(Objet("GenerateurDeDebutDePartie"));
		generateur.jeuComplet = variante == "jeuComplet";
		generateur.demo5niveaux = variante == "demo5niveaux";
		generateur.demo15niveaux = variante == "demo15niveaux";
	}
}

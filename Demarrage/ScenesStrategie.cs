// Les ecrans de la partie strategique : la carte, les evolutions, les graines et la preparation d'attaque.
// Chaque ecran porte son script sur "ObjetHUD" (les iles, croisades, evolutions et tutoriels le cherchent sous ce nom).
// Chaque tutoriel a son propre objet : un tutoriel sans objet detruit son gameObject des son Start ; celui que
// le HUD cherche par son nom ("Mission" : MissionEvo, MissionPrepa) porte ce nom, les autres le nom de leur script.
using UnityEngine;

public static partial class TableDesScenes
{
	[Scene("EcranStrategiqueCarte")]
	static void EcranStrategiqueCarte()
	{
		Persistants();
		CameraPrincipale();
		HUDStrategieCarte hud = Ajouter<HUDStrategieCarte>(Objet(CONSTANTES.OBJETHUDCARTE));
		// Les tailles des boutons des iles viennent de textureIle ; les tableaux par ile en ont une chacune.
		hud.textureIle = Images("textureIle", CONSTANTES.NOMBREILES);
		hud.textureIleChemins = Images("textureIleChemins", CONSTANTES.NOMBREILES);
		hud.textureIleCheminsSelectionne = Images("textureIleCheminsSelectionne", CONSTANTES.NOMBREILES);
		hud.textureIleInvisible = Images("textureIleInvisible", CONSTANTES.NOMBREILES);
		hud.textureIleAttaquble = Images("textureIleAttaquble", CONSTANTES.NOMBREILES);
		hud.etoilesNiveaux = Images("etoilesNiveaux", 13); // indexe par la force ennemie d'une ile
		hud.messageCroisade = Images("messageCroisade", CONSTANTES.NOMBRECROISADES);
		// Une icone par tour restant avant l'arrivee d'une croisade (visible a 3 tours : 3, 2, 1, 0).
		hud.iconeCroisadeGob = Images("iconeCroisadeGob", 4);
		hud.iconeCroisadeElfe = Images("iconeCroisadeElfe", 4);
		hud.iconeCroisadeGobElfe = Images("iconeCroisadeGobElfe", 4);
		Tutoriel<MissionEcranStrat1>("MissionEcranStrat1", 9, 2);
		Tutoriel<MissionEcranStrat2>("MissionEcranStrat2", 9, 6);
		Tutoriel<MissionCroisade1>("MissionCroisade1", 4, 0);
		Tutoriel<MissionCroisade2>("MissionCroisade2", 2, 0);
		Tutoriel<MissionFinGob>("MissionFinGob", 4, 0);
		Tutoriel<MissionGraine1>("MissionGraine1", 1, 1);
		LancerDialogueEcranStrat dialogue = Ajouter<LancerDialogueEcranStrat>(Objet("LancerDialogueEcranStrat"));
		dialogue.texteAvantNiveau = true;
		dialogue.texteAAfficherDebut = new[] { "Ecran strategique, replique 1", "Ecran strategique, replique 2" };
		dialogue.iconeParleurDebut = Images("iconeParleurDebut", 2);
		// La musique se garde elle-meme (Awake) et ne joue qu'une fois, de la carte aux evolutions, graines et options.
		GameObject musique = Objet("MusiqueStrat");
		musique.AddComponent(typeof(AudioSource));
		Ajouter<MusiqueStrat>(musique);
	}

	[Scene("EcranStrategiqueEvos")]
	static void EcranStrategiqueEvos()
	{
		Persistants();
		CameraPrincipale();
		Ajouter<HUDStrategieEvos>(Objet(CONSTANTES.OBJETHUDCARTE)).prixEvos = Images("prixEvos", 5); // indexe par le degre 0..4
		Tutoriel<MissionEvo>(CONSTANTES.MISSION, 10, 1);
	}

	[Scene("EcranStrategiqueGraines")]
	static void EcranStrategiqueGraines()
	{
		Persistants();
		CameraPrincipale();
		Ajouter<HUDStrategieGraines>(Objet(CONSTANTES.OBJETHUDCARTE));
		Tutoriel<MissionGraine2>(CONSTANTES.MISSION, 5, 1);
	}

	[Scene("PreparationDAttaque")]
	static void PreparationDAttaque()
	{
		Persistants();
		CameraPrincipale();
		Ajouter<HUDPreparation2>(Objet(CONSTANTES.OBJETHUDCARTE)).imagesGraines = Images("imagesGraines", 3); // indexe par la force 0..2
		Tutoriel<MissionPrepa>(CONSTANTES.MISSION, 6, 6);
		Tutoriel<MissionGraine3>("MissionGraine3", 2, 1);
	}

	/// Un tutoriel sur son objet, avec ses pages (texturesPopUpFR/EN) et ses images de quete (imagesQuetesFR/EN) au nombre qu'il indexe.
	static T Tutoriel<T>(string nom, int pages, int quetes) where T : Component => Tutoriel<T>(Objet(nom), pages, quetes);

	static T Tutoriel<T>(GameObject objet, int pages, int quetes) where T : Component
	{
		T t = Ajouter<T>(objet);
		foreach (string langue in new[] { "FR", "EN" })
		{
			typeof(T).GetField("texturesPopUp" + langue).SetValue(t, Images("texturesPopUp" + langue, pages));
			if (quetes > 0) typeof(T).GetField("imagesQuetes" + langue).SetValue(t, Images("imagesQuetes" + langue, quetes));
		}
		return t;
	}
}

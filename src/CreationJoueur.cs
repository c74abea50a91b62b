/*
 * Resets the static player state held by Joueurs to new-game values, taking the starting amounts
 * from CONSTANTES.
 */
using UnityEngine;

public class CreationJoueur : MonoBehaviour
{
	/*************************************************/
	public  static void Creer()
	/*************************************************/
	{
		Joueurs.SetInfamieActuelle(CONSTANTES.INFAMIEDEDEPART);
		Joueurs.SetInfamieMaxActuelle(CONSTANTES.INFAMIEMAXDEPART);
		Joueurs.SetInfamieMaxDepart(CONSTANTES.INFAMIEMAXDEPART);
		// Called after the three infamy setters, so it works on the starting values just set.
		Joueurs.EgaliserInfamies();
		Joueurs.SetLangue(Application.systemLanguage.ToString());
		// The seen-enemies list starts with one entry, the literal string "EnnemisVus".
		Joueurs.SetEnnemisVus(new string [1] {"EnnemisVus"});
		Joueurs.SetNombreGraines(CONSTANTES.NOMBREGRAINESDEPART);
		Joueurs.SetTemps(0);
		// Eight seed slots, all empty at start, while the free seed count below is set to the full
		// starting seed count.
		Joueurs.SetEmplacementGraines(new bool [8] {false,false,false,false,false,false,false,false});
		Joueurs.SetNombreGrainesLibres(CONSTANTES.NOMBREGRAINESDEPART);
		Joueurs.CreationTutosLus();
		Joueurs.estCroisade = false;
		Joueurs.estEmbuscade = false;
		Joueurs.niveauCroisadeGob = 1;
		Joueurs.niveauCroisadeElfe = 2;
		Joueurs.niveauCroisadeElfeGob = 2;
		Joueurs.nvDifficulte = CONSTANTES.NORMAL;
	}
}

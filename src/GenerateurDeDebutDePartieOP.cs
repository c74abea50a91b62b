/*
 * Runs the same start sequence as GenerateurDeDebutDePartie, but leaves every tower dock slot
 * empty and puts power 11 in the first power dock slot.
 */
using UnityEngine;

public class GenerateurDeDebutDePartieOP : MonoBehaviour {

	public bool demo5niveaux;
	public bool demo15niveaux;
	public bool jeuComplet;
	/*************************************************/
	public  virtual void  Start (){
	/*************************************************/
		if(demo5niveaux) Joueurs.modeDeJeu = CONSTANTES.ESTDEMO5NIVEAUX;
		// The last true flag decides the mode, and with none set the mode is left unchanged.
		if(demo15niveaux) Joueurs.modeDeJeu = CONSTANTES.ESTDEMO15NIVEAUX;
		if(jeuComplet) Joueurs.modeDeJeu = CONSTANTES.ESTJEUCOMPLET;
			Ile.GenererIlesVides();
			Vague.GenererVaguesVides();
			CreationTours.Creer();
			CreationIles.Creer();
			CreationHautsFaits.Creer();
			CreationPouvoirs.Creer();
			CreationEvolution.Creer();
			CreationJoueur.Creer();
			CreationDialogues.Creer();
	AuCasOu();
	}
	

	void AuCasOu()
	{

		Tours.toursDock[0] = null;
		Tours.toursDock[1] = null;
		Tours.toursDock[2] = null;
		Tours.toursDock[3] = null;
		
		// Relies on CreationPouvoirs.Creer having run in Start first. Otherwise this slot would
		// not hold the power that Creer assigns.
		Pouvoir.pouvoirsDock[0] = Pouvoir.mesPouvoirs[11];
		Pouvoir.pouvoirsDock[1] = null;
		Pouvoir.pouvoirsDock[2] = null;
		Pouvoir.pouvoirsDock[3] = null;
	}
	
}

/*
 * On Start, chooses the game mode from inspector flags, rebuilds every static game table through
 * the Creation classes, then sets the docks to hold only tower 0 and power 0.
 */
using UnityEngine;

public class GenerateurDeDebutDePartie : MonoBehaviour {

	public bool demo5niveaux;
	public bool demo15niveaux;
	public bool jeuComplet;
	
	/*************************************************/
	public virtual void  Start (){
	/*************************************************/
		if (demo5niveaux) Joueurs.modeDeJeu = CONSTANTES.ESTDEMO5NIVEAUX;
		// The flags are checked in order, so the last one that is true wins. With none set,
		// modeDeJeu keeps whatever value it had before.
		if (demo15niveaux) Joueurs.modeDeJeu = CONSTANTES.ESTDEMO15NIVEAUX;
		if (jeuComplet) Joueurs.modeDeJeu = CONSTANTES.ESTJEUCOMPLET;
				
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

		// Runs after CreationTours and CreationPouvoirs, so both entries exist. Slots 1 to 3 are
		// cleared.
		Tours.toursDock[0] = Tours.mesTours[0];
		
		Tours.toursDock[1] = null;
		Tours.toursDock[2] = null;
		Tours.toursDock[3] = null;
		
		Pouvoir.pouvoirsDock[0] = Pouvoir.mesPouvoirs[0];
		Pouvoir.pouvoirsDock[1] = null;
		Pouvoir.pouvoirsDock[2] = null;
		Pouvoir.pouvoirsDock[3] = null;
	}
	
}

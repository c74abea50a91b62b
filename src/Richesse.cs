/*
 * Passive spell that grants a percentage of the infamie still missing below the maximum, every
 * delaisEntreDeuxRegens seconds of fixed time. It runs only while it is active and the HUD reports
 * the game as launched. Its Update does not call the base one, and the Nexus particles are started
 * once, on the first such frame.
 */
using UnityEngine;
using UnityScript.Lang;

public class Richesse : SortGeneriqueGeneral {

	private float delaisEntreDeuxRegens;
	private float PourcentageDeLAugmentation;
	

	
	public float[] delaisEntreDeuxRegensParNiveau;
	public float[] PourcentageDeLAugmentationParNiveau;



	private float tempsProchaineRegen ;
	
	
	private int valeurGain ;
	private float infamieManquante ;
	private float infamieActuelle ;
	private float infamieMax ;

	
	private bool estParticulesLancees ;
	
	
	
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void Start (){
		base.Start();
		
		estParticulesLancees = false ;

		
		// The maximum is read only here, so a later change to it is not seen.
		infamieMax = gestionDesRessources.GetInfamieMax();
		
		delaisEntreDeuxRegens = delaisEntreDeuxRegensParNiveau[indicePuissanceFamilleDuSort];
		PourcentageDeLAugmentation = PourcentageDeLAugmentationParNiveau[indicePuissanceFamilleDuSort];
		tempsProchaineRegen = Time.fixedTime + delaisEntreDeuxRegens;
		
		((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).ActiverRichesse();

	}
	
	
	public override void Update (){
		
		if (estSortActif && scriptHUD.EstJeuLance()){
			LancerParticules();
			
			if(!(Time.fixedTime < tempsProchaineRegen ) ){
				// chaque delaisEntreDeuxRegens secondes, on lance la richesse
				
				tempsProchaineRegen += delaisEntreDeuxRegens;
				
				
				infamieActuelle = gestionDesRessources.GetInfamieActuelle() ;
				infamieManquante = infamieMax - infamieActuelle;
				// Example: with a maximum of 1000, a current 600 and 10 percent, the 400 missing
				// give 40; the cast to int drops any fraction.
				valeurGain = (int)(infamieManquante * PourcentageDeLAugmentation /100);
				
				gestionDesRessources.GainInfamieParBonus(valeurGain);
				
			}
			
		}
		
	}
	
	
	
	
	private void LancerParticules(){
		if (!estParticulesLancees){
			estParticulesLancees = true ;
			((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus))).LancerParticulesRichesse();
		}
	}
	
	
}

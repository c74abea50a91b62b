/*
 * Spell cast without a target that lowers Time.timeScale by a percentage for dureeDuRalentissement
 * seconds, and then restores the saved value from Update. The end time is measured with
 * Time.realtimeSinceStartup, which keeps running at full speed while the game is slowed.
 */
using UnityEngine;
using UnityScript.Lang;

public class RalentissementDuTemps : SortGeneriqueGeneral {

	private float dureeDuRalentissement;
	private float valeurDuRalentissementEnPourcentage;
	public float[] dureeDuRalentissementParNiveau;
	public float[] valeurDuRalentissementEnPourcentageParNiveau;
	
	private float tempsArretRalentissement ;
	private float valeurTimeScale ;
	private bool ralentissemntLance ;

	
	
	
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void  Start (){
		base.Start();
		
		ralentissemntLance = false ;
		dureeDuRalentissement = dureeDuRalentissementParNiveau[indicePuissanceFamilleDuSort] ;
		valeurDuRalentissementEnPourcentage = valeurDuRalentissementEnPourcentageParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void  Update (){
		base.Update();
		
		if (ralentissemntLance && ( Time.realtimeSinceStartup >= tempsArretRalentissement ) ){
			FinRalentissement() ;
		}
	}
	
	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	public override void FaireActionSansLayer (){
		base.FaireActionSansLayer();
		
		// The previous timeScale is saved so FinRalentissement can restore it; a second cast
		// during a slow keeps the value saved before the first cast.
		if (!ralentissemntLance){
			valeurTimeScale = Time.timeScale ;
		}
		// Casting again during a slow pushes the end back to a full duration from now.
		tempsArretRalentissement = Time.realtimeSinceStartup + dureeDuRalentissement ;
		ralentissemntLance = true ;
		Debug.Log (valeurTimeScale - valeurTimeScale * valeurDuRalentissementEnPourcentage / 100 ) ;
		// Example: a saved timeScale of 1 and a value of 40 give 1 - 1*40/100 = 0.6. The reduction
		// is always taken from the saved value, so repeated casts do not compound.
		Time.timeScale = valeurTimeScale - valeurTimeScale * valeurDuRalentissementEnPourcentage /100 ;
	}
	
	private void FinRalentissement (){
		ralentissemntLance = false ;
		Time.timeScale = valeurTimeScale ;
	}
	
}

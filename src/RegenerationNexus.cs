/*
 * Passive spell that heals the Nexus by vieRajoutee every delaisEntreDeuxRegens seconds of fixed
 * time while it is active. Its Update does not call the base one, so it never reacts to clicks.
 */
using UnityEngine;
using UnityScript.Lang;

public class RegenerationNexus : SortGeneriqueGeneral {

	private float delaisEntreDeuxRegens;
	private float vieRajoutee;
	

	
	public float[] delaisEntreDeuxRegensParNiveau;
	public float[] vieRajouteeParNiveau;



	private float tempsProchaineRegen ;


	
	
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void Start (){
		base.Start();
		delaisEntreDeuxRegens = delaisEntreDeuxRegensParNiveau[indicePuissanceFamilleDuSort];
		vieRajoutee = vieRajouteeParNiveau[indicePuissanceFamilleDuSort];
		tempsProchaineRegen = Time.fixedTime + delaisEntreDeuxRegens;
		
		((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).ActiverRegen();

	}
	
	public override void Update (){

		// Adding the delay to the due time keeps a fixed grid: a delay of 5 from time 2 gives 7,
		// 12 and 17, even when a frame runs late.
		if(estSortActif && !(Time.fixedTime < tempsProchaineRegen )){
			// chaque delaisEntreDeuxRegens secondes, on lance le regen
			
			tempsProchaineRegen += delaisEntreDeuxRegens;
			scriptNexus.GainVie(vieRajoutee);
			
		}
		
	}
	
	
	
	
	
	
	
}

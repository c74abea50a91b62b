/*
 * Spell cast without a target that trades Nexus life for infamie. After the base spends the cost
 * and plays the sound, it grants gainInfamie, starts the Nexus damage coroutine with perteVieNexus
 * cut to an int, and starts the sacrifice particles.
 */
using UnityEngine;
using UnityScript.Lang;

public class Sacrifice : SortGeneriqueGeneral {
	
	private float gainInfamie;
	private float perteVieNexus;
	

	
	public float[] gainInfamieParNiveau;
	public float[] perteVieNexusParNiveau;


	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void Start (){
		base.Start();
		
		gainInfamie = gainInfamieParNiveau[indicePuissanceFamilleDuSort] ;
		perteVieNexus = perteVieNexusParNiveau[indicePuissanceFamilleDuSort]; 

	}
	
	public override void Update (){
		base.Update();
	}
	
	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	
	public override void FaireActionSansLayer(){
		base.FaireActionSansLayer();
		
		gestionDesRessources.GainInfamieParBonus(gainInfamie);
		
		
		Nexus scriptNexus  = ((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus))) ;
		// The coroutine runs on this spell, not on the Nexus.
		StartCoroutine(scriptNexus.DegatsNexus((int)perteVieNexus, "Sort Sacrifice", "pas de vague", "pas de vie"));
		scriptNexus.LancerParticulesSacrifice();
		
		
		
	}
	
}

/*
 * Spell cast without a target that turns infamie into Nexus life. Start sets the cost to
 * perteInfamie after base.Start, so the base check and the base spending both use that value.
 */
using UnityEngine;
using UnityScript.Lang;

public class Transmutation : SortGeneriqueGeneral {
	

	private float perteInfamie;
	private float gainVieNexus;
	

	
	public float[] perteInfamieParNiveau;
	public float[] gainVieNexusParNiveau;



	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void Start (){
		base.Start();
		
		scriptNexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
		
		perteInfamie = perteInfamieParNiveau[indicePuissanceFamilleDuSort] ;
		gainVieNexus = gainVieNexusParNiveau[indicePuissanceFamilleDuSort];
		

		cout = perteInfamie ;


	}
	
	
	public override void Update (){
		base.Update();
	}
	
	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	
	public override void FaireActionSansLayer(){
		
		// At full life nothing is spent or healed, although Update has already started the
		// cooldown.
		if(!scriptNexus.EstFullVie()){
			base.FaireActionSansLayer();
			
			scriptNexus.GainVie(gainVieNexus);
			
			
		}
		
		
		
	}
	
	

	
	
	
}

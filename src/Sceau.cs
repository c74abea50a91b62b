/*
 * Spell cast on a clicked enemy. For dureeDuSceau seconds it multiplies the enemy's infamie reward
 * on death and adds armour and magic resistance, then it tags the enemy with a SceauCoup
 * component. The marker stops a second seal from stacking on the same enemy, but by that point the
 * base call has already spent the cost.
 */
using UnityEngine;
using UnityScript.Lang;

public class Sceau : SortGeneriqueGeneral {
		
		
	private float dureeDuSceau;
	private float multiplicateurDInfamie;
	private float addDef;
	private float addArmMag;
	

	
	public float[] dureeDuSceauParNiveau;
	public float[] multiplicateurDInfamieParNiveau;
	public float[] addDefParNiveau;
	public float[] addArmMagParNiveau;

	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void Start (){
		base.Start();
		
		dureeDuSceau = dureeDuSceauParNiveau[indicePuissanceFamilleDuSort];
		multiplicateurDInfamie = multiplicateurDInfamieParNiveau[indicePuissanceFamilleDuSort];
		addDef = addDefParNiveau[indicePuissanceFamilleDuSort];
		addArmMag = addArmMagParNiveau[indicePuissanceFamilleDuSort];
		
		
	}
	
	public override void Update (){
		base.Update();
	}

	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	public override void  FaireAction ( RaycastHit hit  ){
		
		base.FaireAction(hit);
		
		
		EnnemiGenerique scriptEnnemiGenerique = (EnnemiGenerique)(hit.collider.gameObject.GetComponent(typeof(EnnemiGenerique))  );
		
		if (! (SceauCoup)(hit.collider.gameObject.GetComponent(typeof(SceauCoup)) )  ){
			
			scriptEnnemiGenerique.ModifCaracs("InfamieALaMort" , "mult" , multiplicateurDInfamie , dureeDuSceau  );
			scriptEnnemiGenerique.ModifCaracs("Armure" , "add" , addDef , dureeDuSceau  );
			scriptEnnemiGenerique.ModifCaracs("ResMagie" , "add" , addArmMag , dureeDuSceau  );
		
		
		
			StartCoroutine(scriptEnnemiGenerique.LancerEffet("EffetSceau", 0) );
			// Added after the changes, the marker makes the check above skip this enemy on later
			// casts.
			hit.collider.gameObject.AddComponent(typeof(SceauCoup));	
			
			


		}		
		
		
		
	}


	
}

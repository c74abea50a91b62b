/*
 * Spell fired by a click over its layer that, whatever was clicked, silences each enemy from
 * LesListesTransScripts.ListeDesEnnemis carrying a ContagionCoup or StickyDotCoup component for
 * tempsNargage seconds and shows EffetSilence on it. The coroutines run on this spell's
 * MonoBehaviour, so they stop if its object is disabled or destroyed.
 */
using UnityEngine;
using UnityScript.Lang;

public class NouveauSortPeste : SortGeneriqueGeneral {

	public float[] tempsNargageParNiveau;
	private float tempsNargage;


	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void  Start (){
		base.Start();
		
		tempsNargage = tempsNargageParNiveau[indicePuissanceFamilleDuSort] ;

	}

	
	public  override  void  Update (){
		base.Update();
	}
	
	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	
	public override void  FaireAction ( RaycastHit hit  ){
		base.FaireAction(hit);
		Debug.Log ("ici");
		Array ensemble = TrouverEnsembleDesEnnemisEmpoisonnes();
		
		
		foreach (object graine  in ensemble){
			EnnemiGenerique scriptEnnemi = (EnnemiGenerique) ((GameObject)graine).GetComponent(typeof(EnnemiGenerique)) ;
			if (scriptEnnemi){
            	StartCoroutine(scriptEnnemi.SilenceEnnemi(tempsNargage ));
            	StartCoroutine(scriptEnnemi.LancerEffet("EffetSilence", 0, tempsNargage));
			}

		}
		
		
		
		
		
		
		
		
		
	}
	
	
	private Array TrouverEnsembleDesEnnemisEmpoisonnes(){
		Array resultat  = new Array() ;
		
		Array liste  = LesListesTransScripts.ListeDesEnnemis() ;
		
		foreach (object graine  in liste){
			// The else-if adds an enemy only once, even when it carries both components.
			if ( (ContagionCoup)((GameObject)graine).GetComponent(typeof(ContagionCoup)) ){
				 resultat.Add(graine);
				
			}
			
			else if ( (StickyDotCoup)((GameObject)graine).GetComponent(typeof(StickyDotCoup)) ){
				 resultat.Add(graine);
			}
			
		}
		
		
		
		return resultat;
	}

	
	
	
	
	
}

/*
 * Trigger that works while the SombrePassageCompetence skill on the COMPETENCESJOUEUR object is
 * active. It gives each enemy entering it a percentage chance to have RetourALEnvoyeur called on
 * it. If the skill is inactive when Start resumes, the object destroys itself.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

public class SombrePresageObjet : MonoBehaviour {

	private float pourcentageDeChanceDePouyout;
	
	private SombrePassageCompetence scriptSombrePassageCompetence;
	private EnnemiGenerique scriptEnnemiGenerique ;
	

	private GameObject ennemi ;

	private string layerAToucher;
	
	
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public virtual IEnumerator Start (){
		// During this 0.05 s wait the skill reference is still null, so the check in
		// OnTriggerEnter ignores enemies that enter then.
		yield return new WaitForSeconds(0.05f);
		
		scriptSombrePassageCompetence = (SombrePassageCompetence)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(SombrePassageCompetence)) ;
		if(scriptSombrePassageCompetence.estSortActif){
			pourcentageDeChanceDePouyout = scriptSombrePassageCompetence.GetPourcentageDeChanceDePouyout() ;
			layerAToucher = scriptSombrePassageCompetence.layerAToucher ;
		}
		else{
			Destroy(gameObject);
		}
		
	}

	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	
	public virtual void OnTriggerEnter ( Collider col  ){

		if(scriptSombrePassageCompetence != null && scriptSombrePassageCompetence.estSortActif){
			scriptEnnemiGenerique = (EnnemiGenerique) col.gameObject.GetComponent(typeof(EnnemiGenerique)) ;
		
			if (scriptEnnemiGenerique != null){
				// Example: a 15 percent chance triggers when the roll falls below 15.
				float nbAleatoire = Random.Range(0f, 100f);
				
				if (nbAleatoire < pourcentageDeChanceDePouyout){
					Pouyout();
				}
			}
					
		}

		
	}
	
	private void Pouyout(){
		scriptEnnemiGenerique.RetourALEnvoyeur();	
	}

	
	
}

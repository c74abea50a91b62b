using UnityEngine;
using System.Collections;
[System.Serializable]
public class PoserObjetGenerique : CompetenceGeneraleTemps {
	private GameObject monObjet;
	public float tempsInvocation;
	public float dureeDeVieDeLObjet; //0 = infini
	
	private string typeObjet;
	
	private EnnemiGenerique scriptEnnemiGenerique;
	private EnnemiGenerique scriptObjetGenerique;
	
	public virtual void SetObject(object nouvelObjet) {
		monObjet = nouvelObjet as GameObject;
	}
	
	public virtual void SetObjectType(string nouveauType) {
		typeObjet = nouveauType;
	}

	// Use this for initialization
	public override void Start () {
		base.Start();
		scriptEnnemiGenerique = (EnnemiGenerique) GetComponent(typeof(EnnemiGenerique));
	}
	
	public override void Update () {
		base.Update();
	} // fin de l'update
	
	//action a effectuer en attenuant la barre de temps de réutilisation
	public override void FaireAction(){
		base.FaireAction();
		StartCoroutine(PoserObjet());
	}
	
	//action de poser l'objet sur le terrain
	private IEnumerator PoserObjet(){
		
		//arreter la capacité du alc tant que le fumigène test
		scriptEnnemiGenerique.stopLancementComp = true;
		yield return new WaitForSeconds(tempsInvocation);
		scriptEnnemiGenerique.stopLancementComp = false;
		
		// If skills become blocked during the wind-up, nothing is dropped.
		if(scriptEnnemi.PeutLancerUnSort()){
			GameObject nouvelObjet = (GameObject) Instantiate(monObjet,gameObject.transform.position,Quaternion.identity);
			
			// Dropped units inherit the caster's path and current waypoint.
			if(typeObjet == CONSTANTES.TYPEOBJETUNITE){
				scriptObjetGenerique = (EnnemiGenerique) nouvelObjet.GetComponent(typeof(EnnemiGenerique));
				
				scriptObjetGenerique.currentWaypoint = scriptEnnemiGenerique.currentWaypoint;
				scriptObjetGenerique.waypoint = scriptEnnemiGenerique.waypoint;
			}
			
			//para du fumiogene
			if(dureeDeVieDeLObjet>0){
				DureeDeVie nouvelObjetDureeDeVie = (DureeDeVie)nouvelObjet.AddComponent("DureeDeVie");
				nouvelObjetDureeDeVie.tempsAvantDeMourir = dureeDeVieDeLObjet;
			}
		}
	}
}

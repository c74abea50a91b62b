using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class SoinUnite : CompetenceGeneraleTemps {

	public float distance;
	
	public float valeurDuSoin;
	
	public bool soigneToutLeMonde;
	
	public float tempsSoin;
	
	private EnnemiGenerique scriptUniteASoigner;
	
	private EnnemiGenerique scriptEnnemiGenerique;
	
	public string[] listeTagsEnnemisIgnores;

	public GameObject effetSol;
	
	/*********************************************************/
	
	// Use this for initialization
	public override void Start () {
		base.Start();
		scriptEnnemiGenerique = gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	}
	
	public override void FaireAction() {
		base.FaireAction();
		// The heal runs as a coroutine because of the wind-up delay.
		StartCoroutine(Soigner());
	}
	
	private IEnumerator Soigner() {	
		GameObject[] ennemis = null;
		GameObject objetEffetSol = (GameObject) Instantiate(effetSol, transform.position, Quaternion.identity);
	
		// Targets are collected at cast time; units entering range during the wind-up are not
		// healed.
		ennemis = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject,distance,listeTagsEnnemisIgnores);
				
		// On stop le lancement de nouvelles compétences pendant le temps du soin
		scriptEnnemiGenerique.stopLancementComp = true;
		
		/* Temps entre le lancement du sort et les dégats */
		yield return new WaitForSeconds(tempsSoin);
		
		scriptEnnemiGenerique.stopLancementComp = false;	
		
		/* On soigne les unités blessées à portée */
		if(scriptEnnemi.PeutLancerUnSort()) {
			foreach(GameObject unSoigneCible in ennemis) {
				if(unSoigneCible) {
					scriptUniteASoigner = unSoigneCible.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
			
					// Units at full health are skipped, so with soigneToutLeMonde false the single
					// heal goes to the first wounded unit found.
					if(scriptUniteASoigner.vie != scriptUniteASoigner.vieMax) {
						if(unSoigneCible)
							unSoigneCible.SendMessage("Soin",valeurDuSoin);
						
						// When only one unit is to be healed, the loop stops after the first heal.
						if(!soigneToutLeMonde)
							break;
					}
				}
			}
		}
	}
	
}

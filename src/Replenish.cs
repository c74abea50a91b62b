/*
 * When CompALaMort runs and the enemy can still cast, it sends a Soin message carrying
 * valeurDuSoin to each object the range query returns within distance. Objects whose tags are in
 * the ignore list are left out.
 */
using UnityEngine;
using System;

[Serializable]
public class Replenish : MonoBehaviour {

	public float distance;
	
	public float valeurDuSoin;
	
	public string[] listeTagsEnnemisIgnores;
	
	private EnnemiGenerique scriptEnnemiGenerique;
	
	/*********************************************************/
	
	// Use this for initialization
	public virtual void Start () {
		scriptEnnemiGenerique = gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
		// Keeps the tags set in the inspector; only a missing list becomes empty.
		if(listeTagsEnnemisIgnores == null)
			listeTagsEnnemisIgnores = new string[0];
	}
	
	public virtual void CompALaMort(){
		if(scriptEnnemiGenerique.PeutLancerUnSort()) {
			GameObject[] alliesTouches = null;
			alliesTouches = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject,distance,listeTagsEnnemisIgnores);
			foreach(GameObject unAlliesTouche in alliesTouches) {
				// Entries that were destroyed fail Unity's null check and are skipped.
				if(unAlliesTouche)
					unAlliesTouche.SendMessage("Soin",valeurDuSoin);
			}
		}
	}
}

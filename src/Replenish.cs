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
		// This overwrites any tags set in the inspector, so no tag is ever ignored and the heal
		// reaches every unit in range.
		listeTagsEnnemisIgnores = new string[0];
	}
	
	public virtual void CompALaMort(){
		if(scriptEnnemiGenerique.PeutLancerUnSort()) {
			GameObject[] alliesTouches = null;
			alliesTouches = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject,distance,listeTagsEnnemisIgnores);
			foreach(GameObject unAlliesTouche in alliesTouches) {
				// Units destroyed since the range query are skipped before sending the heal.
				if(unAlliesTouche)
					unAlliesTouche.SendMessage("Soin",valeurDuSoin);
			}
		}
	}
}

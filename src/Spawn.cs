/*
 * On death, if the enemy can still cast, plays an optional sound and places a spawn object at the
 * enemy's position. That object is given the monster prefab, the count, the delay, and the dying
 * enemy's waypoint list and current waypoint.
 */
using UnityEngine;
using System;

[Serializable]
public class Spawn : MonoBehaviour {

	public GameObject monstreAInvoquer;
	public int nombreInvocations;
	public float delai;
	public GameObject objetDeSpawn;

	public AudioClip sonComp;
	public float volumeDiffComp;

	/*********************************************************/
	// Use this for initialization
	public virtual void Start () {
		// A volume of zero counts as unset and is replaced by full relative volume.
		if(volumeDiffComp == 0)
			volumeDiffComp = 1;
	}
	
	public virtual void CompALaMort(){
		EnnemiGenerique scriptEnnemiGenerique;
		scriptEnnemiGenerique = gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
	
		if(scriptEnnemiGenerique.PeutLancerUnSort()) {
			if (sonComp != null) {
				audio.PlayOneShot(sonComp, volumeDiffComp*AudioListener.volume);
			}

			GameObject go = (GameObject)Instantiate(objetDeSpawn,gameObject.transform.position,Quaternion.identity);
			// The ObjetDeSpawn component is added when the prefab lacks it, so the assignments
			// below always have a component to write to.
			if(!(go.GetComponent(typeof(ObjetDeSpawn))))
				go.AddComponent(typeof(ObjetDeSpawn));

			ObjetDeSpawn scriptObjetDeSpawn;
			scriptObjetDeSpawn = go.GetComponent(typeof(ObjetDeSpawn)) as ObjetDeSpawn;
			scriptObjetDeSpawn.monstreAInvoquer = monstreAInvoquer;
			scriptObjetDeSpawn.nombreInvocations = nombreInvocations;
			scriptObjetDeSpawn.delai = delai;
			scriptObjetDeSpawn.currentWaypoint = scriptEnnemiGenerique.currentWaypoint;
			scriptObjetDeSpawn.waypoint = scriptEnnemiGenerique.waypoint;
		}
	}
}

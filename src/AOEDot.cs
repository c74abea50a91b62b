/*
 * Applies a magic damage-over-time to enemies entering this trigger. Any collider whose object
 * carries EnnemiGenerique gets an AOEDotCoup copied from these settings, and that component then
 * runs the ticks itself.
 */
using UnityEngine;
[System.Serializable]
public class AOEDot : MonoBehaviour {
	public float degatsMin;
	public float degatsMax;
	public string type;
	public int nombreDIterations;
	public float dureeEntreIterations;
	
	public virtual void OnTriggerEnter(Collider objet) {
		if(((Object)objet.GetComponent(typeof(EnnemiGenerique))))this.FaireAction(objet.gameObject);
	}
	
	void FaireAction(GameObject ennemi) {
		this.FaireDegats(ennemi);
		this.PoserDot(ennemi);
	}
	
	void FaireDegats(GameObject ennemi) {
		float degats = Mathf.Round(Random.Range(degatsMin, degatsMax));
	}
	
	void PoserDot(GameObject ennemi) {
		// An enemy already carrying AOEDotCoup is skipped, so overlapping entries do not stack.
		// The fields are set right after AddComponent, before the new component's Start reads
		// them.
		if(!((Object)ennemi.GetComponent(typeof(AOEDotCoup)))) {
			ennemi.AddComponent(typeof(AOEDotCoup));
			AOEDotCoup scriptDot = ((AOEDotCoup)(ennemi.GetComponent(typeof(AOEDotCoup))));
			scriptDot.degatsMin = degatsMin;
			scriptDot.degatsMax = degatsMax;
			scriptDot.type = type;
			scriptDot.nombreDIterations = nombreDIterations;
			scriptDot.dureeEntreIterations = dureeEntreIterations;
		}
	}
}

/*
 * Runs one magic damage-over-time on its own enemy and then removes itself. It rolls a single
 * rounded damage value, hands all ticks to EnnemiGenerique.DotMagique, and waits the total
 * duration before destroying this component.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class AOEDotCoup : MonoBehaviour {
	public float degatsMin;
	public float degatsMax;
	public string type;
	public int nombreDIterations;
	public float dureeEntreIterations;
	
	public virtual void Start() {
		this.StartCoroutine(EnvoyerLeDot());
	}
	
	IEnumerator EnvoyerLeDot() {
		float degats = Mathf.Round(Random.Range(degatsMin, degatsMax));
		EnnemiGenerique scriptEnnemiGenerique = ((EnnemiGenerique)(gameObject.GetComponent(typeof(EnnemiGenerique))));
		StartCoroutine(scriptEnnemiGenerique.DotMagique((int)degats, nombreDIterations, dureeEntreIterations, type));
		// Example: 4 iterations every 0.5 s keep the component for 2 s.
		yield return new WaitForSeconds((nombreDIterations * dureeEntreIterations));
		FinDuDot();
	}
	
	void FinDuDot() {
		Object.Destroy(((AOEDotCoup)(gameObject.GetComponent(typeof(AOEDotCoup)))));
	}
}

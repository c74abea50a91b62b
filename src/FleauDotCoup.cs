/*
 * Applies one magic damage-over-time to its own enemy. A single rounded damage roll is passed with
 * the tick count and interval to EnnemiGenerique.DotMagique, and once the full duration has passed
 * the component removes itself.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class FleauDotCoup : MonoBehaviour {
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
		// The total duration is iterations times interval, for example 3 × 2 s = 6 s.
		yield return new WaitForSeconds((nombreDIterations * dureeEntreIterations));
		FinDuDot();
	}
	
	void FinDuDot() {
		Object.Destroy(((FleauDotCoup)(gameObject.GetComponent(typeof(FleauDotCoup)))));
	}
}

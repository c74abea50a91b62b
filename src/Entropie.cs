/*
 * Turns a tower into another one after tempsDuChangement seconds. The replacement prefab is chosen
 * at Start. When the time comes and the tower is not disabled, the new tower is spawned in the
 * same place with a fresh Entropie, so the cycle repeats.
 */
using UnityEngine;
[System.Serializable]
public class Entropie : MonoBehaviour {
	public GameObject[] ensembleDesTourelles;
	private int nombreTourelles;
	public float tempsDuChangement;
	private float prochainLancement;
	private int tourelleChoisie;
	private TourelleGenerique scriptTourelleGenerique;
	
	public virtual void Update() {
		if((Time.fixedTime >= prochainLancement)) {
			// A disabled tower puts the swap off until it is active again.
			if(!(scriptTourelleGenerique.GetTourDesactivee())) {
				this.ChangementDeTour();
			}
		}
	}
	
	public virtual void Start() {
		this.nombreTourelles = ensembleDesTourelles.Length;
		this.prochainLancement = (Time.fixedTime + tempsDuChangement);
		// With int arguments Random.Range excludes the upper bound, which gives an index from 0 to
		// nombreTourelles - 1.
		this.tourelleChoisie = (int)Mathf.Round(Random.Range(0, this.nombreTourelles));
		this.scriptTourelleGenerique = ((TourelleGenerique)(gameObject.GetComponent(typeof(TourelleGenerique)))) as TourelleGenerique;
	}
	
	void ChangementDeTour() {
		this.prochainLancement = (Time.fixedTime + tempsDuChangement);
		GameObject nouvelleTourelle = ((GameObject)(Object.Instantiate(ensembleDesTourelles[tourelleChoisie], gameObject.transform.position, Quaternion.identity)));
		Entropie entropieScript = ((Entropie)(nouvelleTourelle.AddComponent(typeof(Entropie))));
		entropieScript.ensembleDesTourelles = ensembleDesTourelles;
		entropieScript.tempsDuChangement = tempsDuChangement;
		nouvelleTourelle.tag = CONSTANTES.TAGTOUR;
		Object.Destroy(gameObject);
	}
}

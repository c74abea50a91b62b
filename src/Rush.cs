/*
 * Gives this enemy a timed speed bonus while its health is below a percentage threshold. Update
 * checks the conditions each frame. DonnerBonus plays an optional sound, multiplies the speed and
 * spawns a sprint effect above the unit.
 */
using UnityEngine;
using System;

[Serializable]
public class Rush : MonoBehaviour {

	public float pourcentageDeVieDeclencheur;
	public float augmentationDeLaVitesseEnPourcentage;
	public float dureeBonus;
	
	private float tempsBonus;
	private float biaisage;
	
	private EnnemiGenerique scriptEnnemiGenerique;
	
	public AudioClip sonComp;
	public float volumeDiffComp;

	public GameObject sprintPrefab;

	/*********************************************************/

	// Update is called once per frame
	public virtual void Update () {
		if(scriptEnnemiGenerique.PeutLancerUnSort()) {
			if(VieBasse() && !scriptEnnemiGenerique.estBloque && dureeBonus > 0 && Time.fixedTime > tempsBonus) {
				// With a 3 s bonus started at t = 10, the next bonus can start from t = 13.05,
				// after the 0.05 s biaisage.
				tempsBonus = Time.fixedTime + dureeBonus + biaisage;
				DonnerBonus();
			}
		}
	}
	
	public virtual void Start () {
		if(volumeDiffComp == 0)
			volumeDiffComp = 1;
		
		scriptEnnemiGenerique = gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
		tempsBonus = Time.fixedTime;
		biaisage = 0.05f;
	}
	
	private void DonnerBonus() {
		if (sonComp != null) {
			audio.PlayOneShot(sonComp, volumeDiffComp*AudioListener.volume);
		}

		// A 30 percent increase gives a speed factor of 1.3 for dureeBonus seconds.
		scriptEnnemiGenerique.ModifCaracs("Vitesse","mult",1 + (augmentationDeLaVitesseEnPourcentage/100), dureeBonus);

		Vector3 position = (transform.position + new Vector3(0,10,0));
		GameObject go = (GameObject)Instantiate(sprintPrefab, position, Quaternion.identity);
	}
	
	private bool VieBasse() {
		// For example, 20 health out of 100 gives 20, which triggers with a threshold of 25. A
		// vieMax of zero gives infinity or NaN, so the bonus never triggers.
		return ((scriptEnnemiGenerique.vie/scriptEnnemiGenerique.vieMax)*100 < pourcentageDeVieDeclencheur);
	}

}

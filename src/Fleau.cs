/*
 * Tower that, whenever it is active and not reloading, hits every enemy in ennemisCibles at once
 * with rolled magic damage, then reloads for tempsEntreDeuxActions.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Fleau : TourelleGenerique {
	public float degatsMinMagiqueDOTFleau;
	public float degatsMaxMagiqueDOTFleau;
	public int nombreDIterations;
	public float dureeEntreIterations;
	
	public override IEnumerator Start() {
		// The base setup runs as a coroutine, and this override yields nothing itself.
		StartCoroutine(base.Start());
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}
	
	public override void Update() {
		if(!(((TourelleGenerique)(this)).GetTourDesactivee()) && !(((TourelleGenerique)(this)).EnRechargement())) {
			StartCoroutine(Fire(null));
		}
	}
	
	public override IEnumerator Fire(GameObject ennemiQueJeMEnFous) {
		((TourelleGenerique)(this)).JouerSonActivation();
		((TourelleGenerique)(this)).JouerAnimationAttaque();
		((TourelleGenerique)(this)).Recharger(true);
		// Reload is already set at this point, so Update starts no other volley until the wait
		// below ends.
		foreach (DictionaryEntry dictionaryEntry in ennemisCibles){
			GameObject ennemi = ((dictionaryEntry.Value) as GameObject);
			if(((Object)ennemi)) {
				if(((Object)ennemi.GetComponent(debufImplicantNonTirage))) {
					continue;
				}
				// Damage is rolled again for each enemy, so enemies hit in the same volley can
				// take different amounts.
				float degats = Mathf.Round(Random.Range(degatsMinMagiqueDOTFleau, degatsMaxMagiqueDOTFleau));
				((EnnemiGenerique)(ennemi.GetComponent(typeof(EnnemiGenerique)))).DegatsMagique(degats, type);
			}
		}
		yield return new WaitForSeconds(tempsEntreDeuxActions);
		((TourelleGenerique)(this)).Recharger(false);
	}
}

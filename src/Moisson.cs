/*
 * Start reads the level's recovery time and tower distance, and the getters return them. Update
 * and FaireActionSansLayer are empty, so a cast does nothing here.
 */
using UnityEngine;
using System;

[Serializable]
public class Moisson : SortGeneriqueGeneral {

	public float[] distanceTourRecupParNiveau;
	public float[] tempsRecupParNiveau;
	private float tempsRecup;
	private float distanceTour;
	
	/*********************************************************/
	
	// Use this for initialization
	public override void Start () {
		base.Start();
		
		// Both arrays need an entry at the inherited power index, or Start throws.
		tempsRecup = tempsRecupParNiveau[indicePuissanceFamilleDuSort];
		distanceTour = distanceTourRecupParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void Update () {//executés toutes les frames 30-40 foispar secondes

	}
	
	public override void FaireActionSansLayer() {
	}
	
	public virtual float GetDistanceRecup() {
		return distanceTour;
	}
	
	public virtual float GetTempsRecup() {
		return tempsRecup;
	}
}

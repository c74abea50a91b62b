/*
 * Returns the per-level percentage increase of a collider size at the inherited power index. Its
 * Update is empty and never calls the base.
 */
using UnityEngine;
using System;

[Serializable]
public class Cupidite : SortGeneriqueGeneral {

	public float[] augmentationDeLaTailleDuColliderEnPourcentageParNiveau;
	
	/*********************************************************/
	
	public virtual float GetAugmentationDeLaTailleDuColliderEnPourcentage() {
		return augmentationDeLaTailleDuColliderEnPourcentageParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void Update () {
	
	}
}

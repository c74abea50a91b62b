/*
 * Returns the armour or resistance reduction for the current level, read from the per-level arrays
 * at the inherited power index. Its Update is empty and never calls the base Update.
 */
using UnityEngine;
using System;

[Serializable]
public class Attrition : SortGeneriqueGeneral {

	public float[] reductionArmureParNiveau;
	public float[] reductionResistanceParNiveau;

	/*********************************************************/

	public virtual float GetReductionArmure() {
		return reductionArmureParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public virtual float GetReductionResistance() {
		return reductionResistanceParNiveau[indicePuissanceFamilleDuSort];
	}

	public override void Update () {//executés toutes les frames 30-40 foispar secondes
	}
}

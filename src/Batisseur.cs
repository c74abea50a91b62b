/*
 * Returns the per-level percentage time reduction at the inherited power index. The empty Update
 * override also skips the base Update.
 */
using UnityEngine;
using System;

[Serializable]
public class Batisseur : SortGeneriqueGeneral {

	public float[] reductionDuTempsEnPourcentageParNiveau;
	

	/*********************************************************/
	public virtual float GetDuTempsEnPourcentage(){
		return reductionDuTempsEnPourcentageParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void Update () {//executés toutes les frames 30-40 foispar secondes
	
	}
}

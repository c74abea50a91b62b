/*
 * A targeted spell that raises the clicked enemy's aggressiveness to the maximum aggro constant
 * and starts that enemy's priority-target effect coroutine.
 */
using UnityEngine;
using System;

[Serializable]
public class CiblePrio : SortGeneriqueGeneral {
	private System.Object valeurAggroPrio;

	public override void Start () {
		base.Start();
		// The value is stored boxed as an object and converted to float by Convert.ToSingle on
		// each cast.
		valeurAggroPrio = CONSTANTES.AGGROMAX;
	}

	public override void Update () {
		base.Update();
	}
		
	public override void FaireAction(RaycastHit hit) {
		base.FaireAction(hit);
		EnnemiGenerique scriptEnnemiGenerique = hit.collider.gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
		scriptEnnemiGenerique.agressivite = Convert.ToSingle(valeurAggroPrio);
		StartCoroutine(scriptEnnemiGenerique.LancerEffet("EffetCiblePrio",0));
	}
}

using UnityEngine;
using System;

[Serializable]
public class Narguer : SortGeneriqueGeneral {
	
	public float[] tempsNargageParNiveau;
	private float tempsNargage;
	
	/*********************************************************/

	// Use this for initialization
	public override void Start () {//s'execute une fois avant le premier update
		base.Start();
		tempsNargage = tempsNargageParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void Update () {//executés toutes les frames 30-40 foispar secondes
		base.Update();
	}
		
	public override void FaireAction(RaycastHit hit) {
		base.FaireAction(hit);
		EnnemiGenerique scriptEnnemiGenerique = hit.collider.gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
		// Block and effect run as coroutines on the enemy, so they continue even if this spell is
		// disabled.
		StartCoroutine(scriptEnnemiGenerique.BloquerEnnemi(tempsNargage));
		StartCoroutine(scriptEnnemiGenerique.LancerEffet("EffetNarguer",0));
	}
}

using UnityEngine;
using System;

[Serializable]
public class PoserTotemAggro  : PoserObjetGenerique {

	public GameObject totemAggro;
	
	// Use this for initialization
	public override void Start () {
		base.Start();
		
		// On met à jour le prefab lié
		SetObject(totemAggro);
		
		// On met à jour le type de l'objet
		SetObjectType(CONSTANTES.TYPEOBJETUNITE);
		
		// on modifie le temps de récharge pour qu'il ne soit pas linéaire
		tempsRecharge += UnityEngine.Random.Range(-2f,2f);
		// The first cast is pushed one full recharge into the future rather than happening at
		// spawn.
		prochainLancement = Time.fixedTime + tempsRecharge;
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	}
	
	public override void FaireAction() {
		base.FaireAction();
	}
}

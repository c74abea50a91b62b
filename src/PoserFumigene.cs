using UnityEngine;
[System.Serializable]
public class PoserFumigene : PoserObjetGenerique {
	public GameObject fumigene;

	// Use this for initialization
	public override void Start () {
		// base.Start runs first, then the smoke prefab is set as the object to drop.
		base.Start();
		base.SetObject(fumigene);
		base.SetObjectType(CONSTANTES.TYPEOBJETBASE);
	}
	
	public override void Update () {
		base.Update();
	} // fin de l'update
	
	//action a effectuer en attenuant la barre de temps de réutilisation
	public override void FaireAction(){
		base.FaireAction();
	}
	
}

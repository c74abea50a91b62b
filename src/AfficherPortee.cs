/*
 * Each frame casts a ray from the mouse through the main camera, tested only against the range
 * layer, and sends the message AfficherPortee to the GameObject whose collider it hits first.
 * Start must build the layer masks before Update relies on them.
 */
using System;
using UnityEngine;

[Serializable]
public class AfficherPortee : MonoBehaviour
{
	//Attributs
	private LayerMask maskTerrainTour;
	private LayerMask maskTerrainEmplacement;
	private LayerMask maskPortee;
	private LayerMask maskPorteeVide;
	private bool nonOuvert;
	private Vector3 centreGUI ;
	private GameObject tourelle;
	private GameObject tourelleUpgrade;
	private GameObject emplacementPris;

	public virtual void Start()
	{
		// Shifting 1 by the layer index gives a one-bit mask, e.g. layer 8 becomes 256.
		maskTerrainTour = 1 << LayerMask.NameToLayer(CONSTANTES.LAYERTOURELLE);
		maskPortee = 1 << LayerMask.NameToLayer(CONSTANTES.LAYERPORTEE);
		maskPorteeVide = 1 << LayerMask.NameToLayer(CONSTANTES.LAYERPORTEEVIDE);
		maskTerrainEmplacement = 1 << LayerMask.NameToLayer(CONSTANTES.LAYEREMPLACEMENTTOUR);
		nonOuvert = true;
		
		tourelle = null;
		emplacementPris = null;
	}
	
	public virtual void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;		
		
		//Utilisation du RayCast sur la couche de portée afin de trouver le terrain de portée le plus proche
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskPortee))
			hit.collider.gameObject.SendMessage("AfficherPortee");
	}
	
	private float TailleColliderTourAPoser()
	{
		GameObject tourACreer = ((HUDLevel1)(GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1)))).RecupererTourACreer();
		// Returns the sphere radius scaled by the x scale only, e.g. radius 2 at scale 1.5 gives
		// 3.
		return ((SphereCollider)(tourACreer.GetComponent(typeof(SphereCollider)))).radius * tourACreer.transform.localScale.x;
	}
	
	public virtual void Main()
{}

}

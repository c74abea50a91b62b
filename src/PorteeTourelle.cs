/*
 * Sizes a range mesh once at Start from its parent's SphereCollider radius, and shows it only in
 * frames where AfficherPortee was called.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class PorteeTourelle : MonoBehaviour
{
	private bool afficherPortee;
	
	public virtual void Start ()
	{
		afficherPortee = false;
		// Needs a parent object that carries a SphereCollider.
		GameObject father = transform.parent.gameObject;
		float taille = ((SphereCollider)father.GetComponent(typeof(SphereCollider))).radius;
		taille *= CONSTANTES.MULTIPLICATEURTAILLEPORTEE;
		transform.localScale = new Vector3(taille, taille, taille);
	}


	public virtual void Update ()
	{
		((MeshRenderer)GetComponent(typeof(MeshRenderer))).enabled = afficherPortee;
		// Reset every frame, so the mesh hides as soon as the calls stop.
		afficherPortee = false;
	}
	
	public virtual void AfficherPortee ()
	{
		afficherPortee = true;
	}
}

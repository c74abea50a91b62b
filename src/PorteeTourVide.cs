/*
 * Shows a range mesh only in frames where AfficherPorteeVide is called: the call scales the mesh
 * and raises a flag, and Update applies that flag to the renderer and then clears it.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class PorteeTourVide : MonoBehaviour
{
	private bool afficherPortee;
	private float taille;
	public GameObject porteeGenerique;
	
	public virtual void Start ()
	{
		afficherPortee = false;
	}


	public virtual void Update ()
	{
		((MeshRenderer)porteeGenerique.GetComponent(typeof(MeshRenderer))).enabled = afficherPortee;
		// Because the flag is cleared after each use, callers must call AfficherPorteeVide every
		// frame to keep the mesh visible.
		afficherPortee = false;
	}
	
	public virtual void AfficherPorteeVide (float taillePortee)
	{
		// The given range becomes the mesh scale through two factors from CONSTANTES, applied in
		// turn.
		taille = taillePortee;
		taille *= CONSTANTES.MULTIPLICATEURTAILLEPORTEE;
		taille *= 1 / CONSTANTES.SCALEBASEDETOUR;
		porteeGenerique.transform.localScale = new Vector3(taille, taille, taille);
		afficherPortee = true;
	}
}

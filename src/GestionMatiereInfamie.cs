/*
 * Swaps this object's material to matieres[indice], leaving it unchanged when indice is at or past
 * the end of the array.
 */
using UnityEngine;

public class GestionMatiereInfamie : MonoBehaviour {

	public Material[] matieres;
	
	// Use this for initialization
	public void Start () {
	
	}
	

	public void ChoixMatiere(int indice)
	{
		if(indice < matieres.Length)
			gameObject.renderer.material = matieres[indice];
	}
	
}

/*
 * After delai seconds, loops alpha between 1 and 0 with iTween, writing each value into
 * monObjetRenderer's material color, or this object's when none is set.
 */
using UnityEngine;
using System.Collections;

public class FadeInANDOut : MonoBehaviour { //Transparent (cutout)/specular non opaque

	//Fade in and Fade out
	public float tempsAllerRetour;
	public int delai;
	public GameObject monObjetRenderer;
	
	// Use this for initialization
	public IEnumerator Start () {
		if(monObjetRenderer == null)
			monObjetRenderer = gameObject;
			
		// Each leg lasts tempsAllerRetour/2, so fading out and back in takes tempsAllerRetour;
		// e.g. 4 gives 2 s down and 2 s up.
		Hashtable options = iTween.Hash("from", 1.0f, "to", 0f, "easetype", "linear", "time", tempsAllerRetour/2,  
      			        "onupdate", "SetAlpha","loopType","pingPong", "includechildren",true);
		yield return new WaitForSeconds(delai);
		iTween.ValueTo (gameObject, options);	
	}
	
	void  SetAlpha ( float newAlpha ){
		if(monObjetRenderer.GetComponent(typeof(MeshRenderer)))
		{
			Color couleur = monObjetRenderer.renderer.material.color;
			couleur.a = newAlpha;
			monObjetRenderer.renderer.material.color = couleur;
		}
	}
	
}

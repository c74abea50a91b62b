/*
 * Deals magic damage to each target that LesListesTransScripts returns within rayonDAction of this
 * object, every time Fire is called. Stats are copied once in Start from the TourelleGenerique on
 * the same GameObject, so that component must be present, and later changes to it are not seen
 * here. Each target rolls its own damage and its own critical hit.
 */
using UnityEngine;
using UnityScript.Lang;

// AOE or Area Of Effect
// a besoin qu'on l'appelle avec la fonction Fire de l'objet à côté duquel on le met.
public class AOE : MonoBehaviour {
	
	//degats physiques
	private float degatsMinPhysique ;
	private float degatsMaxPhysique ;
	
	//degats magiques
	private float degatsMinMagique ;
	private float degatsMaxMagique ;
	
	private float chanceDeCritique ;
	private string type ;
	private float augmentationDeDegatsDeCritique ;
	
	
	

public float rayonDAction ;
public string[] listeTagsEnnemisIgnores;
	
private TourelleGenerique scriptTourelleGenerique ;
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public virtual void Start (){
		// Start replaces any list set beforehand with an empty one, so no tag is skipped unless
		// the list is changed after Start.
		listeTagsEnnemisIgnores = new string[] {} ;
		scriptTourelleGenerique  = (TourelleGenerique)gameObject.GetComponent(typeof(TourelleGenerique)) ;
		degatsMinMagique = scriptTourelleGenerique.getDegatsMinMagique();
		degatsMaxMagique = scriptTourelleGenerique.getDegatsMaxMagique();
		chanceDeCritique = scriptTourelleGenerique.getChanceDeCritique(); 
		type = scriptTourelleGenerique.getType();
		augmentationDeDegatsDeCritique = scriptTourelleGenerique.getAugmentationDeDegatsDeCritique();
	
	}
	
	
	////////////////////////////////		fonctions actives	////////////////////////////////

	public virtual void  Fire (GameObject ennemi ){
		
		
		GameObject[] cibles   = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject, rayonDAction, listeTagsEnnemisIgnores) ;	
		
		if (cibles != null){
			foreach (GameObject cible  in cibles){
				Action(cible);
			}
			
		}
		

		
	}
	
	

	private void Action  ( GameObject cible  ){
		if(cible){
			float degats   = Mathf.Round(Random.Range(degatsMinMagique, degatsMaxMagique ));
			EnnemiGenerique scriptSortGeneriqueJeu   = (EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique)) ;
			
			
			// Example: chanceDeCritique 25 and augmentationDeDegatsDeCritique 50 turn a rolled 14
			// into 21 whenever Random.value*100 is at most 25.
			if (Random.value*100 <= chanceDeCritique){
				degats *= ( 1 + augmentationDeDegatsDeCritique/100);
			}
			
			
			scriptSortGeneriqueJeu.DegatsMagique(degats, type);
		}
	}



	
	
	
	
	
	
	
 
}

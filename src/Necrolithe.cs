/*
 * Spell that, on a click over its layer, spends its cost and leaves a timed explosion prefab at
 * the hit point, then acts on the clicked object. Objects tagged TAGBEBETTE get a Destruction
 * message, and other objects with an EnnemiGenerique take magic damage. It overrides FaireAction
 * without calling the base version, so the cost is spent here and the base sound is not played.
 */
using UnityEngine;

public class Necrolithe : SortGeneriqueGeneral {

	private float rayon;
	public string type;
	private float degats ;
	public string[] listeTagsEnnemisIgnores  ;
	
	private GameObject necrolitheExplosion;
	private float tempsAvantFinExplosion ;
	public float[] rayonParNiveau;
	public float[] degatsParNiveau ;
	
	public GameObject[] necrolitheExplosionParNiveau;
	public float[] tempsAvantFinExplosionParNiveau;
	
	public AudioClip sonAuToucher;
	
	

	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public override void  Start (){
		base.Start();
		// The index is set by base.Start, so that call must come first, and every ParNiveau array
		// needs an entry at that index.
		rayon = rayonParNiveau[indicePuissanceFamilleDuSort] ;
		degats = degatsParNiveau[indicePuissanceFamilleDuSort] ;
		necrolitheExplosion = necrolitheExplosionParNiveau[indicePuissanceFamilleDuSort];
		tempsAvantFinExplosion = tempsAvantFinExplosionParNiveau[indicePuissanceFamilleDuSort];

	}

	
	public  override  void  Update (){
		base.Update();
	}
	
	
	////////////////////////////////		fonctions actives		////////////////////////////////
	
	
	public override void  FaireAction ( RaycastHit hit  ){

		gestionDesRessources.DepenseInfamieParSort(cout);
		AudioSource son   = (AudioSource)gameObject.GetComponent(typeof(AudioSource)) ;

		Vector3 position  = hit.point;
		
		GameObject explosion =  (GameObject)Instantiate(necrolitheExplosion , position, Quaternion.identity);
		
		// The DureeDeVie added here gets its lifetime just below, so the explosion ends after
		// tempsAvantFinExplosion seconds.
		explosion.AddComponent(typeof(DureeDeVie));
		
		DureeDeVie scriptDuree  = (DureeDeVie) explosion.GetComponent(typeof(DureeDeVie)) ;
		scriptDuree.tempsAvantDeMourir = tempsAvantFinExplosion;
		
		
		
		
		


		EnnemiGenerique scriptEnnemi  = (EnnemiGenerique)hit.collider.gameObject.GetComponent(typeof(EnnemiGenerique)) ;
		if (hit.collider.gameObject.CompareTag(CONSTANTES.TAGBEBETTE) ){
			hit.collider.gameObject.SendMessage("Destruction");
		}
		
		else if (scriptEnnemi){
			
			
			scriptEnnemi.DegatsMagique(degats, type);
			JouerSonNecro(sonAuToucher, hit.collider.gameObject);
		}
		
		
		



	}
	
	
	private void JouerSonNecro(AudioClip son, GameObject cible){
	}
	
	
}

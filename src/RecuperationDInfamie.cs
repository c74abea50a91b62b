/*
 * Collects infamie by hovering, with no button press checked. Each frame, while the game is not
 * stopped and collection is allowed, a mouse ray against layerAToucher finds an EnvolDeRessources
 * object. If that object is not marked as already collected, the Nexus is notified, a sound and an
 * animation play, the object's destruction starts and its amount is credited to
 * GestionDesRessourcesIle.
 */
using UnityEngine;
using UnityScript.Lang;

public class RecuperationDInfamie : MonoBehaviour {

	private LayerMask maskTerrain;
	public string layerAToucher;
	private RaycastHit hit;
	private Ray ray;

	private SpriteAme scriptAnim;
	private Nexus scriptNexus;

	public bool peuxRecupererInfamie;
	public bool estCasParticulierTuto;
	
	private bool estNiveauTuto ;
	
	
	
	public AudioClip sonInfamie ;
	
	

	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public virtual void Start(){


		// Start forces both flags, overriding any values set in the inspector.
		peuxRecupererInfamie = true;  
		estCasParticulierTuto = false ; 
		
		maskTerrain = 1 << LayerMask.NameToLayer(layerAToucher);

		scriptAnim = (SpriteAme)GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(SpriteAme));
		scriptNexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));




	}
	public virtual void Update (){

		if (!scriptNexus.EstJeuStoppe() && peuxRecupererInfamie){
			// estCasParticulierTuto lets collection go on while timeScale is 0.
			if (Time.timeScale != 0 || estCasParticulierTuto){
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				//les particules dont besoins d'un raycast pour détecter
				if (Physics.Raycast(ray, out hit, Mathf.Infinity , maskTerrain ) ){
					
					EnvolDeRessources  scriptEnvolDeRessources  = (EnvolDeRessources)hit.collider.gameObject.GetComponent(typeof(EnvolDeRessources)) ;
					
					RecupererInfamie(scriptEnvolDeRessources);
				}
			}
		}


	}
	
	
	
	////////////////////////////////		fonctions rajoutées		////////////////////////////////
	
	////////////////////  Recuperation d'infamie  ////////////////////
	
	
	private void RecupererInfamie(EnvolDeRessources scriptEnvolDeRessources){
		
		
		// The ray is cast every frame, so the same object can be hit on several frames in a row;
		// only an object not yet marked as collected is processed.
		if (!scriptEnvolDeRessources.GetEstDejaRecuperee()){
			
			
			scriptNexus.RecupererInfamie();
			
			float infamie  = scriptEnvolDeRessources.GetInfamie() ;
			RecupInfamieSonEtImage();
			

			StartCoroutine(scriptEnvolDeRessources.Destruction());
			
			GestionDesRessourcesIle scriptGestion  = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle)) ;
			scriptGestion.GainInfamieParRecuperationDAmes(infamie);
				
			
				
		}
		
	}
	
	
	
	public virtual void RecupInfamieSonEtImage(){
		
		if (sonInfamie != null){
			audio.clip = sonInfamie ;
			audio.Play() ;
				
			scriptAnim.JouerAnim();
		}
		
	}

	
}

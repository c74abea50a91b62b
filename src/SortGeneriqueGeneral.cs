/*
 * Base for player spells. Start resolves the resource manager, Nexus, HUD and cursor, builds the
 * layer mask, and reads the power index for familleDuSort and the cooldown at that level. Each
 * frame, while the spell is active and the game runs, Update either casts a mouse ray on the layer
 * or needs no target. On a right click with the cooldown over and enough infamie, it starts the
 * cooldown and calls FaireAction or FaireActionSansLayer, whose base versions spend the cost and
 * play the sound. CalculImageCD and OnGUI then show cooldown progress in the HUD slot given
 * through SetIndice.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

public class SortGeneriqueGeneral : MonoBehaviour {

	public float cout ;
	private float cooldown;
	public float[] cooldownParNiveau;
	private float prochainLancementPossible;
	

	
	public string layerAToucher;
	public string familleDuSort;
	private LayerMask maskTerrain;
	
	public GestionDesRessourcesIle gestionDesRessources;
	

	public bool estSortActif ;


	private bool aBesoinLayer ;

	
	public int indicePuissanceFamilleDuSort ;
	
	public Nexus scriptNexus ;
	
	
	
	
	public AudioClip sonSort;
	public float volumeSonSort;
	

	
	
	////////////////////////////////		Affichage des sorts		////////////////////////////////
	
	private int indicePlacementPouvoirActif ;

	private bool afficherGUI ;
	
	
	private float pasDeLAffichage;
	private float nombreEtapesCD ;
	
	private Texture2D[] etapesCD ;
	private Texture2D imageGUI ;
	
	
	private bool estEnCD;
	
	
	private Rect rectAffichageCD;
		
	
	
	

	
	
	
	
	
	
	
	
	public string[] tagImmunises ;
	public HUDLevel1 scriptHUD ;
	
	
	private MouseCursorPerso scriptMouseCursorPerso ;
	
	
	////////////////////////////////		fonctions de base		////////////////////////////////
	
	public virtual void Start (){
		 
		
		prochainLancementPossible = 0;
		aBesoinLayer = true ;
		
		gestionDesRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));

		
		// An empty or null layer name means the spell takes no target and goes through
		// FaireActionSansLayer.
		if (layerAToucher != string.Empty && layerAToucher != null){
			maskTerrain = 1 << LayerMask.NameToLayer(layerAToucher);
		}
		else{
			aBesoinLayer = false ;
		}
		
		
		// Subclasses index their ParNiveau arrays with this value, so they must call base.Start
		// before they read them.
		indicePuissanceFamilleDuSort = Joueurs.GetForce(familleDuSort);
		cooldown = cooldownParNiveau[indicePuissanceFamilleDuSort] ;
		
		
		
		scriptNexus  = ((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus))) ;
		
		
		
		
		
		
		
		
		
		
		RecupererImages();
		nombreEtapesCD = etapesCD.Length ;
	
	
		
		// Example: a 10 s cooldown with 5 images gives 2 s per image.
		pasDeLAffichage = cooldown / nombreEtapesCD ;
		
		scriptHUD = (HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1)) ;
		
		
		
		
		scriptMouseCursorPerso = (MouseCursorPerso)(GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(MouseCursorPerso))) ;
		
		
		
		
		
		
		
		
		
		// A volume of 0 is treated as unset and becomes 1.
		if (volumeSonSort == 0){
			volumeSonSort = 1;
		}


	}
	
	
	
	public virtual void  Update (){
		
		
		////////////////////  Mise à jour fin du temps de recharge  ////////////////////
		
		if( (Time.fixedTime >= prochainLancementPossible) ){
			// The cooldown flag is cleared here even while the spell is inactive.
			estEnCD = false ;
		}


		
		
		if (estSortActif && !scriptNexus.EstJeuStoppe() && Time.timeScale != 0){
			if (aBesoinLayer){
				Ray ray  = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				hit = new RaycastHit();
				
				if (Physics.Raycast(ray, out hit, Mathf.Infinity , maskTerrain ) ){
					
					// Over an immune tag nothing changes, not even the cursor.
					if(! EstTagImunise(hit.collider.gameObject.tag)){
					
					
						
						scriptMouseCursorPerso.curseurAffiche = true ;

						
						
						//les particules dont besoins d'un raycast pour détecter
						if (Input.GetButtonDown(CONSTANTES.CLICDROIT) && (Time.fixedTime >= prochainLancementPossible) &&  (gestionDesRessources.AssezInfamie(cout)) ){
							
							// The cooldown starts before the action runs. The cost is only checked
							// here; spending it is left to the action.
							estEnCD = true ;
							prochainLancementPossible = Time.fixedTime + cooldown;
							
							
							FaireAction(hit);
						}
					
					
					
					}

				}
				
				else{
					
					scriptMouseCursorPerso.curseurAffiche = false ;
					scriptMouseCursorPerso.AfficherSurCurseur(0, 0, false);
									

				}
				
			}//fin de si le sort a besoin d'un layer pour être utiliser
			
			else{
				
				if (Input.GetButtonDown(CONSTANTES.CLICDROIT) && (Time.fixedTime >= prochainLancementPossible) && (gestionDesRessources.AssezInfamie(cout)) ){
					
					estEnCD = true ;
					prochainLancementPossible = Time.fixedTime + cooldown;
					
					
					FaireActionSansLayer();
				}			
				
			}
				
				
		}
		
		CalculImageCD();

		
		
	}
	
	public virtual void FaireAction ( RaycastHit hit  ){
		
		gestionDesRessources.DepenseInfamieParSort(cout) ;
		this.JouerSon();

		
	}
	
	public virtual void FaireActionSansLayer (){
		
		gestionDesRessources.DepenseInfamieParSort(cout) ;
		this.JouerSon();
		
		
	}
	
	/// <summary>
	/// Needs an AudioSource on this object, and the clip volume is scaled by the global listener
	/// volume.
	/// </summary>
	public virtual void JouerSon(){
		audio.PlayOneShot(sonSort, volumeSonSort*AudioListener.volume);
		
	}
	
	private float GetCooldown(){
	
		return cooldownParNiveau[Joueurs.GetForce(familleDuSort) ];
	}

	public virtual IEnumerator SetIndice ( int nouvelIndice  ){
		
		indicePlacementPouvoirActif = nouvelIndice ;
		afficherGUI = true ;
		
		yield return new WaitForSeconds(0.2f) ;
		
		// A rectangle whose x equals 0 counts as not yet placed, so the slot is fetched again
		// every 0.5 s until x differs from 0.
		while( !(rectAffichageCD.x != 0)) {
			rectAffichageCD = ((GUIPAssifs)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(GUIPAssifs))).GetRectangle(indicePlacementPouvoirActif);
			yield return new WaitForSeconds(0.5f);
		}
		
		
	}
	
	public virtual void OnGUI (){
		
		float depth = 0.5f;
		bool afficheOK = true;
		Matrix4x4 ancienneMatrice  = GUI.matrix ;
		
		// Scales GUI coordinates from a 1280x720 layout, for example by 1.5 on a 1920x1080 screen;
		// the old matrix is restored at the end.
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity,
        new Vector3( Screen.width / 1280f, Screen.height / 720f, 1f));
		
		
		////////////////////  affichage  ////////////////////		

		GUI.depth = (int)depth;
	
		// The image is drawn only during a cooldown and only while the HUD component is enabled.
		if (estEnCD && !scriptNexus.EstJeuStoppe() && (scriptHUD.enabled == afficheOK)) {
			
		
			
			GUI.DrawTexture(rectAffichageCD, imageGUI, ScaleMode.StretchToFill, true,0);
			
		}
		
		GUI.matrix = ancienneMatrice;
	
	
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	private void CalculImageCD (){
			
			if(estEnCD){
				
				
				
				// This is the time elapsed since the cast: a cast at time 100 with a 10 s cooldown
				// sets the end to 110, and at time 103 this gives 3, which is image index 1 with 2
				// s steps.
				float tempsRestant  = Time.fixedTime - prochainLancementPossible + cooldown ;
				int indiceImage = (int)(tempsRestant  / pasDeLAffichage);
				
					// Update clears the cooldown flag once fixedTime reaches the end, so the index
					// stays below the image count; a negative index falls back to the first image.
					if(indiceImage >= 0){
						imageGUI = etapesCD[indiceImage];
					}
					else{
						imageGUI = etapesCD[0];
					}
					
					
					
					if(estSortActif){
						scriptMouseCursorPerso.AfficherSurCurseur(tempsRestant, cooldown, true) ;
					}
				
			}
		
			else{
				imageGUI = etapesCD[etapesCD.Length - 1] ;
			}
			
	}
	
	
	private void RecupererImages (){
		
		

		etapesCD = ((HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1))).GetImagesEtapesCD();
		
		
	}
	

	private bool EstTagImunise ( string tag  ){
		if (tagImmunises.Length > 0){
			
			for (int i  = 0 ; i < tagImmunises.Length ; i++){
				if (tagImmunises[i] == tag ){
					return(true) ;
				}
				
			}
			
		}
		
		return(false);
		
	}
	
}

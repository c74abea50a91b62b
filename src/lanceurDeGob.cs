using UnityEngine;
using System.Collections;
[System.Serializable]
public class lanceurDeGob : MonoBehaviour {
	
	private Transform[] ensembleDesWaypoints;
	private int waypointActuel;
	public GameObject[] pointDArriveeGO;
	private Vector3[] pointDArrivee;
	public int[] waypointASuivre;
	public GameObject gobLance; // a lancer
	private Vector3 positionDeDepartDuLancer;

	private int indiceLancement;
	
	public GameObject projectileGob;
	public GameObject explosionArrivee;
	
	private bool estEnTrainDeLancer;
	
	public AudioClip sonComp;
	public AudioClip sonGobLance;
	public float volumeDiffComp = 0.0f;
	public float volumeDiffGob = 0.0f;
	
	public virtual void Start() {
		ensembleDesWaypoints = ((EnnemiGenerique)GetComponent(typeof(EnnemiGenerique))).waypoint;
		indiceLancement = 0;
		estEnTrainDeLancer = false;
		
		if(volumeDiffComp==0) volumeDiffComp = 1;
	}
	
	public virtual void Update() {}

	//lancer de gobs
	public virtual IEnumerator LancerGob() {
		
		// Nothing happens while a throw is running or when no landing point or waypoint entry is left.
		if(estEnTrainDeLancer || pointDArriveeGO.Length==0 || indiceLancement>=pointDArriveeGO.Length || indiceLancement>=waypointASuivre.Length){
			
		}else{
			//son de compétence
			if(sonComp!=null) audio.PlayOneShot(sonComp,volumeDiffComp*AudioListener.volume);
			
			estEnTrainDeLancer = true;
			
			
						//FaireAnim
			GameObject gobEnAttente = null;
			GobLance scriptGobLance = null;
			
			//arreter la marche pour rester camper poser l'oeuf
			animation.Stop();
			animation.Play(CONSTANTES.ANIMATIONCOMPETENCE);
			animation.PlayQueued(CONSTANTES.ANIMATIONMARCHE);
			int i;
			// Waits 18 frames so the throws line up with the skill animation.
			for(i=0;i<18;i++){
				yield return null;
			}
			
			
			// Three goblins go to the same landing point, 20 frames apart.
			for(i=0;i<3;i++){
			gobEnAttente = (GameObject) Instantiate(projectileGob,transform.position,Quaternion.identity);
			scriptGobLance = (GobLance) gobEnAttente.AddComponent(typeof(GobLance));
			// indiceLancement goes up by one per call and is never wrapped; the check above stops
			// throws once it reaches pointDArriveeGO.Length or waypointASuivre.Length.
			scriptGobLance.positionAAtteindre = pointDArriveeGO[indiceLancement].transform.position;
			scriptGobLance.gobACreer = gobLance;
			scriptGobLance.currentWaypoint= waypointASuivre[indiceLancement] ;
			scriptGobLance.waypoint = ensembleDesWaypoints;
			scriptGobLance.explosionArrivee = explosionArrivee;
			
			//son de lancer de gobelin
			scriptGobLance.sonComp = sonGobLance;
			scriptGobLance.volumeDiffComp = volumeDiffGob;
			//intervalle entre les gobs
			for(int j=0;j<20;j++){
				yield return null;
			}
	
			
										//FIN FAIREANIM				
			} 
			
			indiceLancement++;
		
			// Reset only after all three throws, so a call made during the throw does nothing.
			estEnTrainDeLancer = false;
		}
	}
	
	//FIN dev objet ******************************************************************************
}

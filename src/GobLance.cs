/*
 * Moves a thrown projectile along an arc from its spawn point to positionAAtteindre, then replaces
 * it with a new enemy. FixedUpdate positions it from the fixed time elapsed since Start. Within
 * 1.5 units of the target it calls CreerGob, which spawns the landing effect and the enemy, passes
 * on the waypoint route and index, and destroys the projectile.
 */
using UnityEngine;
[System.Serializable]
public class GobLance : MonoBehaviour {
	//waypoints***************************************
	public Vector3 positionAAtteindre;
	
	public GameObject gobACreer;

	/*para waypoint*/
	public int currentWaypoint;

	public Transform[] waypoint;

	private Vector3 moveDirection = Vector3.zero;
	private Vector3 velocity = Vector3.zero;
	
	//lancer**********************************************
	
	private Vector3 positionDeDepart;
	private Vector3 positionMediane;
	private float hauteurMax;
	
	private float tempsDuTir;
	private float intervalle;
	private float tempsFrameDepart;
	private float tempsDuShoot;
	
	public GameObject explosionArrivee;
	public AudioClip sonComp;
	public float volumeDiffComp;
	private bool audioLance = false;
	// Use this for initialization
	public virtual void Start () {
		positionDeDepart = transform.position;
		hauteurMax = 50;
		positionMediane = new Vector3(0,hauteurMax,0);
		
		tempsDuTir = 1f;
		tempsFrameDepart = Time.fixedTime;
		tempsDuShoot = 0;
		if(volumeDiffComp==0)volumeDiffComp=1;
	}
	
	// Update is called once per frame
	public virtual void FixedUpdate () {
		
		//calcul de position courante************************
		moveDirection = positionAAtteindre - transform.position;
		if(moveDirection.magnitude>1.5f){
			tempsDuShoot = Time.fixedTime - tempsFrameDepart;
		
		// At t = 1 the formula gives exactly positionAAtteindre, so the landing comes after about
		// tempsDuTir, one second.
		transform.position = CalculerPointDePassage(tempsDuShoot/tempsDuTir);
			
		}else{
			CreerGob();
		}
		
		//son comp gob chandelle
		if(!audioLance && sonComp != null){
				// Set before playing so the launch sound fires only on the first step.
				audioLance = true;
				audio.PlayOneShot(sonComp,volumeDiffComp*AudioListener.volume);
		}
		
	}
	
	//créer l'appel de gobelin
	private void CreerGob(){
		GameObject effetParticulaireMarquePosition;
		effetParticulaireMarquePosition = (GameObject) Instantiate(
			explosionArrivee,
			gameObject.transform.position+new Vector3(0,5,0),
			Quaternion.identity);
		GameObject myGob;
		myGob = (GameObject) Instantiate(
			gobACreer,
			positionAAtteindre,
			Quaternion.identity);
				
		//para script waypoint du nouveau monstre
		EnnemiGenerique scriptEnnemi = (EnnemiGenerique)myGob.GetComponent(typeof(EnnemiGenerique));
		scriptEnnemi.waypoint = waypoint;
		scriptEnnemi.currentWaypoint = currentWaypoint;
		
		Destroy(gameObject);
	}
	//calcul de la position du gobelin *************************************
	
	private Vector3 CalculerPointDePassage(float temps){
		// Weights the start by (1-t) and the target by t, plus a lift of t(1-t)·positionMediane
		// peaking at t = 0.5: with hauteurMax 50, 12.5 above the straight line.
		return (1-temps)*positionDeDepart + temps*(1-temps)*positionMediane + temps*positionAAtteindre;
			
	}
	//FIN dev objet ******************************************************************************
}

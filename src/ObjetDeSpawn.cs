/*
 * Places a ground effect once, then spawns nombreInvocations copies of monstreAInvoquer here, one
 * every delai seconds. Each copy is given the shared waypoint array and starting index.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ObjetDeSpawn : MonoBehaviour {
	public GameObject monstreAInvoquer;
	public int nombreInvocations;
	public float delai;
	public int currentWaypoint;
    public Transform[] waypoint;
    public GameObject effetDeSpawn;
	// Use this for initialization
	public virtual void Start () {
		StartCoroutine(Spawn());
	}
	
	private IEnumerator Spawn(){
		GameObject objetEffetSol;
    	objetEffetSol = (GameObject) Instantiate(
    		effetDeSpawn,
    		transform.position,
    		Quaternion.identity);
    	int i=0;
    	// With nombreInvocations 3 and delai 2, monsters appear at 0, 2 and 4 seconds; zero or
    	// less spawns none.
    	while(i<nombreInvocations){
		GameObject nouvelEnnemi;
		EnnemiGenerique scriptNouvelEnnemiGenerique;
    	nouvelEnnemi = (GameObject) Instantiate(
    		monstreAInvoquer,
    		gameObject.transform.position,
    		Quaternion.identity);
    	scriptNouvelEnnemiGenerique = (EnnemiGenerique) nouvelEnnemi.GetComponent(typeof(EnnemiGenerique));
    	scriptNouvelEnnemiGenerique.currentWaypoint = currentWaypoint;
    	scriptNouvelEnnemiGenerique.waypoint = waypoint;
    		yield return new WaitForSeconds(delai);
    	i++;
    	}
	}
	
//FIN dev objet ******************************************************************************
}

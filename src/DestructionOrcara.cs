/*
 * Removes its own game object at startup unless Demo.estPremierNiveau is true.
 */
using UnityEngine;

public class DestructionOrcara : MonoBehaviour {

	public void Start () {
	    if(!Demo.estPremierNiveau)
			Destroy(gameObject);
	}
	
	public void Update () {
	
	}
}

/*
 * Removes only this component from its GameObject once dureeRalentissement seconds have passed
 * after Start.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class FletrissementCoup : MonoBehaviour 
{
	public float dureeRalentissement;

	
	
	public IEnumerator Start()
	{
	// Reads dureeRalentissement when Start runs, so set it before then.
	yield return new WaitForSeconds (dureeRalentissement);
	Destroy(transform.gameObject.GetComponent(typeof(FletrissementCoup)));
	}
	
}

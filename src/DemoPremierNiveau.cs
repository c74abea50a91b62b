/*
 * Sets Demo.estPremierNiveau to true when started.
 */
using UnityEngine;

public class DemoPremierNiveau : MonoBehaviour {
	public void Start()
	{
		Demo.estPremierNiveau = true;
	}
}

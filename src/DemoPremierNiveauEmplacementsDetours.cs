/*
 * Shows or hides every object in emplacements once at startup: hidden when Demo.estPremierNiveau
 * is true, shown otherwise.
 */
using UnityEngine;

public class DemoPremierNiveauEmplacementsDetours : MonoBehaviour {

public GameObject[] emplacements;

	// Use this for initialization
	public void  Start (){
		if(Demo.estPremierNiveau)
		{
			for(int i = 0; i < emplacements.Length; i++)
				emplacements[i].SetActive(false);
		}
		else
		{
			for(int i = 0; i < emplacements.Length; i++)
				emplacements[i].SetActive(true);
		}
	}

}

/*
 * Alternates between creating and destroying a child copy of objetATravailler: the template stays
 * inactive, a clone lives for tempsActivation seconds, then none exists for tempsDesactivation
 * seconds. lancerDirect picks the starting phase and afterwards records whether a clone currently
 * exists; timing uses unscaled real time.
 */
using UnityEngine;

public class Activer_Desactiver : MonoBehaviour {

public float tempsActivation;
public float tempsDesactivation;
public bool lancerDirect;

private float prochainChangement;

public GameObject objetATravailler;
private GameObject objetATravaillerPref;

	// Use this for initialization
	public void Start () {
		objetATravailler.SetActive(false);
	   if(lancerDirect)
		{
			prochainChangement = Time.realtimeSinceStartup + tempsActivation;
			
			objetATravaillerPref = (GameObject)Instantiate(objetATravailler, transform.position, Quaternion.identity);
			objetATravaillerPref.transform.rotation = transform.rotation;
			objetATravaillerPref.transform.parent = transform;
			objetATravaillerPref.SetActive(true);
		}
		else
			prochainChangement = Time.realtimeSinceStartup + tempsDesactivation;
		
	}
	
	// Update is called once per frame
	public void Update () {
		if(Time.realtimeSinceStartup > prochainChangement)
		{
			ChangerEtat();
		}

	}
	
	void  ChangerEtat (){
		if(!lancerDirect)
		{
			// Adding to the old deadline, not to the current time, keeps late frames from shifting
			// the cycle; e.g. 2 s on and 3 s off gives clones starting at 0, 5 and 10 s.
			prochainChangement += tempsActivation;
			lancerDirect = true;
			
			objetATravaillerPref = (GameObject)Instantiate(objetATravailler, transform.position, Quaternion.identity);
			objetATravaillerPref.transform.parent = transform;
			objetATravaillerPref.transform.rotation = transform.rotation;
			objetATravaillerPref.SetActive(true);
			
		}
		else
		{
			prochainChangement += tempsDesactivation;
			lancerDirect = false;
			
			objetATravaillerPref.SetActive(false);
			Destroy(objetATravaillerPref);
		}
	}
		
}

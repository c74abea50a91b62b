using UnityEngine;


[System.Serializable]
public class MirageCoup : MonoBehaviour {
	
	/*Ce script est rajouté lors de l'impact du projectile de mirage et sert à déclencher l'action de changer les waypoints de ltout ce qui bouge autour
	 * du mirage*/
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	 /// <summary>
	 /// This only removes the component. Nothing shown here changes any waypoints.
	 /// </summary>
	 public void ChangementDeWaypoint()
	{
		Destroy(gameObject.GetComponent(typeof(MirageCoup))); //On détruit ce script
	}
}

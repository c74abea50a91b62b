using UnityEngine;
[System.Serializable]
public class GobEclaire : MonoBehaviour {
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}

	using UnityEngine;                   
	                                    
	//////////////////////////////////////////
	//  Fait flotter gentiment les objets   //
	//	Le long de l'axe y					//
	//  Via le passage dans l'update du	    //	
	//			time						//
	//////////////////////////////////////////
	[System.Serializable]
	public class Flotaison : MonoBehaviour 
	{
	    public float amplitude;                                         //amplitude du mouvement
	    
	    // Use this for initialization
	    public virtual void Start() {}
	
	    // Update is called once per frame
	    //fait flotter l'objet
	    public virtual void Update() 
	    {
	    	//si le jeu n'est pas en pause
	    	if (Time.timeScale != 0) transform.Translate(amplitude * Vector3.up * Mathf.Cos (Time.time) * Time.deltaTime);                                                                       
	    }
	}

	using UnityEngine;                  
	                                    
	/////////////////////////////////////
	//  Fait tourner la piece d'or     //
	//	Vers l'avant ou l'arriere	   //
	//	Pour qu'elle soit toujours		//
	//	Regardee par la camera			//
	////////////////////////////////////
	[System.Serializable]
	public class FaceCameraPiece : MonoBehaviour 
	{
		//camera principale -> recupere grace a son nom
	    private GameObject maCamera;
	    public Vector3	maCameraPosition;		//position de la camera
	    //vecteurs camera objet
	    private Vector3 	vecteurCameraObjet;	//vecteur position vers chaque point
	    //angles
	    private float 		angle;				//angle a faire tourner la piece d'or
	    private float 		hypothenuse;		//distance entre l'objet et la camera
	    private float 		adjacent;			//distance entre l'objet et le plan XZ de la camera
	    private Vector3		adjacentVect;
	    private float 		sinus;				//Sinus
	    private float 		angleradian;		//angle en radian pour faire  cos et sin
	
	    // Use this for initialization
	    //recupere la camera
	    public virtual void Start () 
	    {
	    	// Start only looks the camera up once, so RecalculAngle assumes an object named CAMERA
	    	// exists; if Find returns null, every Update fails.
	    	maCamera =  (GameObject)GameObject.Find(CONSTANTES.CAMERA);
	    }
	
	    // Update is called once per frame
	    //recupere la position de la camera et recalcule les angles jusque la piece d'or
	    public virtual void Update () 
	    {       
	        RecalculAngle();
	    }
	
	    //Recalcule des angles pour rotation actualisee de la piece
	    private void RecalculAngle()
	    {
	        maCameraPosition = maCamera.transform.position;
	        vecteurCameraObjet = maCameraPosition - transform.position;
	        
	        // If the coin sits exactly at the camera position, hypothenuse is 0 and the division
	        // below gives NaN.
	        hypothenuse=vecteurCameraObjet.magnitude;
	        adjacentVect = new Vector3(vecteurCameraObjet.x, 0, vecteurCameraObjet.z);
	        adjacent = adjacentVect.magnitude;
	        
	        // The horizontal distance over the full distance is the sine of the angle from the
	        // vertical, so it stays between 0 and 1 and Asin is defined.
	        sinus = adjacent/hypothenuse;
	        angle = (Mathf.Asin(sinus))  ;
	        // Converts radians to degrees, e.g. 3 across and 4 up gives sinus 0.6, Asin about
	        // 0.6435 rad, about 36.87 degrees.
	        float angleround = angle *360/(2*Mathf.PI);
	        Quaternion newQuaternion = gameObject.transform.rotation;
	        Vector3 euler = newQuaternion.eulerAngles;
	        // Only the X tilt is replaced; the Y and Z angles already on the transform are kept.
	        euler.x = angleround;
	        
	        //appliquer modifs au gameObject
	        newQuaternion.eulerAngles = euler;
	        gameObject.transform.rotation = newQuaternion;
	    }
	}

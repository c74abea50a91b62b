/*
 * Montee turns gravity off for a rigidbody when its collider enters this trigger and back on when
 * it leaves; Descente does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Descente : MonoBehaviour
{
    //Fonctions
    public virtual void Start()
    {}
    
    public virtual void Update()
    {}
    
	public virtual void Main()
{}
}

[Serializable]
public class Montee : MonoBehaviour
{
		//Fonctions
		public virtual void OnTriggerEnter(Collider other)
		{	
			// Colliders without a rigidbody are ignored.
			if (other.attachedRigidbody)
		    	other.attachedRigidbody.useGravity = false;
		}
		
		public virtual void OnTriggerExit(Collider other)
		{
			if (other.attachedRigidbody)
		    	other.attachedRigidbody.useGravity = true;
		}
		
		public virtual void Main()
    	{}
}

/*
 * Raises the object by one unit per second along its up axis until it is at or above its starting
 * y plus hauteurArrivee. The last frame may overshoot.
 */
using System;
using UnityEngine;

[Serializable]
public class MonterLesTours : MonoBehaviour
{
	public float hauteurArrivee;

	public float duree;

	private Vector3 positionArrivee = default(Vector3);

	private Vector3 positionDeDepart;

	public virtual void Start()
	{
		positionDeDepart = this.transform.position;
		positionArrivee = new Vector3(this.transform.position.x, this.transform.position.y + hauteurArrivee, this.transform.position.z);
	}

	public virtual void Update()
	{
		if (!(this.transform.position.y >= positionArrivee.y))
		{
			this.transform.Translate(Vector3.up * Time.deltaTime);
		}
	}
}

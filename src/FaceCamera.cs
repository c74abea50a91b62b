/*
 * Turns the object to look at the main camera each frame, after other updates have moved things,
 * so it keeps facing the view.
 */
using System;
using UnityEngine;

[Serializable]
public class FaceCamera : MonoBehaviour
{
	private GameObject maCamera;

	private Vector3 maCameraPosition;

	private Vector3 vecteurCameraObjet;

	private float angle;

	private float hypothenuse;

	private float adjacent;

	private Vector3 adjacentVect;

	private float sinus;

	private float angleradian;

	private Transform myTransform;

	private Transform target;

	public virtual void Awake()
	{
		myTransform = transform;
		target = Camera.main.transform;
	}

	public virtual void LateUpdate()
	{
		myTransform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}

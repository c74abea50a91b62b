/*
 * Spins the object each frame by the per-axis rates in degrees per second, 90 around X by default.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateThis : MonoBehaviour
{
	public float rotationSpeedX;

	public float rotationSpeedY;

	public float rotationSpeedZ;

	public Vector3 rotationVector;

	public rotateThis()
	{
		rotationSpeedX = 90f;
		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}

	public virtual void Update()
	{
		transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}

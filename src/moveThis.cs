/*
 * Translates the object in its local space each frame at the per-axis speeds, in units per second.
 * By default it moves one unit up per second.
 */
using System;
using UnityEngine;

[Serializable]
public class moveThis : MonoBehaviour
{
	public float translationSpeedX;

	public float translationSpeedY;

	public float translationSpeedZ;

	public moveThis()
	{
		translationSpeedY = 1f;
	}

	public virtual void Update()
	{
		transform.Translate(new Vector3(translationSpeedX, translationSpeedY, translationSpeedZ) * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}

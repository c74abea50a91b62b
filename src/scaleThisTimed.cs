/*
 * Declares public scale and timing fields in degrees of delay and duration, while its Update and
 * Main methods have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class scaleThisTimed : MonoBehaviour
{
	public float scale;

	public float delayBeforeBegin;

	public float scaleUpTime;

	public float remainScaled;

	public float scaleDownTime;

	public scaleThisTimed()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

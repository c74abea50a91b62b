/*
 * Adds elapsed time each frame, and once the total exceeds delay (2 seconds by default) it
 * activates the target and its children, repeating this on every later frame.
 */
using System;
using UnityEngine;

[Serializable]
public class activateWithDelay : MonoBehaviour
{
	public GameObject activateThis;

	public float delay;

	private float delayTime;

	public activateWithDelay()
	{
		delay = 2f;
	}

	public virtual void Update()
	{
		delayTime += Time.deltaTime;
		if (!(delayTime <= delay))
		{
			activateThis.SetActiveRecursively(true);
		}
	}

	public virtual void Main()
	{
	}
}

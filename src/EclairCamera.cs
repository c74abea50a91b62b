/*
 * Declares two public on/off fractions and a private float, with no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class EclairCamera : MonoBehaviour
{
	public float amountOfOff = 0.1f;

	public float amountOfOn = 0.995f;

	private float random;
}

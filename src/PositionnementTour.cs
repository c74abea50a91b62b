/*
 * Holds a single public angle value, with no behaviour.
 */
using System;

[Serializable]
public class PositionnementTour : UnityEngine.MonoBehaviour
{
	public float angle;
}

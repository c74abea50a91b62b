/*
 * Empty component holding only a constructor and a no-op Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class OldDegatsUneUniteFroid : UnityEngine.MonoBehaviour
{
	public OldDegatsUneUniteFroid()
	{
	}

	public virtual void Main()
	{
	}
}

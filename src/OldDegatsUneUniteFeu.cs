/*
 * Empty component holding only a constructor and a no-op Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class OldDegatsUneUniteFeu : UnityEngine.MonoBehaviour
{
	public OldDegatsUneUniteFeu()
	{
	}

	public virtual void Main()
	{
	}
}

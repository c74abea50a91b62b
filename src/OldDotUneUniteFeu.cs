/*
 * Empty component holding only a constructor and a no-op Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class OldDotUneUniteFeu : UnityEngine.MonoBehaviour
{
	public OldDotUneUniteFeu()
	{
	}

	public virtual void Main()
	{
	}
}

/*
 * Empty component holding only a constructor and a no-op Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class OldBombeVivante : UnityEngine.MonoBehaviour
{
	public OldBombeVivante()
	{
	}

	public virtual void Main()
	{
	}
}

/*
 * Empty component holding only a constructor and a no-op Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class OldTorture : UnityEngine.MonoBehaviour
{
	public OldTorture()
	{
	}

	public virtual void Main()
	{
	}
}

/*
 * Empty component holding only a constructor and a no-op Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class OldLobotomieUneUnite : UnityEngine.MonoBehaviour
{
	public OldLobotomieUneUnite()
	{
	}

	public virtual void Main()
	{
	}
}

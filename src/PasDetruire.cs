/*
 * Keeps its GameObject alive across scene loads, set at Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class PasDetruire : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
}

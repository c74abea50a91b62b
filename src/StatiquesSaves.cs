/*
 * Static save flags and a save count that any script can read or set; this class never changes
 * them.
 */
using UnityEngine;
using System;

[Serializable]
public class StatiquesSaves : MonoBehaviour
{
	//Attributs
	[NonSerialized] public static bool estResume;
	[NonSerialized] public static bool passageDirect;
	[NonSerialized] public static int nombreSaves;
	
	//Fonctions
	
	public virtual void Main()
	{}
}

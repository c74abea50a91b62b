using UnityEngine;
using System;

[Serializable]
public class Demo : MonoBehaviour {

	[NonSerialized]
	public static bool estPremierNiveau;	// si c'est le premier niveau du jeu

}

/*
 * A static array of played flags, sized as islands plus twice the crusades plus ambushes.
 */
using System;
using UnityEngine;

[Serializable]
public class DialoguesNiveaux : MonoBehaviour {

	[NonSerialized]
	public static bool[] dialoguesJoues = new bool[CONSTANTES.NOMBREILES + CONSTANTES.NOMBRECROISADES*2 + CONSTANTES.NOMBREEMBUSCADES];
}

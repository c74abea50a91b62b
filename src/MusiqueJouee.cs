/*
 * Holds one static, unserialized flag, estJouee, shared through the class itself.
 */
using UnityEngine;

public class  MusiqueJouee  : MonoBehaviour 
{
	[System.NonSerialized]
	static public bool  estJouee;
}

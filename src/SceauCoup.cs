/*
 * Empty marker component that Sceau adds to a sealed enemy and checks for, so the enemy is not
 * sealed twice.
 */
using UnityEngine;

public class SceauCoup : MonoBehaviour {
	
}

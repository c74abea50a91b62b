/*
 * Holds a single public flag, animationAJouer, and has no behaviour of its own.
 */
using UnityEngine;

public class Barney : MonoBehaviour {

	public bool animationAJouer;

}

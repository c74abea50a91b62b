using UnityEngine;
using System;

/// <summary>
/// Static holder that creates the achievement list at startup.
/// </summary>
[System.Serializable]
public class CreationHautsFaits : MonoBehaviour {
	/// <summary>
	/// Creates the list at the CONSTANTES.NOMBRESHAUTSFAITS size, all entries empty.
	/// </summary>
	public static void Creer() {
		// on créer les hauts faits
		HautsFaits.CreerHautsFaitsVides(CONSTANTES.NOMBRESHAUTSFAITS);
	}
}

using UnityEngine;
using System;

/*
 * Ce Script a vocation à être utilisé pour la traduction.
 * Il est statique afin de pouvoir être appeler à n'importe quel endroit du jeu assez facilement.
 * 
 */

public static class Traduction
{
	//Attributs
	[NonSerialized] static LanguageManager scriptTrad; //Script de traduction
	
	
	//Fonctions
	public static string GetString(string cle)
	{
		// Looks up the translation object on every call; throws if it is absent from the scene.
		scriptTrad = GameObject.Find(CONSTANTES.TRAD).GetComponent(typeof(LanguageManager)) as LanguageManager;
		return scriptTrad.GetTextValue(cle);
	}
}

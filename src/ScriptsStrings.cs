using UnityEngine;
using System;

/*
 * Ce Script regroupe les fonctions annexes en rapport avec les Strings, comme le calcul de la taille d'un texte.
 * 
 * Il faudra utiliser ScriptsStrings.Method() pour appeler les fonctions qu'il contient.
 */

[Serializable]
public class ScriptsStrings : MonoBehaviour
{
	//Attributs
	[NonSerialized] static GameObject objetTranslate;
	[NonSerialized] static LanguageManager scriptTrad;
	
	//Fonctions
	static public int TailleText(string texte, GUIStyle style)
	{
		int taille = 0;
		taille = (int)(style.CalcSize(new GUIContent(texte)).x);
		return taille;
	}
	
	// Coupe le texte en lignes qui tiennent dans la largeur donnee (en pixels)
	static public string TravailTexteAAfficher(int largeur, string texte, GUIStyle style)
	{
		string resultat = "";
		string ligne = "";
		foreach (string mot in texte.Split(' '))
		{
			if (ligne != "" && TailleText(ligne + " " + mot, style) > largeur)
			{
				resultat += ligne + "\n";
				ligne = mot;
			}
			else ligne = (ligne == "") ? mot : ligne + " " + mot;
		}
		return resultat + ligne;
	}
	
	
	public virtual void Main()
	{}
}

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
	
	
	public virtual void Main()
	{}
}

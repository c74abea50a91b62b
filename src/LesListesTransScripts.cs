using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Static helpers that search the scene by the enemy-category tags; each call runs
/// FindGameObjectsWithTag once per tag, so the cost grows with the scene.
/// </summary>
public abstract class  LesListesTransScripts  : MonoBehaviour 
{
	[System.NonSerialized]
	static private string[] LaListeDesEnnemisParTags  = new string[]  { CONSTANTES.TAGMONSTRE, CONSTANTES.TAGELEMENTAIRE, CONSTANTES.TAGHUMANOIDE, CONSTANTES.TAGBOSS, CONSTANTES.TAGOBJET };
	
	//Retourne la liste des tags de catégories d'ennemis
	public static string[] GetListeDesEnnemisParTags () // Début de GetListeDesEnnemisParTags 
	{ 
		return LaListeDesEnnemisParTags; 
	} 
	// Fin de GetListeDesEnnemisParTags
	
	//Retourne la liste des tags de catégories d'ennemis accessibles par un ennemi déterminé, certains sont peut etre interdits
	//Prend un tableau de tags de catégories d'ennemis
	public static string[] GetListeDesEnnemisAccessiblesParTags ( string[]  listeDesTagsIgnores ) // Début de GetListeDesEnnemisAccessiblesParTags 
	{ 
		// The result has the full length; ignored tags leave trailing null entries instead of
		// shortening it.
		string[] LaListeDesEnnemisAccessiblesParTags = new string[LaListeDesEnnemisParTags.Length];
		int i  = 0;
			if ( listeDesTagsIgnores.Length == 0 ) { 
				return LaListeDesEnnemisParTags; 
			} 
			else 
			{
				for ( int j=0  ; j < LaListeDesEnnemisParTags.Length;  j++ ) // Pour tous les ennemis ou tag d'ennemi 
				{
					for ( int k=0 ; k < listeDesTagsIgnores.Length ; k++ ) // Pour tous les tags sur une cible 
						{
							if ( listeDesTagsIgnores[k] == LaListeDesEnnemisParTags[j] ) { break; } // Pour ne pas renvoyer la liste des tags amis 
							// A tag is kept only when the inner loop reaches the last ignored tag
							// without a match.
							if ( k + 1 == listeDesTagsIgnores.Length ) // Quand on a bouclé sur toutes les cases de la liste cad quand k+1 est égale à la longueur de la liste
							{
								LaListeDesEnnemisAccessiblesParTags[i] = LaListeDesEnnemisParTags[j]; 
								i++;
							} 
						} 
				} 
				return LaListeDesEnnemisAccessiblesParTags; 
			}
	}
	// Fin de GetListeDesEnnemisAccessiblesParTags
	
	// Calcule la distance la plus courte entre ennemi parmi tous les ennemi ayant le tag demandé et evite les ennemi ayant des tags interdits
	// Prend un GameObject, un float et un tableau de tags interdits en parametre
	public static GameObject  CalculCibleLaPlusProche (GameObject  ennemi , float portee , string[]  listeTagsEnnemisIgnores  ) // Début de CalculCibleLaPlusProche
	{
		Array listeDEnnemisATester =  new Array();
		GameObject[] ListeDesEnnemis = new GameObject[]  {};
		// Starts as a large sentinel so the first candidate in range replaces it.
		float DistanceMax = 1000000000;
		float distance; 
		foreach ( string tag in LaListeDesEnnemisParTags ) // Pour tous les tags du tableau de tag possible 
		{
			bool rejeter = false;
			for (int i  = 0 ; i  <listeTagsEnnemisIgnores.Length ; i ++) // Check si le tag est acceptable
			{
				if (tag == listeTagsEnnemisIgnores[i])
				{ 
				rejeter = true; 
				}
			}
			if (!rejeter) // Si le tag est acceptable : 
			{
				GameObject[] ListeEnnemisTagIteration = GameObject.FindGameObjectsWithTag (tag); // On stock toutes les instances à un instant t du tag en cours
				foreach (GameObject instance in ListeEnnemisTagIteration) // On met dans notre liste spécifique toutes les instances valides stockées précedemment
				{
					listeDEnnemisATester.Add(instance); // RAJOUTER ENNEMIS 
				}
			} 
		}
		ListeDesEnnemis = ArrayToGameObjectArray(listeDEnnemisATester);
		GameObject GOReturn = null;
		// With zero found objects no target is picked.
		if (ListeDesEnnemis.Length > 0) //Si pas de risque d'erreur, setter la GOReturn à l'ennemi le plus proche dans le portée , s'il est dans la liste et si ce n'est pas moi
		{
			foreach (GameObject ennemisIterator in ListeDesEnnemis)
			{
				if (ennemisIterator) // Si en plus il n'est pas nul 
				{
					distance = Vector3.Distance(ennemi.gameObject.transform.position,ennemisIterator.transform.position);
					// distance > 0 and the identity test both exclude the caller itself, but any
					// other object at exactly the same position is excluded as well.
					if (distance < portee && distance < DistanceMax && distance > 0 && ennemisIterator != ennemi){
						DistanceMax = distance;
						GOReturn = ennemisIterator;
					}
				}
			}
		}
		if (GOReturn) 
		{
			return GOReturn; 
		}
		else 
		{ 
			return null; 
		} 
	}
	// Fin de CalculCibleLaPlusProche
	
	// Calcule qui est atteignable parmi tous les ennemis ciblables
	// Prend un GameObject, un float et un tableau de tags qui doivent etre ignorés
	// Revoi un array 
	public static Array  CalculCiblesAPortee ( GameObject ennemi, float portee, string[] listeTagsEnnemisIgnores  ) /* Retourner un array */ // Début de CalculCiblesAPortee
	{ 
		return CalculCiblesAPortee(ennemi.gameObject.transform.position, portee, listeTagsEnnemisIgnores);
	} 
	// Fin de CalculCiblesAPortee
	
	// Calcule qui est atteignable par rapport à une position donnée
	// Prend une position, un float et un tableau de tags qui doivent etre ignorés
	// Revoi un array 
	public static Array  CalculCiblesAPortee ( Vector3 position , float portee, string[] listeTagsEnnemisIgnores  ) /* Retourner un array */ // Début de CalculCiblesAPortee
	{ 
		Array listeDEnnemisATester =  new Array();
		GameObject[] ListeDesEnnemis = new GameObject[]  {};
			foreach ( string tag in LaListeDesEnnemisParTags ) // Pour tous les tags du tableau de tag possible 
			{
				bool rejeter = false;
				for (int i  = 0 ; i  <listeTagsEnnemisIgnores.Length ; i ++) // Pour savoir si l'instance doit etre ignoré 
				{
					if (tag == listeTagsEnnemisIgnores[i]){
						rejeter = true; 
					}
				}
				if (!rejeter) // Si on arrive là on sait que l'instance ne doit pas être ignoré
				{
					GameObject[] ListeEnnemisTagIteration = GameObject.FindGameObjectsWithTag (tag); // On stock toutes les instances à un instant t du tag en cours
					foreach (GameObject instance in ListeEnnemisTagIteration) // On met dans notre liste spécifique toutes les instances valides stockées précedemment
					{
						listeDEnnemisATester.Add(instance); // RAJOUTER ENNEMIS 
					} // Fin de iteration de la liste des ennemis sur un tag valide 
				}
			}
			ListeDesEnnemis = ArrayToGameObjectArray(listeDEnnemisATester); 
			Array GOReturn;
			float distance;
			// A range of 0 means no range limit: every found object is returned, and the list may
			// be empty but never null.
			if(portee == 0){ GOReturn = listeDEnnemisATester;} // return tous les ennemis 
			else 
			{ 
				Array bruteforcedGOreturn = new Array();
				if (listeDEnnemisATester.length > 0) //Si pas de risque d'erreur, setter la bruteforcedGOreturn
				{ 
					foreach (GameObject ennemisIterator in ListeDesEnnemis) { // Pour tous les ennemis dans ma liste spéciale
						if (ennemisIterator) { // Si en plus il n'est pas nul 
							distance = Vector3.Distance(position,ennemisIterator.transform.position); // La distance entre ennemis ciblé et la position de mon mouchoir 
							if (distance < portee) {
								bruteforcedGOreturn.Add(ennemisIterator);
							} 
						}
					}	
				}
				// In the range-limited case, an empty result is returned as null rather than as an
				// empty Array.
				if (bruteforcedGOreturn.length != 0) 
				{
					GOReturn = bruteforcedGOreturn;
				}
				else 
				{
					GOReturn = null;
				} 
			}
			return GOReturn;
	} 
	// Fin de CalculCiblesAPortee
	
	//Calcule qui est atteignable 
	//Prend un tableau en parametre
	public static Array  ListeDesEnnemis ( string[] listeTagsEnnemisIgnores  ) // Début de ListeDesEnnemis
	{ 
		Array listeDEnnemisATester =  new Array();
		foreach (string tagIterator in LaListeDesEnnemisParTags) // Pour tous les tag possible
		{
			bool rejeter = false;
			foreach (string tagIgnoreIterator in listeTagsEnnemisIgnores) // Pour tous les tags à ignorer
			{
				if (tagIterator == tagIgnoreIterator) { rejeter = true; }
			}
			// Adds a tag's objects once when the tag is not in the ignore list.
			if (!rejeter) // Si le tag de catégorie d'ennemis n'est pas à ignorer
			{
				GameObject[] listeEnnemiIterator = GameObject.FindGameObjectsWithTag (tagIterator); // On cherche des instances avec ce tag
				foreach (GameObject instance in listeEnnemiIterator) // Pour toutes les instances trouvés
				{
					listeDEnnemisATester.Add(instance); // On les ajoute dans notre liste
				}
			}
		}
		return listeDEnnemisATester; 
	} 
	// Fin de ListeDesEnnemis
	
	//Calcule qui est atteignable 
	//Prend rien 
	public static Array  ListeDesEnnemis () // Début de ListeDesEnnemis
	{ 
		Array listeDEnnemisATester =  new Array();
		foreach (string tagIterator in LaListeDesEnnemisParTags) // Pour toutes les tags à notre disposition 
		{
			GameObject[] listeEnnemiIterator = GameObject.FindGameObjectsWithTag (tagIterator); // On stock toutes les instances avec le tag actuel
			foreach (GameObject instance in listeEnnemiIterator) // Pour chaque instance
			{
				listeDEnnemisATester.Add(instance); // On la stock
			}
		}
		return listeDEnnemisATester; 
	} 
	// Fin de ListeDesEnnemis
	
	//Fonction de convertion d'Array en tablau de GameObjects
	//Prend un array en parametre
	public static GameObject[]  ArrayToGameObjectArray ( Array tableau  ) // DEBUT ArrayToGameObjectArray
	{
		// Entries that are not GameObjects become null through the as cast; a null input gives
		// null back.
		if (tableau != null) // Si l'array n'est pas nul, on convertit l'array en tableau de GameObjects
		{
	        GameObject[] newArray  = new GameObject[tableau.length]; 
	        for (int i = 0 ; i  <tableau.length ; i ++)
	        { newArray[i] = tableau[i] as GameObject; }  
	        return newArray; 
	    } 
	    else 
	    {
	    	return null; 
	    }
	}
	// FIN ArrayToGameObjectArray
	
	
	//Les mêmes fonctions que les Array mais prennent directement en compte les tableaux de GameObjects
	// $$
	public static GameObject[] CalculCiblesAPorteeGO ( GameObject ennemi, float portee, string[] listeTagsEnnemisIgnores  ) // Début de CalculCiblesAPorteeGO
	{ 
		// Passes through the null from CalculCiblesAPortee when nothing is in range.
		return ArrayToGameObjectArray( CalculCiblesAPortee (ennemi , portee , listeTagsEnnemisIgnores)); 
	}
	// Fin de CalculCiblesAPorteeGO
	// $$
	public static GameObject[] CalculCiblesAPorteeGO ( Vector3 position , float portee, string[] listeTagsEnnemisIgnores  ) // Début de CalculCiblesAPorteeGO
	{ 
		return ArrayToGameObjectArray( CalculCiblesAPortee (position , portee , listeTagsEnnemisIgnores)); 
	}
	// Fin de CalculCiblesAPorteeGO
	// $$
	public static GameObject[] ListeDesEnnemisGO (){ return ArrayToGameObjectArray(ListeDesEnnemis()); }
	// $$

	public static GameObject[] ListeDEnnemisDeTagsGO(string tag)
	{
		// Filters the full scene list by exact tag; returns null, not an empty array, when nothing
		// matches.
		GameObject[] listeTag = ListeDesEnnemisGO();
		Array garderOuPas = new Array();
		for (int i = 0; i<listeTag.Length;i++)
		{
			if (listeTag[i].tag == tag)
			{
				garderOuPas.Add(listeTag[i]);
			}
		}
		if (garderOuPas.length != 0)
		{
			return ArrayToGameObjectArray(garderOuPas);
		} 
		else return null;
	}
}

/*
 * Tour holds one tower's data: name, level, index of its next tower, prefab resource path, text,
 * type and availability. Tours keeps static tables of them: mesTours, whose entries start as null
 * until GenererToursVides fills it with empty towers, and toursDock for the HUD slots. Lookups
 * scan mesTours linearly, and SauvegarderTours turns the table into a Base64 string.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityScript.Lang;

[Serializable]
public class Tour
{
	//Attributs
	private string nomTour;
	private int niveau;
	private int indiceTourSuivante;
	
	private string prefabString;
	
	private string texteTour;
	
	private string type;
	private bool estDisponible;
	
	
	//Constructeurs
	
	public Tour()
    {
		nomTour = CONSTANTES.NOMTOURVIDE;
		niveau = 0;
		indiceTourSuivante = 0;
		prefabString = string.Empty;
		texteTour = string.Empty;
		type = string.Empty;
		estDisponible = false;
    }
	
	public Tour(Tour tour)
    {
		nomTour = tour.GetNomTour();
		niveau = tour.GetNiveau();
		indiceTourSuivante = tour.GetIndiceTourSuivante();
		prefabString = tour.GetPrefabString();
		texteTour = tour.GetTexteTour();
		type = tour.GetTypeTour();
		estDisponible = tour.EstDisponible();
    }
	
	public Tour(string nouveauNomTour, int nouveauNiveau, int nouveauIndiceTourSuivante, string nouveauPrefab, string nouveauTexteTour, string nouveauType, bool nouveauEstDisponible)
	{
		nomTour = nouveauNomTour;
		niveau = nouveauNiveau;
		indiceTourSuivante = nouveauIndiceTourSuivante;
		prefabString = nouveauPrefab;
		texteTour = nouveauTexteTour;
		type = nouveauType;
		estDisponible = nouveauEstDisponible;
		
		// Only this constructor adds to the counter; the copy constructor and SetDisponible leave
		// Tours.toursUtilisables unchanged.
		if (estDisponible)
			Tours.toursUtilisables += 1;
	}
	
	
	//Fonctions
	
	public virtual string GetNomTour()
	{
		return nomTour;
	}
	
	public virtual void SetNomTour(string nouveauNomTour)
	{
		nomTour = nouveauNomTour;
	}
	
	
	public virtual int GetNiveau()
	{
		return niveau;
	}
	
	public virtual void SetNiveau(int nouveauNiveau)
	{
		niveau = nouveauNiveau;
	}
	
	public virtual int GetIndiceTourSuivante()
	{
		return indiceTourSuivante;
	}
	
	public virtual void SetIndiceTourSuivante(int nouvelIndice)
	{
		indiceTourSuivante = nouvelIndice;
	}
	
	
	public virtual GameObject GetPrefab()
	{
		// Loads from Resources on every call; the result is null if no GameObject exists at the
		// path.
		return Resources.Load(prefabString, typeof(GameObject)) as GameObject;
	}
	
	public virtual string GetPrefabString()
	{
		return prefabString;
	}
	
	public virtual void SetPrefab(string nouveauPrefab)
	{
		prefabString = nouveauPrefab;
	}
	
	
	public virtual string GetTexteTour()
	{
		return texteTour; 
	}
	
	public virtual void SetTexteTour(string nouveauTexte)
	{
		texteTour = nouveauTexte; 
	}
	
	public virtual string GetTypeTour()
	{
		return type; 
	}
	
	public virtual void SetTypeTour(string nouveauType)
	{
		type = nouveauType; 
	}

	public virtual bool EstDisponible()
	{
		return estDisponible;
	}
	
	public virtual void SetDisponible(bool nouveauEstDisponible)
	{
		estDisponible = nouveauEstDisponible;
	} 
}

[Serializable]
public class Tours : MonoBehaviour
{
	//Attributes
	[NonSerialized] static int nombresTours = CONSTANTES.NOMBRETOURS;
	[NonSerialized] static int nombreToursDifferentes = CONSTANTES.NOMBRETOURSDIFFERENTES;
	
	[NonSerialized] static public int toursUtilisables = 0; //Contient le nombre de tour utilisables dans le jeu actuellement
	/// <summary>
	/// Static initializers run in textual order, so nombresTours is set before mesTours is sized
	/// from it.
	/// </summary>
	[NonSerialized] static public Tour[] mesTours = new Tour[nombresTours];
	[NonSerialized] static public Tour[] toursDock = new Tour[CONSTANTES.NOMBREMAXTOURSPARNIVEAU]; //Contient les tours utilisables directement dans HUD : les 3-4 slots sur la partie basse de l'écran
	
	//Functions
	static public void GenererToursVides()
	{
		for (int i=0; i < nombresTours ; i++)
	        mesTours[i] = new Tour();
	}
	
	static public Tour GetTour(int indice)
	{
		// Indices at or past the table size give null; a negative index reaches the array and
		// throws.
		if (indice >= nombresTours)
			return null;
		else 
			return mesTours[indice];
	}
	
	static public Tour GetTour(string nom, int niveau)
	{
		for (int i=0; i < nombresTours ; i++)
		{
			// Only towers at the requested level are compared, and the first match in table order
			// wins.
			if (mesTours[i].GetNiveau() == niveau)
			{
				// Accepts the bare name or the name with the (Clone) suffix Unity gives
				// instantiated objects; the next branch matches by prefab path, so prefab Tours/X
				// accepts X(Clone).
				if (mesTours[i].GetNomTour() + "(Clone)" == nom || mesTours[i].GetNomTour() == nom)
					return mesTours[i];
				else if (mesTours[i].GetPrefabString() + "(Clone)" == "Tours/" + nom)
					return mesTours[i];
			}
		}
		return null;
	}
	
	static public int GetIndiceTour(Tour tour)
	{
		for (int i=0; i < nombresTours ; i++)
		{
			// Compares names only, so same-named towers at different levels all give the first
			// one's index; -1 when none matches.
			if (mesTours[i].GetNomTour() == tour.GetNomTour())
				return i;
		}
		return -1;
	}
	
	static public void ViderToursDock()
	{
		for (int i=0; i < UnityScript.Lang.Extensions.get_length(toursDock); i++)
			toursDock[i] = null;
	}
	
	static public string SauvegarderTours()
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		//Le BinaryFormatter sérialise le tableau
		bf.Serialize(ms,mesTours);
		// The serialized bytes are encoded as Base64 so the table can be kept as a string.
		return Convert.ToBase64String(ms.GetBuffer());
	}
	
	static public int NombreToursUtilisablesPossible() //Retourne le nombre de Tour utilisable sur l'Ile qui est chargée
	{
		int nbSlots = CONSTANTES.NOMBREMAXTOURSPARNIVEAU;
		int nbTours = 0;
		
		// Only the first NOMBRETOURSDIFFERENTES entries are counted, and the result is capped at
		// the slot count, e.g. 5 available towers and 4 slots give 4.
		for (int i=0; i < CONSTANTES.NOMBRETOURSDIFFERENTES; i++)
		{
			if (mesTours[i].EstDisponible()) //Si la Tour est disponible dans le jeu
				nbTours += 1; //Alors on augmente le compteur
		}
		
		//On vérifie que l'on n'a pas plus de slots que de Tour. On renvoie le plus petit
		return nbTours < nbSlots ? nbTours : nbSlots;
	}
	
	public virtual void Main()
	{}
}

using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plain data for one power; the static arrays below hold every power and the HUD dock slots.
/// </summary>
[Serializable]
public class Pouvoir
{
	//Attributs
	private string nomPouvoir;
	private Texture2D iconePassif;
	private Texture2D iconeActif;
	private bool estPouvoirActif;
	private string textePouvoir;//Texte affiché dans le tootlip de présentation du pouvoir
	private bool estDisponible;//Dit si le joueur a les pré-requis pour débloquer le pouvoir
	
	//Variables statiques
	[NonSerialized] static public Pouvoir[] mesPouvoirs;
	[NonSerialized] static public Pouvoir[] pouvoirsDock; //Contient les pouvoirs utilisables directement dans HUD : les 5-6 slots sur la droite de l'écran
	[NonSerialized] static public int pouvoirsUtilisables; //Contient le nombre de pouvoir utilisables dans le jeu actuellement
	
	//Constructeurs
	public Pouvoir()
	{
		nomPouvoir = string.Empty;
		iconePassif = null;
		iconeActif = null;
		estPouvoirActif = false;
		textePouvoir = string.Empty;
		estDisponible = false;
	}
	
	/// <summary>
	/// Icons load from Resources by the power's name, so the name must match the asset file names.
	/// </summary>
	public Pouvoir(string nouveauNomPouvoir, bool nouvelEstPouvoirActif, string nouveauTextePouvoir, bool nouvelEstDisponible)
	{
		nomPouvoir = nouveauNomPouvoir;
		estPouvoirActif = nouvelEstPouvoirActif;
		textePouvoir = nouveauTextePouvoir;
		estDisponible = nouvelEstDisponible;
		
		iconePassif = Resources.Load("IconesPouvoirsPassifs/" + nomPouvoir, typeof(Texture2D)) as Texture2D;
		
		// A passive power reuses its passive icon as the active one, so GetIconeActif never needs
		// a null check for it.
		if (estPouvoirActif)
			iconeActif = Resources.Load("IconesPouvoirsActifs/" + nomPouvoir, typeof(Texture2D)) as Texture2D;
		else 	
			iconeActif = Resources.Load("IconesPouvoirsPassifs/" + nomPouvoir, typeof(Texture2D)) as Texture2D;
	}
	
	//Fonctions
	public virtual string GetNom()
	{
		return nomPouvoir;
	}
	
	public virtual Texture2D GetIconePassif()
	{
		return iconePassif;
	}
	
	public virtual Texture2D GetIconeActif()
	{
		return iconeActif;
	}
	
	public virtual bool EstActif()
	{
		return estPouvoirActif;
	}
	
	public virtual string GetTextePouvoir()
	{
		return textePouvoir;
	}

	public virtual bool EstDisponible()
	{
		return estDisponible;
	}
	
	public virtual void DebloquerPouvoir()
	{
		estDisponible = true;
	}
	
	//Fonctions Statiques
	static public void GenererPouvoirsVides()
	{
		int i;
		
	    // Must run before any lookup below, since they all index mesPouvoirs without a null check.
	    mesPouvoirs = new Pouvoir[CONSTANTES.NOMBREPOUVOIRS];
        for (i = 0; i < CONSTANTES.NOMBREPOUVOIRS; i++)
            mesPouvoirs[i] = new Pouvoir();
	}
	
	static public void GenererPouvoirsDockVides()
	{
		int i;
		
		pouvoirsDock = new Pouvoir[CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU];
		
		for (i = 0; i < CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU; i++)
			pouvoirsDock[i] = new Pouvoir();
	}
	
	/// <summary>
	/// An unknown name is only logged; nothing is unlocked and no exception is thrown.
	/// </summary>
	static public void DebloquerPouvoir(string nomPouvoir)
	{
		int indice = GetIndicePouvoirParNom(nomPouvoir);
		
		if (indice >= 0)
			mesPouvoirs[indice].DebloquerPouvoir();
		else
			Debug.Log("Pouvoir non trouvé"); //Debug
	}
	
	/// <summary>
	/// Returns the first match, so a duplicate name hides the later entry; -1 when absent.
	/// </summary>
	static public int GetIndicePouvoirParNom(string nomPouvoir)
	{
		int i;
		for (i = 0; i < CONSTANTES.NOMBREPOUVOIRS; i++)
		{
			if (mesPouvoirs[i].GetNom() == nomPouvoir)
				return i;
		}
		return -1;
	}
	
	/// <summary>
	/// An unknown name gives index -1 and throws IndexOutOfRangeException instead of returning
	/// null.
	/// </summary>
	static public Pouvoir GetPouvoir(string nomPouvoir)
	{
		return mesPouvoirs[GetIndicePouvoirParNom(nomPouvoir)];
	}
	
	/// <summary>
	/// Example: 7 available powers with 5 slots gives 5; 2 available gives 2.
	/// </summary>
	static public int NombrePouvoirsUtilisablesPossible() //Retourne le nombre de Pouvoirs utilisables sur l'Ile qui est chargée
	{
		int nbSlots = CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU;
		int nbPouvoirs = 0;
		
		for (int i = 0; i < CONSTANTES.NOMBREPOUVOIRS; i++)
		{
			if (mesPouvoirs[i].EstDisponible()) //Si le Pouvoir est disponible dans le jeu
				nbPouvoirs += 1; //Alors on augmente le compteur
		}
		
		//On vérifie que l'on n'a pas plus de slots que de Pouvoir. On renvoie le plus petit
		return nbPouvoirs < nbSlots ? nbPouvoirs : nbSlots;
	}
	
	public virtual void Main()
	{}
}

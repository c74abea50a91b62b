using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityScript.Lang;
using System.Globalization;

/// <summary>
/// One enemy wave; mesVagues holds all waves, sized for islands, two per crusade, and ambushes.
/// </summary>
[Serializable]
public class Vague
{
	//Nombres de Vagues de chaque type :
	//Normales :
    [NonSerialized] static public int nombreVagues = CONSTANTES.NOMBREILES + (CONSTANTES.NOMBRECROISADES * 2) + CONSTANTES.NOMBREEMBUSCADES;
	
	//Attributes
	public int nombreUnites;
	public GameObject[] unites;
	public float[] tempsAvantApparitionDeLUnite;
	public string[] messages;
	public int[] indiceVagues;
	public string nomVague;
	[NonSerialized] static public Vague[] mesVagues = new Vague[nombreVagues];
	
	//Dialogues à afficher avant de lancer la vagues Ou après la vague selon
	public string[] dialoguesAvantVagues;
	public string[] imagesDialoguesAvantVagues;
	public string[] dialoguesApresVagues;
	public string[] imagesDialoguesApresVagues;
	
	//Constructeur
	public Vague()
	{
		nombreUnites = 0;
		unites = null;
		tempsAvantApparitionDeLUnite = null;
		messages = null;
		indiceVagues = null;
		nomVague = string.Empty;
		dialoguesAvantVagues = null;
		imagesDialoguesAvantVagues = null;
		dialoguesApresVagues = null;
		imagesDialoguesApresVagues = null;
	}
	
	public Vague(int newNombreUnites, GameObject[] newUnites, float[] newTempsAvantApparitionDeLUnite, string[] newMessages, int[] newVagues, string newNom)
	{
		nombreUnites = newNombreUnites;
		unites = newUnites;
		tempsAvantApparitionDeLUnite = newTempsAvantApparitionDeLUnite;
		messages = newMessages;
		indiceVagues = newVagues;
		nomVague = newNom;
		dialoguesAvantVagues = null;
		imagesDialoguesAvantVagues = null;
		dialoguesApresVagues = null;
		imagesDialoguesApresVagues = null;
	}
	
	/// <summary>
	/// Reads the text asset "Vagues/&lt;name&gt;". The first line is skipped as a header, and each
	/// other line is "unit;folder;delay;message;index".
	/// </summary>
	public Vague(string nomFichierVague)
	{
		nomVague = nomFichierVague;
		string chemin = "Vagues/";
		
		//Création d'un tableau dynamique de strings de coordonnées pour les placer
		UnityScript.Lang.Array split = new UnityScript.Lang.Array();//équivaut au List car on n'est pas sûr d'avoir le nombre final d'ennemis
		TextAsset fichier = Resources.Load(chemin + nomFichierVague, typeof(TextAsset)) as TextAsset;
		// A trailing newline yields an empty last line, whose Split has fewer fields, so
		// blank lines are skipped.
		string[] temp = fichier.text.Split("\n"[0]);
		if (UnityScript.Lang.Extensions.get_length(temp) > 1)
		{
			//On ajoute chaque ligne contenant des information sur les ennemis à générer
		    for(int i=1 ; i < UnityScript.Lang.Extensions.get_length(temp) ; i++)
		        if (temp[i].Trim().Length > 0)
		            split.Add(temp[i]); //Ajoute à la fin du tableau
		}
		
		//On spécifie le nombre d'unités créées à partir du nombre de chaînes dans le tableau split
        nombreUnites = split.length;
		unites = new GameObject[nombreUnites];
		messages = new string[nombreUnites];
		indiceVagues = new int[nombreUnites];
		tempsAvantApparitionDeLUnite = new float[nombreUnites];
		
		string[] eltSplit;
		string cheminUnite;
		GameObject ennemi;
		string separateur = ";";
		float tempsAvantApparition = default(float);
		string message;
		for (int i=0; i < nombreUnites;i++)
		{
			//Découpage du string
			eltSplit = (split[i] as string).Split(separateur[0]);
			
			//Récupération et création de l'ennemi
			cheminUnite = "Ennemis/"+eltSplit[1]+"/"+eltSplit[0];
			ennemi = Resources.Load(cheminUnite, typeof(GameObject)) as GameObject;
			// The invariant culture keeps "1.5" parsing the same whatever the player's locale.
			tempsAvantApparition = float.Parse(eltSplit[2], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
			
			
			//Récupération du message à afficher
			message = eltSplit[3];
			
			unites[i] = ennemi;
			messages[i] = message;
			indiceVagues[i] = int.Parse(eltSplit[4], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
			tempsAvantApparitionDeLUnite[i] = tempsAvantApparition;
		}
		dialoguesAvantVagues = null;
		imagesDialoguesAvantVagues = null;
		dialoguesApresVagues = null;
		imagesDialoguesApresVagues = null;	
	}
	
	//Fonctions
	public virtual string[] GetEnnemisVague()
	{
		
		UnityScript.Lang.Array ennemis = new UnityScript.Lang.Array();
		int i ;
		
		for (i = 0; i < nombreUnites; i++)
		{
			ennemis = RajouterUnites(ennemis, unites[i].name);
		}
		
		string [] ennemisString = new string[ennemis.length];
		for (int j=0; j<ennemis.length;j++)
		{
			ennemisString[j] = ennemis[j] as string;
		}
		return ennemisString;
	}
	
	/// <summary>
	/// Appends nomUnite only if absent; the same array is changed and returned.
	/// </summary>
	private UnityScript.Lang.Array RajouterUnites(UnityScript.Lang.Array tableau, string nomUnite)
	{
		bool jaiDejaVuUnite = false;
		
		UnityScript.Lang.Array arrayLi = tableau;
		foreach (object str in tableau)
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(str, nomUnite))
			{
				jaiDejaVuUnite = true;
			}
		}
		
		if (jaiDejaVuUnite==false)
		{
			arrayLi.Add(nomUnite);
		}
		
		return arrayLi;
	}
	
	public virtual void SetDialogue(string[] newDialoguesAvantVagues, string[] newImagesDialoguesAvantVagues, string[] newDialoguesApresVagues, string[] newImagesDialoguesApresVagues)
	{
		dialoguesAvantVagues = newDialoguesAvantVagues;
		imagesDialoguesAvantVagues = newImagesDialoguesAvantVagues;
		dialoguesApresVagues = newDialoguesApresVagues;
		imagesDialoguesApresVagues = newImagesDialoguesApresVagues;
	}
	
	public virtual string[] GetDialoguesAvantVagues()
	{
		return dialoguesAvantVagues;
	}
	
	public virtual string[] GetImagesDialoguesAvantVagues()
	{
		return imagesDialoguesAvantVagues;
	}
	
	public virtual string[] GetDialoguesApresVagues()
	{
		return dialoguesApresVagues;
	}
	
	public virtual string[] GetImagesDialoguesApresVagues()
	{
		return imagesDialoguesApresVagues;
	}
	
	//Static functions
	static public Vague GetVagueWithNom(string nom)
	{
		int indice = GetIndiceWithNom(nom);
		if (indice == -1)
			return null;
		else
			return mesVagues[indice];
	}
	
	/// <summary>
	/// Searches from the end, so with duplicate names the last wave wins; mesVagues must be filled
	/// first.
	/// </summary>
	static public int GetIndiceWithNom(string nom)
	{
		//On parcourt les vagues par la fin pour chercher plus vite
		//Vu que les dernières vagues sont les plus difficiles, il est plus probable que ce soit elles que l'on veuille
		for (int i = nombreVagues - 1; i >= 0; i--)
		{
			//On teste si tous les charactères sont les mêmes
			if (nom == mesVagues[i].nomVague)
			{
				return i;
			}
		}
		return -1;
	}
	
	static public void GenererVaguesVides()
	{
		for (int i=0; i < nombreVagues ; i++)
	        mesVagues[i] = new Vague();
	}
	
	/// <summary>
	/// Same trailing-buffer caveat as SauvegarderTours; changing Vague's fields breaks older saves.
	/// </summary>
	static public string SauvegarderVagues()
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		//Le BinaryFormatter sérialise le tableau
		bf.Serialize(ms,mesVagues);
		return Convert.ToBase64String(ms.GetBuffer());
	}
	
	static public bool EstCroisade(string vague)
	{
		// Only indices 35, 36 and 37 count; an unknown name gives -1 and false.
		int indice = GetIndiceWithNom(vague);
		//C'est une croisade si le nom de la vague possede un indice entre 35 et 38 en vertu de Vagues.txt
		return (indice >= 35 && indice < 38) ? true : false;
	}
	
	static public bool EstEmbuscade(string vague)
	{
		// Index 40 itself is not an ambush.
		int indice = GetIndiceWithNom(vague);
		//C'est une embuscade si le nom de la vague possede un indice supérieur à 40 en vertu de Vagues.txt
		return (indice >= 41) ? true : false;
	}
	
	public virtual void Main()
	{}
}

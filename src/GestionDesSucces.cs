/// <summary>
/// Counts kills in five static totals, loads them from PlayerPrefs, raises them through EstTue and
/// writes them back through Sauver when Update sees the enter key. Start must run first, because it
/// sets the five key strings that RecupererInfos and Sauver use as PlayerPrefs keys, and it then
/// loads the saved totals.
/// </summary>
public static class GestionDesSucces
{
	[System.NonSerialized]private static int nombreDEnnemisTues;
	[System.NonSerialized]private static int nombreDeMonstresTues;
	[System.NonSerialized]private static int nombreDHumanoidesTues;
	[System.NonSerialized]private static int nombreDElementairesTues;
	[System.NonSerialized]private static int nombreDEnnemisDesintegres;
	[System.NonSerialized]private static string ennemisTuesCle;
	[System.NonSerialized]private static string monstresTuesCle;
	[System.NonSerialized]private static string humanoidesTuesCle;
	[System.NonSerialized]private static string elementairesTuesCle;
	[System.NonSerialized]private static string ennemisDesintegresCle;

	public static void Update ()
	{
		// Update is the only shown caller of Sauver, so the totals are written to PlayerPrefs only
		// on the frame that enter is pressed.
		if(UnityEngine.Input.GetKeyDown("enter"))
			Sauver();
	}

	public static void Start ()
	{
		ennemisTuesCle = "Ennemis tues";
		monstresTuesCle = "Monstres tues";
		humanoidesTuesCle = "Humanoides tues";
		elementairesTuesCle = "Elementaires tues";
		ennemisDesintegresCle = "Ennemis desintegres";
		RecupererInfos();

	}
	
	public static void RecupererInfos ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every total starts at
		// zero.
		nombreDEnnemisTues = UnityEngine.PlayerPrefs.GetInt(ennemisTuesCle);
		nombreDeMonstresTues = UnityEngine.PlayerPrefs.GetInt(monstresTuesCle);
		nombreDHumanoidesTues = UnityEngine.PlayerPrefs.GetInt(humanoidesTuesCle);
		nombreDElementairesTues = UnityEngine.PlayerPrefs.GetInt(elementairesTuesCle);
		nombreDEnnemisDesintegres = UnityEngine.PlayerPrefs.GetInt(ennemisDesintegresCle);
	}
	
	public static void EstTue (string type, bool desintegre, string typeDegats)
	{
		
		// Each kill adds to exactly one of these two totals, so the number of kills equals
		// desintegres plus tues.
		if(desintegre)
			nombreDEnnemisDesintegres ++;
		else
			nombreDEnnemisTues ++;
		
		
		// A type that matches none of the three tags changes only the total chosen above.
		if (type == CONSTANTES.TAGHUMANOIDE)
		{
			nombreDHumanoidesTues ++;
		}
		else if(type == CONSTANTES.TAGMONSTRE)
		{
			nombreDeMonstresTues ++;
		}
		else if(type == CONSTANTES.TAGELEMENTAIRE)
		{
			nombreDElementairesTues ++;
		}
	}
	
	static void Sauver ()
	{
		UnityEngine.PlayerPrefs.SetInt(ennemisTuesCle, nombreDEnnemisTues);
		UnityEngine.PlayerPrefs.SetInt(monstresTuesCle, nombreDeMonstresTues);
		UnityEngine.PlayerPrefs.SetInt(humanoidesTuesCle, nombreDHumanoidesTues);
		UnityEngine.PlayerPrefs.SetInt(elementairesTuesCle, nombreDElementairesTues);
		UnityEngine.PlayerPrefs.SetInt(ennemisDesintegresCle, nombreDEnnemisDesintegres);
	}
	
	
}

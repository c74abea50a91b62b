/// <summary>
/// Keeps three parallel arrays indexed by achievement number: unlocked flags, trigger values and
/// current values. CreerHautsFaitsVides or SetTousLesHautsFaits must run before SetFaireHautFait or
/// GetHautFait, because those two index the flag array. The setters swap in whole arrays without
/// checking that their lengths agree.
/// </summary>
public static class HautsFaits
{
	[System.NonSerialized]private static bool[] hautsFaits;
	[System.NonSerialized]private static float[] valeursDeclenchementHautsFaits;
	[System.NonSerialized]private static float[] valeursActuellesHautsFaits;

	public static void SetFaireHautFait(int niveau, bool valeur)
	{
		UnityEngine.Debug.Log("Je fais un haut-Fait !!!!!");
		if (niveau < hautsFaits.Length)
			hautsFaits [niveau] = valeur;
		else 
			UnityEngine.Debug.Log("probleme de taille des hauts faits");
	}

	public static bool GetHautFait(int indice)
	{
		// An index outside the array is logged and returns false, the same answer as a locked
		// achievement.
		if (indice < hautsFaits.Length && indice >= 0)
			return hautsFaits [indice];
		else
		{
			UnityEngine.Debug.Log("probleme de taille des hauts faits");
			return false;
		}
	}

	/// <summary>
	/// Keeps the caller's array itself, so later writes by the caller show up here, and
	/// GetTousLesHautsFaits hands out that same array.
	/// </summary>
	public static void SetTousLesHautsFaits(bool[] nouveauxHautsFaits)
	{
		hautsFaits = nouveauxHautsFaits;
	}

	public static bool[] GetTousLesHautsFaits()
	{
		return hautsFaits;
	}

	public static void SetValeursDeclenchementHautsFaits(float[] nouveauxValeursDeclenchementHautsFaits)
	{
		valeursDeclenchementHautsFaits = nouveauxValeursDeclenchementHautsFaits;
	}

	public static float[] GetValeursDeclenchementHautsFaits()
	{
		return valeursDeclenchementHautsFaits;
	}

	public static void SetValeursActuellesHautsFaits(float[] nouveauxValeursActuellesHautsFaits)
	{
		valeursActuellesHautsFaits = nouveauxValeursActuellesHautsFaits;
	}
	
	public static float[] GetValeursActuellesHautsFaits()
	{
		return valeursActuellesHautsFaits;
	}
	
	public static void  CreerHautsFaitsVides (int taille)
	{
		hautsFaits = new bool[taille];
		valeursDeclenchementHautsFaits = new float[taille];
		valeursActuellesHautsFaits = new float[taille];
		
		// new already fills a bool array with false and a float array with 0, so this loop sets
		// the same values again.
		for (int i=0; i<taille; i++)
		{
			hautsFaits[i] = false;
			valeursDeclenchementHautsFaits[i] = 0;
			valeursActuellesHautsFaits[i] = 0;
		}

	}
}

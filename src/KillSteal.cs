using UnityEngine;

[System.Serializable]
public class KillSteal : MonoBehaviour {

	/*Ce script gère le pouvoir de Kill Steal. 
	 * En déclanchant son pouvoir sur un ennemi, il va regarder s'il n'y a pas un ennemi plus faible que lui à proximité,
	 *et va alors tuer cet ennemi*/
	
	public float pourcentageDeViePourAgir; //Pourcentage de vie en dessous duquel l'ennemi sera sacrifié
	public float porteeDuVolDeKill; //La portée de son skill sera la même que la portée effective de la tour
	public string[] listeTagsEnnemisIgnores; //Les ennemis avec des tags présents dans cette liste ne seront pas sacrifiés
	
	public void Start()
	{
		// Start keeps any list set in the Inspector and only creates an empty one when none
		// is set.
		if(listeTagsEnnemisIgnores == null)
			listeTagsEnnemisIgnores = new string[0]; //On initialise cette liste avec un tableau vide
 	}
	/// <summary>
	/// Kills at most one enemy per call: the first one in range whose life is below the threshold.
	/// </summary>
	public void Fire(GameObject ennemi)
	{
		
		
		GameObject[] listeEnnemis = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject, porteeDuVolDeKill, listeTagsEnnemisIgnores);
		
		
		if(listeEnnemis != null)
		{
			EnnemiGenerique scriptEnnemi = null;
			
			foreach(GameObject ennemiEnCours in listeEnnemis) //On parcours la liste des ennemis à portée...
			{
				scriptEnnemi = (EnnemiGenerique)ennemiEnCours.GetComponent(typeof(EnnemiGenerique)); //...on récupère le scriptEnnemiGenerique...
				
				// pourcentageDeViePourAgir is compared as a fraction, not a percentage. For
				// example 0.25 with vieMax 200 acts only when vie is under 50.
				if(scriptEnnemi.vie < scriptEnnemi.vieMax * pourcentageDeViePourAgir) //...si l'ennemi sur lequel on boucle actuellement a un pourcentage de vie en dessous de celui choisi
				{
						// SendMessage with no options throws if no component handles Desintegre.
						ennemiEnCours.SendMessage("Desintegre"); //...on envoit un message à ennemiEnCours lui disant de se désintégrer (pas un choix esthétique mais technique)
						break; //...et on casse la boucle puisqu'il n'y a besoin que d'un seul sacrifice par Fire
				}
			}
		}
	}
}

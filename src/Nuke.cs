using UnityEngine;
using System.Collections;

[System.Serializable]
public class Nuke : TourelleGenerique
{

	/*Cette tourelle est la NUCLEAAAAIRE*/

	public GameObject nukeExplosion; //Explosion atomique générée, doit contenir un EffetDeZone.
	public float tempsAvantFinExplosion; //Temps avant la fin de l'effet missile et la véritable explosion
	public float rayonDAction; //Rayon de l'action de l'explosion
	private Vector3 zoneDeDestination; //Stocke la position du missile pour ne pas avoir de problèmes d'ennemis morts.
	
	

	
	
	/// <summary>
	/// ennemi must not be null: its position is read right away, unlike the other towers, which
	/// check it first.
	/// </summary>
	public override IEnumerator Fire(GameObject ennemi) //ennemi = ennemi ciblé par la tour actuellement
	{
		 
		Recharger(true);
		

		// The position is copied now, so the missile still flies to that spot if the enemy dies
		// during the delay.
		zoneDeDestination = ennemi.gameObject.transform.position;
		
		
		
		// Waits 10 frames, not a fixed time. The delay therefore changes with the frame rate.
		for(int i = 0; i < 10; i++) //Cette boucle sert juste à attendre 10 frames avant le lancement du missile
		{
			yield return null;	
		}
		
		
		//Création du projectile et attribution des paramètres
		GameObject projectile = (GameObject)Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity);
		
		projectile.AddComponent(typeof(EffetDeZoneProjectile));
		
	
		EffetDeZoneProjectile scriptProjectile = (EffetDeZoneProjectile) projectile.GetComponent(typeof(EffetDeZoneProjectile));
		
		scriptProjectile.positionAAtteindre = zoneDeDestination;
		scriptProjectile.vitesse = vitesseProjectile;
		scriptProjectile.rayonDAction = rayonDAction;
		scriptProjectile.listeTagsEnnemisIgnores = listeTagsEnnemisIgnores;
		scriptProjectile.type = type;
		scriptProjectile.nukeDegatsMinMagique = degatsMinMagique;
		scriptProjectile.nukeDegatsMaxMagique = degatsMaxMagique;
		scriptProjectile.nukeDegatsMinPhysique = degatsMinPhysique;
		scriptProjectile.nukeDegatsMaxPhysique = degatsMaxPhysique;
		// The critical chance is cut to an int here, so 12.9 becomes 12.
		scriptProjectile.nukeChanceDeCritique = (int)chanceDeCritique;
		scriptProjectile.nukeAugmentationDeDegatsDeCritique = augmentationDeDegatsDeCritique;
		scriptProjectile.typeAction = "Nuke";
		scriptProjectile.nukeExplosion = nukeExplosion;
		scriptProjectile.nukeTempsAvantFinExplosion = tempsAvantFinExplosion;
		
			
		// The recharge wait starts after the 10 frames, so each cycle is longer by that delay.
		yield return new WaitForSeconds (tempsEntreDeuxActions); //Rechargement des tours
		Recharger(false);
	}
}

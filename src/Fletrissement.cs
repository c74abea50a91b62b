/*
 * Fires a slowing projectile at the target: it spawns the projectile prefab, attaches a
 * Projectile, hands it the target, slow duration, slow percentage and the "slow" action, then
 * stays in reload for tempsEntreDeuxActions.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fletrissement : TourelleGenerique 
{	
	public float dureeRalentissement;
	public float pourcentageRalentissement;
	
	public override IEnumerator Fire(GameObject ennemi)
	{
		if(ennemi)
		{
			Recharger(true);
			GameObject projectile = (GameObject)Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity);
			Projectile scriptProjectile = (Projectile) projectile.AddComponent(typeof(Projectile));
			scriptProjectile.ennemiAToucher = ennemi;
			scriptProjectile.fletrissementDureeRalentissement = dureeRalentissement;
			scriptProjectile.fletrissementPourcentageRalentissement = pourcentageRalentissement;
			scriptProjectile.typeAction = "slow";
			scriptProjectile.type = type;
			scriptProjectile.vitesse = vitesseProjectile;
		}
		
		// The wait and Recharger(false) still run when no target was given.
		yield return new WaitForSeconds (tempsEntreDeuxActions);
		Recharger(false);
		
	}


	
}

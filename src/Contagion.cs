/*
 * Turret that fires a projectile carrying contagion settings at a target. Fire enters reload,
 * spawns the projectile at the turret and fills in its fields, then waits tempsEntreDeuxActions
 * before leaving reload.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Contagion : TourelleGenerique {
	public int degatsParTics;
	public float dureeEntreTics;
	public int nombreDeTics;
	
	public override IEnumerator Fire(GameObject ennemi) {
		if((ennemi)) {
			Recharger(true);
			GameObject projectile = ((GameObject)(Object.Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity)));
			projectile.AddComponent(typeof(Projectile));
			Projectile scriptProjectile = ((Projectile)(projectile.GetComponent(typeof(Projectile))));
			scriptProjectile.ennemiAToucher = ennemi;
			scriptProjectile.contagionDegatsParTics = degatsParTics;
			scriptProjectile.contagionDureeEntreTics = dureeEntreTics;
			scriptProjectile.contagionNombreDeTics = nombreDeTics;
			scriptProjectile.typeAction = "contagion";
			scriptProjectile.type = type;
			scriptProjectile.vitesse = vitesseProjectile;
			// Magic impact damage is rolled once per shot; for example a roll of 14.6 between 10
			// and 20 rounds to 15.
			scriptProjectile.degatsMagiques = (int)Mathf.Round(Random.Range(degatsMinMagique, degatsMaxMagique));
		}
		yield return new WaitForSeconds(tempsEntreDeuxActions);
		Recharger(false);
	}
}

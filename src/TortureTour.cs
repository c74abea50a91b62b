/*
 * Fires a torture projectile at a target and carries the torture settings to it. Fire copies the
 * stack count, interval, per-stack losses and infamy gain, plus summed magic and physical damage
 * bounds, onto a Projectile component tagged "torture", and holds the tower in reload for
 * tempsEntreDeuxActions.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TortureTour : TourelleGenerique
{
	public bool tortureDefinitive;
	public float nombreDeStacks;
	public float dureeEntreLesStacks;
	public float gainDInfamiePourcentageStack;
	public float perteVitessePourcentageStack;
	public float perteResStack;
	public float perteRegenPourcentageStack;
	public float perteArmureStack;
	
	public override IEnumerator Fire(GameObject ennemi)
	{
		if(ennemi)
		{
			// Setting the shared reload flag first stops the base Update from calling Tirer again
			// while this coroutine waits.
			Recharger(true);
			var projectile = (GameObject)Instantiate(projectileGenerique, this.gameObject.transform.position, Quaternion.identity);
			projectile.AddComponent(typeof(Projectile));
			Projectile scriptProjectile = (Projectile) projectile.GetComponent(typeof(Projectile));
			scriptProjectile.ennemiAToucher = ennemi;
			scriptProjectile.vitesse = vitesseProjectile;
			scriptProjectile.type = type;
			//infos speciale nécromancer//
			scriptProjectile.tortureDureeEntreLesStacks = dureeEntreLesStacks;
			scriptProjectile.tortureDefinitive = tortureDefinitive;
			scriptProjectile.tortureGainDInfamiePourcentageStack = gainDInfamiePourcentageStack;
			scriptProjectile.torturePerteVitessePourcentageStack = perteVitessePourcentageStack;
			scriptProjectile.torturePerteResStack = perteResStack;
			scriptProjectile.torturePerteRegenPourcentageStack = perteRegenPourcentageStack;
			scriptProjectile.torturePerteArmureStack = perteArmureStack;
			scriptProjectile.tortureNombreDeStacks = nombreDeStacks;
			// Minimum and maximum are each the magic value plus the physical value, so mins 3 and
			// 5 give 8.
			scriptProjectile.tortureDegatsMin = degatsMinMagique + degatsMinPhysique;
			scriptProjectile.tortureDegatsMax = degatsMaxMagique + degatsMaxPhysique;
			scriptProjectile.typeAction = "torture";
		}
		
		// Unlike the base Fire, the wait and the reload reset run even when the target is already
		// gone.
		yield return new WaitForSeconds(tempsEntreDeuxActions);
		Recharger(false);
	}
	
}

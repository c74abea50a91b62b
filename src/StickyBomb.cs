/*
 * A turret that fires a sticky-bomb projectile at an enemy and then waits out its cooldown. Fire
 * marks the turret as reloading and spawns the generic projectile at the turret. It then attaches
 * a Projectile and hands over the physical and Nexus damage bounds, the fuse delay, the blast
 * radius, the ignored tags and the explosion prefab, under the "stickyBomb" action.
 */
using System;
using UnityEngine;

[Serializable]
public class StickyBomb : TourelleGenerique
{
    /// <summary>
    /// Blast radius passed to the projectile for the shock wave.
    /// </summary>
    public float distanceDeLOndeDeChoc;

    public float degatsMinNexus;

    public float degatsMaxNexus;

    /// <summary>
    /// Fuse delay passed on, counted from when the bomb starts on its target.
    /// </summary>
    public float tempsAvantBoom;

    public GameObject explosion;

    public StickyBomb()
    {
    }

    public override System.Collections.IEnumerator Fire(GameObject ennemi)
    {
        // With no enemy, no projectile is made, but the cooldown still runs and ends with
        // Recharger(false).
        if ((bool)ennemi)
        {
            Recharger(true);
            var projectile = (GameObject)Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity);
            projectile.AddComponent(typeof(Projectile));
            var scriptProjectile = (Projectile)projectile.GetComponent(typeof(Projectile));
            scriptProjectile.ennemiAToucher = ennemi;
            scriptProjectile.vitesse = vitesseProjectile;
            scriptProjectile.stickyBombDegatsMinPhysique = degatsMinPhysique;
            scriptProjectile.stickyBombDegatsMaxPhysique = degatsMaxPhysique;
            scriptProjectile.stickyBombDegatsMinNexus = degatsMinNexus;
            scriptProjectile.stickyBombDegatsMaxNexus = degatsMaxNexus;
            scriptProjectile.type = type;
            scriptProjectile.typeAction = "stickyBomb";
            scriptProjectile.stickyBombTempsAvantBoom = tempsAvantBoom;
            scriptProjectile.stickyBombDistanceDeLOndeDeChoc = distanceDeLOndeDeChoc;
            scriptProjectile.stickyBombListeTagsEnnemisIgnores = listeTagsEnnemisIgnores;
            scriptProjectile.stickyBombExplosion = explosion;
        }

        yield return new WaitForSeconds(tempsEntreDeuxActions);
        Recharger(false);
    }
}

/*
 * A turret that fires a parasite-damage-over-time projectile at an enemy and then waits out its
 * cooldown. Fire marks the turret as reloading and spawns the generic projectile. It then
 * configures it under the "stickyDot" action with the magic damage bounds, spread range, tick
 * count, tick interval and ignored tags.
 */
using System;
using UnityEngine;

[Serializable]
public class StickyDot : TourelleGenerique
{
    /// <summary>
    /// Radius within which the damage over time can jump to another enemy.
    /// </summary>
    public float porteeFilage;

    public int nombreDIterations;

    public float dureeEntreIterations;

    public StickyDot()
    {
    }

    public override System.Collections.IEnumerator Fire(GameObject ennemi)
    {
        // Without an enemy, the cooldown still runs.
        if ((bool)ennemi)
        {
            Recharger(true);
            var projectile = (GameObject)Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity);
            projectile.AddComponent(typeof(Projectile));
            var scriptProjectile = (Projectile)projectile.GetComponent(typeof(Projectile));
            scriptProjectile.ennemiAToucher = ennemi;
            scriptProjectile.vitesse = vitesseProjectile;
            scriptProjectile.stickyDotListeTagsEnnemisIgnores = listeTagsEnnemisIgnores;
            scriptProjectile.stickyDotPorteeFilage = porteeFilage;
            scriptProjectile.stickyDotDegatsMin = degatsMinMagique;
            scriptProjectile.stickyDotDegatsMax = degatsMaxMagique;
            scriptProjectile.type = type;
            scriptProjectile.typeAction = "stickyDot";
            scriptProjectile.stickyDotNombreDIterations = nombreDIterations;
            scriptProjectile.stickyDotDureeEntreIterations = dureeEntreIterations;
        }

        yield return new WaitForSeconds(tempsEntreDeuxActions);
        Recharger(false);
    }
}

/*
 * A turret firing homing Projectiles set to "ricochet". For a live target, Fire marks reloading,
 * spawns projectileGenerique, adds a Projectile and copies in type, speed, magic damage range and
 * bounce settings. It then waits tempsEntreDeuxActions before clearing the reload state. The wait
 * also runs when the target is null.
 */
using System.Collections;

using UnityEngine;

public class Ricochet : TourelleGenerique
{
    public float portee;
    public float pourcentageAttenuation;
    public int nombreRicochetsMax;
    public float tempsAvantRicochage;

    public override IEnumerator Fire(GameObject ennemi)
    {
        if (ennemi)
        {
            Recharger(true);

            var projectile = (GameObject)Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity);

            // The fields below are set in the same frame, before the projectile's Start runs, so
            // Start sees the target.
            projectile.AddComponent(typeof(Projectile));

            var scriptProjectile = (Projectile)projectile.GetComponent(typeof(Projectile));

            scriptProjectile.ennemiAToucher = ennemi;
            scriptProjectile.typeAction = "ricochet";
            scriptProjectile.type = type;
            scriptProjectile.vitesse = vitesseProjectile;
            scriptProjectile.ricochetDegatsMinMagique = degatsMinMagique;
            scriptProjectile.ricochetDegatsMaxMagique = degatsMaxMagique;
            scriptProjectile.ricochetListeTagsEnnemisIgnores = listeTagsEnnemisIgnores;

            scriptProjectile.ricochetPourcentageAttenuation = pourcentageAttenuation;
            scriptProjectile.ricochetNombreRicochetsMax = nombreRicochetsMax;
            scriptProjectile.ricochetTempsAvantRicochage = tempsAvantRicochage;
            scriptProjectile.ricochetPortee = portee;
            // Stores the firing time, read later by the projectile's ricochet setup.
            scriptProjectile.ricochetTempsDuRicochet = Time.fixedTime;

        }

        yield return new WaitForSeconds(tempsEntreDeuxActions);

        Recharger(false);
    }
}

/*
 * Stuns and slows every target within rayonDuSplash of the hit enemy. Each target gets
 * BloquerEnnemi for dureeStun, plus a speed multiplier.
 */
using System;
using UnityEngine;

[Serializable]
public class StunSlowSpash : MonoBehaviour
{
    public float dureeStun;

    public float dureeReducVitesse;

    public float pourcentageReducVitesse;

    public float rayonDuSplash;

    public string[] listeTagsEnnemisIgnores;

    public StunSlowSpash()
    {
    }

    public virtual void Fire(GameObject ennemi)
    {
        // The search is centered on the hit enemy, not on the tower.
        var cibles = LesListesTransScripts.CalculCiblesAPorteeGO(ennemi, rayonDuSplash, listeTagsEnnemisIgnores);
        foreach (var cible in cibles)
        {
            ActionTour(cible);
        }
    }

    private void ActionTour(GameObject cible)
    {
        if ((bool)cible)
        {
            var scriptEnnemi = (EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique));
            StartCoroutine_Auto(scriptEnnemi.BloquerEnnemi(dureeStun));
            // The slow covers the stun and then its own duration. For example, 40% with a 2 s stun
            // and 3 s slow gives ×0.6 for 5 s.
            scriptEnnemi.ModifCaracs("Vitesse", "mult", 1 - pourcentageReducVitesse / 100, dureeReducVitesse + dureeStun);
        }
    }

    public void Main()
    {
    }
}

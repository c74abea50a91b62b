/*
 * Turns an enemy into one hop of a chain hit. Each hop deals rounded magic damage, spawns effects,
 * waits, then shrinks both damage bounds by the attenuation percent. It then passes the chain to
 * the nearest other enemy by adding a new copy of this component there, copying its settings, and
 * removing itself. Ricoche only raises a flag, and Update turns that flag into the Suivant
 * coroutine. This lets whoever adds the component fill its fields before the hop runs.
 */
using System;
using UnityEngine;

[Serializable]
public class RicochetCoup : MonoBehaviour
{
    public float degatMin;

    public float degatMax;

    /// <summary>
    /// Hop index, given by the creator. Each spawned copy gets one more, and the value 1 also adds
    /// the raised effect.
    /// </summary>
    public int indiceRicochet;

    /// <summary>
    /// Percent removed from both damage bounds after each hop. For example, 20 keeps 80%.
    /// </summary>
    public float pourcentageAttenuation;

    public int nombreRicochetsMax;

    private GameObject ennemiLePlusProche;

    public float portee;

    public string[] listeTagsEnnemisIgnores;

    public float tempsAvantRicochage;

    /// <summary>
    /// Each spawned copy gets the Time.fixedTime of the moment it was created.
    /// </summary>
    public float tempsDuRicochet;

    /// <summary>
    /// Set by Ricoche and cleared by Update, so one call starts exactly one Suivant run.
    /// </summary>
    public bool goSuivant;

    public RicochetCoup()
    {
    }

    /// <summary>
    /// Deferring to Update means the coroutine starts on a later frame, after the creator has set
    /// every field on a fresh copy.
    /// </summary>
    public virtual void Ricoche()
    {
        goSuivant = true;
    }

    public virtual void Update()
    {
        if (goSuivant)
        {
            // Cleared before starting the coroutine so the next frame does not start a second one.
            goSuivant = false;
            StartCoroutine_Auto(Suivant());
        }
    }

    private System.Collections.IEnumerator Suivant()
    {
        // Rolled from the current bounds, which earlier hops have already attenuated.
        var degatsMagiques = Mathf.Round(UnityEngine.Random.Range(degatMin, degatMax));
        var scriptEnnemigenerique = (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
        // Only index 1 gets the raised effect, parented so it follows the enemy. The ground effect
        // below spawns for every hop and is left unparented.
        if (indiceRicochet == 1)
        {
            var mVCPath = "Effets/Effet_mortvenuduciel";
            var prefabMVC = (GameObject)Resources.Load(mVCPath, typeof(GameObject));
            var effetMVC = (GameObject)Instantiate(prefabMVC, transform.position + new Vector3(0, 2, 0), Quaternion.identity);
            effetMVC.transform.parent = transform;
        }

        var mVCPath2 = "Effets/Effet_mortvenuducielSol";
        var prefabMVC2 = (GameObject)Resources.Load(mVCPath2, typeof(GameObject));
        var effetMVC2 = (GameObject)Instantiate(prefabMVC2, transform.position, Quaternion.identity);
        scriptEnnemigenerique.DegatsMagique(degatsMagiques, CONSTANTES.MORT);
        // Damage lands first, and this wait only delays the next hop.
        yield return new WaitForSeconds(tempsAvantRicochage);
        // With 20% and bounds 10 and 15, the new bounds are round(8) = 8 and round(12) = 12. These
        // apply to the next hop only.
        degatMin = Mathf.Round(degatMin * (1 - pourcentageAttenuation / 100));
        degatMax = Mathf.Round(degatMax * (1 - pourcentageAttenuation / 100));
        // With a max of 3, index 1 spreads (2 < 3) and index 2 stops (3 < 3 is false). If nothing
        // spreads, this component stays on the enemy.
        if (indiceRicochet + 1 < nombreRicochetsMax)
        {
            ennemiLePlusProche = LesListesTransScripts.CalculCibleLaPlusProche(gameObject, portee, listeTagsEnnemisIgnores);
            if ((bool)ennemiLePlusProche)
            {
                // The copy gets the attenuated bounds and the next index, so the chain always
                // moves forward and weakens.
                var scriptRicochet = (RicochetCoup)ennemiLePlusProche.AddComponent(typeof(RicochetCoup));
                scriptRicochet.degatMin = degatMin;
                scriptRicochet.degatMax = degatMax;
                scriptRicochet.indiceRicochet = indiceRicochet + 1;
                scriptRicochet.pourcentageAttenuation = pourcentageAttenuation;
                scriptRicochet.nombreRicochetsMax = nombreRicochetsMax;
                scriptRicochet.portee = portee;
                scriptRicochet.listeTagsEnnemisIgnores = listeTagsEnnemisIgnores;
                scriptRicochet.tempsAvantRicochage = tempsAvantRicochage;
                scriptRicochet.tempsDuRicochet = Time.fixedTime;
                scriptRicochet.Ricoche();
                // Removal happens only after a successor exists, so the chain is handed over
                // rather than dropped.
                Destroy((RicochetCoup)gameObject.GetComponent(typeof(RicochetCoup)));
            }
        }
    }

    
    public void Main()
    {
    }
}

/*
 * A turret that never shoots: Update and Fire do nothing. RendreInfamieCout instead refunds a
 * percentage of a given cost as bonus infamy and shows a visual above the tower, unless the tower
 * is disabled.
 */
using System.Collections;

using UnityEngine;

public class RendreInfamie : TourelleGenerique
{
    GestionDesRessourcesIle scriptGestionnaireRessources;
    public int pourcentageRendu;
    public GameObject gainInfamieVisible;


    public override IEnumerator Start()
    {
        // The base Start runs as its own coroutine without being awaited, so the manager lookup
        // happens immediately.
        StartCoroutine(base.Start());
        scriptGestionnaireRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
        yield break;
    }

    public override void Update()
    {

    }

    //Desactive le comportement originel de fire
    public override IEnumerator Fire(GameObject ennemiQueJeMEnFous)
    {
        yield break;
    }

    public virtual void RendreInfamieCout(int cout)
    {
        if (!GetTourDesactivee())
        {
            // Integer math with the product taken first: a cost of 75 at 30% gives 2250 / 100 =
            // 22, and a cost of 5 at 10% gives 0.
            var sommeGagnee = cout * pourcentageRendu / 100;

            scriptGestionnaireRessources.GainInfamieParBonus(sommeGagnee);

            JoueurGainInfamie(sommeGagnee);
        }
    }

    private void JoueurGainInfamie(int valeur)
    {

        // The infamy visual spawns 10 units above the tower, with its material picked by
        // ChoixMatiere from the amount.
        var spawnPos = transform.position + new Vector3(0, 10, 0);

        var bonusGO = (GameObject)Instantiate(gainInfamieVisible, spawnPos, Quaternion.identity);

        var matiere = (GestionMatiereInfamie)bonusGO.GetComponent(typeof(GestionMatiereInfamie));
        matiere.ChoixMatiere(valeur);
    }
}

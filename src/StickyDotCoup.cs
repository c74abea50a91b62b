/*
 * Parasite damage over time on an enemy. Start finds the parasite icon child and launches
 * EnvoyerLeDot. That method rolls one damage value, hands it to the enemy's DotBrut coroutine, and
 * flashes the icon once per interval. It then destroys the icon and this component. CompALaMort
 * spreads a fresh copy to the first other enemy in porteeFilage that does not already carry one.
 * It first creates the icon as a child of that enemy, so the new copy's Start finds it.
 */
using System;
using UnityEngine;

[Serializable]
public class StickyDotCoup : MonoBehaviour
{
    public string[] listeTagsEnnemisIgnores;

    public float porteeFilage;

    public float degatsMin;

    public float degatsMax;

    public string type;

    public int nombreDIterations;

    public float dureeEntreIterations;

    /// <summary>
    /// The icon child found in Start, shown during ticks and destroyed at the end.
    /// </summary>
    private GameObject effetParasite;

    public StickyDotCoup()
    {
    }

    public virtual void Start()
    {
        // Keeps the assigned ignore list, here and on every copy it spreads to; only a missing
        // one becomes empty.
        if (listeTagsEnnemisIgnores == null)
            listeTagsEnnemisIgnores = new string[0]{};
        // Unity names instantiated objects with "(Clone)", so this finds the icon that CompALaMort
        // parents under the enemy before adding the component.
        effetParasite = transform.FindChild("EffetParasite(Clone)").gameObject;
        StartCoroutine_Auto(EnvoyerLeDot());
    }

    public virtual void CompALaMort()
    {
        Debug.Log("Dans Comp A La Mort de StickyDot");
        GameObject ennemi = null;
        // Searches around this carrier with the same range and ignored tags that each copy
        // inherits.
        var cibles = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject, porteeFilage, listeTagsEnnemisIgnores);
        for (var i = 0; i < cibles.Length; i++)
        {
            ennemi = cibles[i];
            // Skips the carrier itself and any enemy already infected, so each enemy holds at most
            // one copy. The break limits each call to one new host.
            if (ennemi.GetInstanceID() != gameObject.GetInstanceID() && !(StickyDotCoup)ennemi.GetComponent(typeof(StickyDotCoup)))
            {
                //CALCUL POSITION DE L'ICONE SPAWN
                //INSTANCIATION DE EFFET 
                string parasitePath = "Effets/EffetParasite";
                GameObject prefabParasite = (GameObject)Resources.Load(parasitePath, typeof(GameObject));
                // Placed 2 units above the enemy's estimated height from CalculTailleY.
                GameObject effetParasite = (GameObject)Instantiate(prefabParasite, ennemi.transform.position + new Vector3(0,  CalculTailleY(ennemi)+2 , 0), Quaternion.identity);
                effetParasite.transform.parent = ennemi.transform;
                ((DureeDeVie)effetParasite.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = nombreDIterations*dureeEntreIterations;
                // Copied settings only take effect in the new copy's Start, which runs after this
                // method returns.
                var affGoScript = (StickyDotCoup)ennemi.AddComponent(typeof(StickyDotCoup));
                affGoScript.listeTagsEnnemisIgnores = listeTagsEnnemisIgnores;
                affGoScript.porteeFilage = porteeFilage;
                affGoScript.degatsMin = degatsMin;
                affGoScript.degatsMax = degatsMax;
                affGoScript.type = type;
                affGoScript.nombreDIterations = nombreDIterations;
                affGoScript.dureeEntreIterations = dureeEntreIterations;
                break;
            }
        }
    }

    private System.Collections.IEnumerator EnvoyerLeDot()
    {
        // One roll, rounded and cast to int, is used for every tick.
        var degats = Mathf.Round(UnityEngine.Random.Range(degatsMin, degatsMax));
        var scriptEnnemiGenerique = (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
        // DotBrut runs as a coroutine owned by this component, so its lifetime is tied to this
        // component.
        StartCoroutine_Auto(scriptEnnemiGenerique.DotBrut((int)degats, nombreDIterations, dureeEntreIterations));
        // Runs nombreDIterations - 1 times. With 5, there are 4 icon flashes and 4 waits before
        // removal. With 1 or less, the component is removed at once.
        for (var i = 0; i < nombreDIterations - 1; i++)
        {
            StartCoroutine_Auto(AfficherIcone());
            yield return new WaitForSeconds(dureeEntreIterations);
        }

        StopperStickyDot();
    }

    private void StopperStickyDot()
    {
        Destroy(effetParasite);
        Destroy((StickyDotCoup)gameObject.GetComponent(typeof(StickyDotCoup)));
    }

    /// <summary>
    /// Shows the icon for DUREEAFFICHAGEEFFET seconds, hides it, then drops an unparented poison
    /// effect 2 units above the carrier.
    /// </summary>
    private System.Collections.IEnumerator AfficherIcone()
    {
        if ((bool)effetParasite)
        {
            effetParasite.SetActive(true);
            yield return new WaitForSeconds(CONSTANTES.DUREEAFFICHAGEEFFET);
            effetParasite.SetActive(false);
            string poisonPath = "Effets/EffetPoison";
            GameObject prefabPoison = (GameObject)Resources.Load(poisonPath, typeof(GameObject));
            GameObject effetPoison = (GameObject)Instantiate(prefabPoison, transform.position + new Vector3(0, 2, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// Estimates height as the mesh bounds height times the object's own local y scale. For
    /// example, 1.8 × 2 = 3.6, which puts the icon at 5.6.
    /// </summary>
    private float CalculTailleY(GameObject objet)
    {
        var skinnedMeshRenderer = (SkinnedMeshRenderer)objet.GetComponentInChildren(typeof(SkinnedMeshRenderer));
        //SI PAS RENDERER RETOURNE 0
        if ((bool)skinnedMeshRenderer)
        {
            //VARIABLE DE MESH = renderer.mesh
            var mesh = skinnedMeshRenderer.sharedMesh;
            //SI PAS DE MESH RETOURNE 0
            if ((bool)mesh)
            {
                //MES = VARIABLE.MESH.taille
                var mes = mesh.bounds.size;

                //SCALE = objet.TRANSFORM.localScale
                var scale = objet.transform.localScale;

                //RETOURN SCALE.y * MESH.y
                return mes.y * scale.y;
            } 
        }
        // Returns 0 when there is no skinned renderer or no mesh, so the icon then sits just 2
        // units up.
        return 0;
    }

    
    public void Main()
    {
    }
}

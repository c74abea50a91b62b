/*
 * A bomb stuck to an enemy that explodes exactly once. It goes off when the fuse set in Start runs
 * out, or earlier when CompALaMort is called. The explosion spawns the explosion prefab and deals
 * a separately rolled physical damage to each target within the blast radius. The component then
 * removes itself, and the aBoom flag stops a second explosion in between.
 */
using System;
using UnityEngine;

[Serializable]
public class StickyBombCoup : MonoBehaviour
{
    public float distanceDeLOndeDeChoc;

    public float degatsMin;

    public float degatsMax;

    public float degatsMinNexus;

    public float degatsMaxNexus;

    public string type;

    public string[] listeTagsEnnemisIgnores;

    public float tempsAvantBoom;

    public GameObject explosion;

    private float tempsDuBoom;

    private EnnemiGenerique scriptEnnemiGenerique;

    /// <summary>
    /// Shared by the timer path and CompALaMort so that whichever comes first is the only one that
    /// explodes.
    /// </summary>
    private bool aBoom;

    public StickyBombCoup()
    {
    }

    public virtual void Start()
    {
        // Keeps the ignore list given by the creator; only a missing one becomes empty.
        if (listeTagsEnnemisIgnores == null)
            listeTagsEnnemisIgnores = new string[0]{};
        // The fuse starts at Start, not when the fields were set. With fixedTime 10 and a delay of
        // 3, it explodes on the first Update at or after 13.
        tempsDuBoom = Time.fixedTime + tempsAvantBoom;
        scriptEnnemiGenerique = (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
        aBoom = false;
    }

    public virtual void Update()
    {
        if (Time.fixedTime >= tempsDuBoom && !aBoom)
        {
            // Set before Boom so any call to CompALaMort during the explosion returns early.
            aBoom = true;
            Boom();
            EnleverStickyBombCoup();
        }
    }

    private void Boom()
    {
        var ennemisTouches = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject, distanceDeLOndeDeChoc, listeTagsEnnemisIgnores);
        EnnemiGenerique scriptEnnemi = null;
        // Spawned 5 units above the carrier and not parented, so it stays where the blast
        // happened.
        var effetBoom = (GameObject)Instantiate(explosion, gameObject.transform.position + new Vector3(0, 5, 0), Quaternion.identity);
        foreach (var ennemi in ennemisTouches)
        {
            // Skips entries that Unity reports as destroyed.
            if ((bool)ennemi)
            {
                // Each target gets its own roll, rounded to a whole number.
                var degats = Mathf.Round(UnityEngine.Random.Range(degatsMin, degatsMax));
                scriptEnnemi = (EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique));
                scriptEnnemi.DegatsPhysique(degats);
            }
        }
    }

    /// <summary>
    /// Triggers the explosion at once, for example when the carrier dies. It does nothing if the
    /// timed explosion already happened.
    /// </summary>
    public virtual void CompALaMort()
    {
        if (aBoom)
        {
            return;
        }
        aBoom = true;
        Boom();
        EnleverStickyBombCoup();
    }

    private void EnleverStickyBombCoup()
    {
        // Removes only this component, and the enemy it sits on stays.
        Destroy((StickyBombCoup)gameObject.GetComponent(typeof(StickyBombCoup)));
    }

    
    public void Main()
    {
    }
}

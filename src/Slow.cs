/*
 * Slows every enemy inside this object's trigger, at a fixed rhythm. Trigger enter and exit events
 * keep a Hashtable of enemies keyed by instance id. Update reapplies a speed multiplier to all of
 * them once each period. The period is the slow duration plus a small margin, so each slow is
 * renewed just after the previous one ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Slow : MonoBehaviour
{
    private LesListesTransScripts scriptTypes;

    /// <summary>
    /// Keyed by GetInstanceID, so enter and exit for the same object match one entry.
    /// </summary>
    private Hashtable ennemisCibles;

    /// <summary>
    /// Percent of speed removed. For example, 30 gives a multiplier of 0.7.
    /// </summary>
    public float ralentissement;

    public float dureeRalentissement;

    private float tempsBonus;

    /// <summary>
    /// Extra 0.05 s added to each period after the slow duration.
    /// </summary>
    private float chouilla;

    public Slow()
    {
    }

    public virtual void Start()
    {
        // Zero makes the first Update apply the slow at once.
        tempsBonus = 0;
        chouilla = 0.05f;
        ennemisCibles = new Hashtable();
    }

    public virtual void Update()
    {
        if (Time.fixedTime > tempsBonus)
        {
            Ralentir();
            // With a duration of 2 and fixedTime 10, the next application is at 12.05.
            tempsBonus = Time.fixedTime + dureeRalentissement + chouilla;
        }
    }

    public virtual void OnTriggerEnter(Collider objet)
    {
        if ((EnnemiGenerique)objet.GetComponent(typeof(EnnemiGenerique)))
        {
            ennemisCibles.Add(objet.gameObject.GetInstanceID(), objet.gameObject);
        }
    }

    public virtual void OnTriggerExit(Collider objet)
    {
        if ((EnnemiGenerique)objet.GetComponent(typeof(EnnemiGenerique)))
        {
            ennemisCibles.Remove(objet.gameObject.GetInstanceID());
        }
    }

    private void Ralentir()
    {
        // Loops over a copy because entries are removed inside the loop, and changing a Hashtable
        // while enumerating it throws.
        foreach (DictionaryEntry element in new Hashtable(ennemisCibles))
        {
            // Destroyed GameObjects test false in Unity, so enemies destroyed while inside the
            // trigger are dropped here.
            if (!(element.Value as GameObject))
            {
                ennemisCibles.Remove(element.Key);
                continue;
            }

            var cible = element.Value as GameObject;
            var scriptEnnemi = (EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique));
            scriptEnnemi.ModifCaracs("Vitesse", "mult", (1 - (ralentissement / 100)), dureeRalentissement);
        }
    }
    
    public void Main()
    {
    }
}

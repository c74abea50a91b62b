/*
 * Stuns the given enemy by starting its BloquerEnnemi coroutine for dureeStun seconds, run by this
 * component.
 */
using System;
using UnityEngine;

[Serializable]
public class Stun : MonoBehaviour
{
    public float dureeStun;

    public Stun()
    {
    }

    public virtual void Fire(GameObject ennemi)
    {
        var scriptEnnemi = (EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique));
        StartCoroutine_Auto(scriptEnnemi.BloquerEnnemi(dureeStun));
    }

    
    public void Main()
    {
    }
}

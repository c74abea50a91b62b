/*
 * Collects infamy pickups by trigger contact. Start caches the SpriteAme on the camera object and
 * the Nexus. When a TAGINFAMIE collider carrying EnvolDeRessources enters, a pickup not yet
 * collected notifies the Nexus, plays the sound and animation, starts the pickup's Destruction
 * coroutine and credits its infamy to the resource manager.
 */
using UnityEngine;

public class RecupInfamie : MonoBehaviour
{
    private SpriteAme scriptAnim;
    private Nexus scriptNexus;
    public AudioClip sonInfamie;

    public void Start()
    {
        scriptAnim = (SpriteAme)GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(SpriteAme));
        scriptNexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void OnTriggerEnter(Collider objet)
    {

        if (objet.gameObject.CompareTag(CONSTANTES.TAGINFAMIE))
        {
            Debug.Log("Voilou : " + objet.gameObject.name);

            var EnvolDeRessources = (EnvolDeRessources)objet.gameObject.GetComponent(typeof(EnvolDeRessources));
            if (EnvolDeRessources != null)
            {
                RecupererInfamie(EnvolDeRessources);
            }
        }

    }

    public void OnTriggerStay(Collider objet)
    {
        // Stay only logs; collection happens solely on enter.
        if (objet.gameObject.CompareTag(CONSTANTES.TAGINFAMIE))
        {
            Debug.Log("Voilou : " + objet.gameObject.name);
        }
    }



    private void RecupererInfamie(EnvolDeRessources scriptEnvolDeRessources)
    {
        // Pickups that report themselves already collected are ignored, so they credit nothing and
        // play nothing.
        if (scriptEnvolDeRessources.GetEstDejaRecuperee() == false)
        {
            scriptNexus.RecupererInfamie();

            var gainDInfamieParInfame = scriptEnvolDeRessources.GetInfamie();

            RecupInfamieSonEtImage();

            // The coroutine runs on this component, so disabling or destroying this object stops
            // it.
            StartCoroutine(scriptEnvolDeRessources.Destruction());
            var scriptGestionnaireRessources = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
            scriptGestionnaireRessources.GainInfamieParRecuperationDAmes(gainDInfamieParInfame);

        }
    }

    public void RecupInfamieSonEtImage()
    {
        // Without a clip, both the sound and the camera animation are skipped.
        if (sonInfamie)
        {
            audio.clip = sonInfamie;
            audio.Play();
            scriptAnim.JouerAnim();
        }

    }
}

/*
 * When the enemy reaches the nexus, plays an optional sound, spends nombreRessourcesAVoler of
 * infamy through the resource manager found by name in Start, and spawns the theft effect 10 units
 * above the unit.
 */
using UnityEngine;
using System;

[Serializable]
public class VolDeRessources : MonoBehaviour {

	public float nombreRessourcesAVoler;
	
	private GestionDesRessourcesIle scriptGestionDeRessources;
	
	public GameObject volPrefab;

	public AudioClip sonComp;
	public float volumeDiffComp;

	/*********************************************************/
	
	public virtual void Start() {
		// CompetenceAuNexus depends on this lookup, so Start must have run before it is called.
		scriptGestionDeRessources = GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle)) as GestionDesRessourcesIle;

		if(volumeDiffComp == 0)
			volumeDiffComp = 1;
	}
	
	public virtual void CompetenceAuNexus(){
		if (sonComp != null) {
			JouerSonComp();
		}

		scriptGestionDeRessources.DepenseInfamieParCompEnnemi(nombreRessourcesAVoler);

		Vector3 position = (transform.position + new Vector3(0,10,0));
		GameObject go = (GameObject)Instantiate(volPrefab, position, Quaternion.identity);
	}

	private void JouerSonComp() {
		// The sound plays through a separate object loaded from Resources, whose JouerSon
		// component receives the clip and the volume.
		GameObject jouerLeSon = (GameObject)Resources.Load("Effets/JoueurDeFluteau");
		GameObject go = (GameObject)Instantiate(jouerLeSon, gameObject.transform.position, Quaternion.identity);
		
		(go.GetComponent(typeof(JouerSon)) as JouerSon).son = sonComp;
		if(volumeDiffComp != 0)
		   (go.GetComponent(typeof(JouerSon)) as JouerSon).volume = volumeDiffComp*AudioListener.volume;
			
		(go.GetComponent(typeof(JouerSon)) as JouerSon).Jouer();
	}
}

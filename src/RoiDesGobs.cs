using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class RoiDesGobs : MonoBehaviour {
	
	public float distanceCanalisation;
	public float vieSupplementaire;
	public float armureSupplementaire;
	
	public float tempsAvantAssassinatGobEclaire;
	
	private EnnemiGenerique scriptEnnemiGenerique;
	
	public GameObject auraSol;
	
	public AudioClip sonComp;
	public float volumeDiffComp;

	
	/*********************************************************/

	public virtual IEnumerator Start(){
		// A zero volume is treated as unset and raised to full volume, so the sound can't be muted
		// this way.
		if(volumeDiffComp == 0)
			volumeDiffComp = 1;
			
		/* On applique les constantes de Sort */
		distanceCanalisation = CONSTANTES.DISTANCECANALISATION;
		vieSupplementaire = CONSTANTES.VIESUPPLEMENTAIRE;
		armureSupplementaire = CONSTANTES.ARMURESUPPLEMENTAIRE;
		
		/* On applique les constantes du GobEclaire */
		tempsAvantAssassinatGobEclaire = CONSTANTES.TEMPSAVANTASSASSINATGOBECLAIRE;
		
		scriptEnnemiGenerique = gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
		
		/* Si c'est un gobteur alors on le tue */
		if(gameObject.GetComponent(typeof(GobEclaire))) {
			yield return new WaitForSeconds(CONSTANTES.TEMPSAVANTASSASSINATGOBECLAIRE);
			StartCoroutine(Assassinat());
		}
		
		/* Si c'est un gob alors on le supprime */
		if(gameObject.GetComponent(typeof(Gob)) as Gob)
			Destroy(gameObject.GetComponent(typeof(Gob)));
			
		// The channelling component is added only if absent, so a unit promoted twice never
		// carries two.
		if(!(gameObject.GetComponent(typeof(CanalisationGobeline)))){
			gameObject.AddComponent(typeof(CanalisationGobeline));
		}

		CanalisationGobeline scriptCanalisationGobeline;
		scriptCanalisationGobeline = gameObject.GetComponent(typeof(CanalisationGobeline)) as CanalisationGobeline;
		scriptCanalisationGobeline.distanceCanalisation = distanceCanalisation;

		// Max and current health are raised by the same amount, so the health ratio shifts but the
		// unit loses nothing.
		scriptEnnemiGenerique.vieMax+= vieSupplementaire;
		scriptEnnemiGenerique.vie += vieSupplementaire;
		scriptEnnemiGenerique.armureDepart += armureSupplementaire;
		scriptEnnemiGenerique.armure += armureSupplementaire;
		
		// Promoted goblins get their component added at runtime with no aura set, so it is loaded
		// from Resources here.
		if(!auraSol) {
			auraSol = (GameObject)Resources.Load("Effets/AuraRoiDesGobs", typeof(GameObject));
		}
		
		GameObject monAura = (GameObject)Instantiate(auraSol, transform.position, Quaternion.identity);
		
		//on met l'aura en objet enfant de l'unite
		monAura.transform.parent=transform;
		
		//on met l'aura a la hauteur y = 0.03f par rapport a l'unite
		Vector3 positionAura = monAura.transform.localPosition;
		// The slight lift keeps the ground aura from flickering into the floor.
		positionAura.y = 0.03f;
		monAura.transform.localPosition = positionAura;
		
		// on joue le son de l'activation
		if (sonComp != null) {
			audio.PlayOneShot(sonComp, volumeDiffComp*AudioListener.volume);
		}
	}
	
	public virtual void CompALaMort() {
		/* Si un RoiDesGobs meurt alors un autre increvable en prend la place */
		GameObject[] armeeGobs = RecuperationDesMembresDeLArmeeGobeline();
		GameObject armeeGobEleveEnRoi = null;
		int random;
		
			
		// If the dying king is the only goblin left, there is nobody to promote.
		if(armeeGobs.Length == 1 && armeeGobs[0].gameObject.GetInstanceID() == gameObject.GetInstanceID()) {
			return;
		}
			
		if(armeeGobs.Length > 0) {
			// Only goblins that are not already kings can be promoted.
			List<GameObject> candidats = new List<GameObject>();
			foreach(GameObject gob in armeeGobs) {
				if(!(gob.GetComponent(typeof(RoiDesGobs)) as RoiDesGobs))
					candidats.Add(gob);
			}
			if(candidats.Count > 0) {
				// The int overload of Random.Range excludes the upper bound, so the index stays within
				// the list.
				random = (int)Mathf.Round(UnityEngine.Random.Range(0,candidats.Count));
				armeeGobEleveEnRoi = candidats[random];
				transformerGob(armeeGobEleveEnRoi);
			}
		}
	}
	
	/// <summary>
	/// Every humanoid must carry EnnemiGenerique, otherwise the army check throws.
	/// </summary>
	private GameObject[] RecuperationDesMembresDeLArmeeGobeline() {
		GameObject[] cibles = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGHUMANOIDE);
		EnnemiGenerique ennemi = null;
		UnityScript.Lang.Array listeCibles = new UnityScript.Lang.Array();
		GameObject[] listeCiblesGO; 
				
		foreach(var cible in cibles) {
			/* On garde les membres de l'armee gobeline */
			ennemi = cible.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
			
			if(ennemi.armee == CONSTANTES.ARMEEGOBELINE)
				listeCibles.Add(cible);
		}
		
		listeCiblesGO = new GameObject[listeCibles.length];
		listeCiblesGO = LesListesTransScripts.ArrayToGameObjectArray(listeCibles);
		
		return listeCiblesGO;
	}
	
	private IEnumerator Assassinat() {
		// temps d'atteindre le perso
		yield return new WaitForSeconds(tempsAvantAssassinatGobEclaire - 1);
		scriptEnnemiGenerique.vie = 0;
	}
	
	private void transformerGob(GameObject nouveauRoi) {
		// If scripts not on object add them
		if(!(nouveauRoi.GetComponent(typeof(RoiDesGobs)) as RoiDesGobs)){
			nouveauRoi.AddComponent(typeof(RoiDesGobs));
			
			// On supprime le mesh
			Mesh mesh = null;
			Material material = null;
			EnnemiGenerique uniteScript = nouveauRoi.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
			uniteScript.ChangerMesh(transform.localScale, mesh, material);
		}
	}
}

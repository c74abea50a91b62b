using UnityEngine;
using System;

[Serializable]
public class Meteore : SortGeneriqueGeneral {

	private float rayon;
	public String type;
	private float degatsMagiques;
	private float degatsPhysiques;
	public String[] listeTagsEnnemisIgnores;
	private GameObject meteoreExplosion;
	private float tempsAvantFinExplosion;
	
	public float[] rayonParNiveau;
	public float[] degatsMagiquesParNiveau;
	public float[] degatsPhysiquesParNiveau;
	public GameObject[] meteoreExplosionParNiveau;
	public float[] tempsAvantFinExplosionParNiveau;
	
	/*********************************************************/
	
	public override void Start () {
		base.Start();
		rayon = rayonParNiveau[indicePuissanceFamilleDuSort];
		degatsMagiques = degatsMagiquesParNiveau[indicePuissanceFamilleDuSort];
		degatsPhysiques = degatsPhysiquesParNiveau[indicePuissanceFamilleDuSort];
		meteoreExplosion = meteoreExplosionParNiveau[indicePuissanceFamilleDuSort];
		tempsAvantFinExplosion = tempsAvantFinExplosionParNiveau[indicePuissanceFamilleDuSort];
	}
	
	public override void Update () {
		base.Update();
	}
	
	public override void FaireAction(RaycastHit hit) {
		// Sound plays only when an AudioSource exists; base.FaireAction is not called, unlike
		// other targeted spells, so the cost is spent here.
		gestionDesRessources.DepenseInfamieParSort(cout);
		AudioSource meteore = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		if(meteore != null)
			audio.Play();
			
		/* On fait spawn le dome d'attaque */
		Vector3 position = hit.point;
		GameObject go = (GameObject)Instantiate(meteoreExplosion, position, Quaternion.identity);
		
		/* On met le script pour détruire l'objet au bout d'un temps alloué */
		go.AddComponent(typeof(DureeDeVie));
		DureeDeVie scriptDureeDeVie = go.GetComponent(typeof(DureeDeVie)) as DureeDeVie;
		scriptDureeDeVie.tempsAvantDeMourir = tempsAvantFinExplosion;
		
		/* On recupere les cibles */
		UnityScript.Lang.Array ennemisCibles = LesListesTransScripts.CalculCiblesAPortee(position, rayon, listeTagsEnnemisIgnores);
		
		// Conversion de List en GameObject []
		GameObject[] ennemisCiblesGO = null;
		ennemisCiblesGO = LesListesTransScripts.ArrayToGameObjectArray(ennemisCibles);
		/* Pour chaque ennemi */
		if(ennemisCiblesGO != null)	 {
			foreach (GameObject ennemiTouche in ennemisCiblesGO) {
				// Critters are destroyed outright instead of taking damage.
				if(ennemiTouche.tag == CONSTANTES.TAGBEBETTE) {
					ennemiTouche.SendMessage("Destruction");
				} else {
					EnnemiGenerique ennemiGenerique = ennemiTouche.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
					// On applique les dégats
					ennemiGenerique.DegatsMagique(degatsMagiques, type);
					ennemiGenerique.DegatsPhysique(degatsPhysiques);
				}
			}
		}
	}
}

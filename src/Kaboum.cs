/*
 * Runs a death-triggered shock wave when the enemy is allowed to cast. It spawns the explosion
 * with a DureeDeVie timer. It deals rounded random magic damage to each object returned by
 * CalculCiblesAPorteeGO for distanceDeLOndeDeChoc, skipping itself. When the nexus is within the
 * same radius, it starts the nexus damage coroutine.
 */
using UnityEngine;
[System.Serializable]
public class Kaboum : MonoBehaviour {
	
	//variables d'onde de choc*************
	public float distanceDeLOndeDeChoc;
	public float degatsMin;
	public float degatsMax;
	public float degatsMinNexus;
	public float degatsMaxNexus;
	public string type;
	public string[] listeTagsEnnemisIgnores;
	
	//variables pour effet graphique*******
	public GameObject explosion;
	public float tempsAvantFinExplosion;
	//*************************
	public virtual void CompALaMort(){
		//appeler a la mort du gobelin 
		EnnemiGenerique scriptEnnemi = (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
		if(scriptEnnemi.PeutLancerUnSort()){
			
			/***********************************OND DE CHOC********************************/
			GameObject[] ondeDeChoc = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject,distanceDeLOndeDeChoc,listeTagsEnnemisIgnores) ?? new GameObject[0];
			
			GameObject effetParticulaireMarquePosition;
			effetParticulaireMarquePosition = (GameObject) Instantiate(
				explosion,
				gameObject.transform.position+CONSTANTES.HAUTEURINSTANTIATIONEXPLOSION,
				Quaternion.identity);
			DureeDeVie effetDureeDeVie = (DureeDeVie)effetParticulaireMarquePosition.AddComponent(typeof(DureeDeVie));
			effetDureeDeVie.tempsAvantDeMourir = tempsAvantFinExplosion;
			
			foreach(GameObject ennemi in ondeDeChoc){
				if(ennemi.GetInstanceID()!=gameObject.GetInstanceID()){
					// Random float between degatsMin and degatsMax, rounded: with 10 and 20, a
					// draw of 14.6 deals 15.
					float degatsKaboum = Mathf.Round(Random.Range(degatsMin,degatsMax));
					EnnemiGenerique scriptAutreEnnemi = (EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique));
					scriptAutreEnnemi.DegatsMagique(degatsKaboum,type);
				}
			}
			GameObject nexus = GameObject.FindGameObjectWithTag(CONSTANTES.TAGNEXUS);
			// Inclusive test with the same radius as the shock wave; the rounded damage is cast to
			// int below.
			if(Vector3.Distance(gameObject.transform.position,nexus.transform.position)<=distanceDeLOndeDeChoc){
				float degatsKaboum = Mathf.Round(Random.Range(degatsMinNexus,degatsMaxNexus));
				Nexus scriptNexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
				StartCoroutine(scriptNexus.DegatsNexus((int)degatsKaboum,"Kaboum","vagueJeSaisPas","0"));
			}
		}//FIN DU PEUT LANCER UN SORT
	}
	//FIN dev objet ******************************************************************************
}

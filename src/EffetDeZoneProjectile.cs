/*
 * Moves an area-effect projectile toward positionAAtteindre and, once it is within 1.5 units,
 * affects every target within rayonDAction. A "Nuke" follows an arc driven by elapsed fixed time,
 * while any other type steers its rigidbody straight at the point. On impact only the "Nuke"
 * action does anything: it rolls physical and magic damage for each target, may boost both with a
 * critical hit, spawns a timed explosion and destroys the projectile.
 */
using UnityEngine;
[System.Serializable]
public class EffetDeZoneProjectile : MonoBehaviour {
	public Vector3 positionAAtteindre;
	public float vitesse;
	public float rayonDAction;
	public string[] listeTagsEnnemisIgnores;
	public string typeAction;
	public string type;
	public float nukeDegatsMinMagique;
	public float nukeDegatsMaxMagique;
	public float nukeDegatsMinPhysique;
	public float nukeDegatsMaxPhysique;
	public int nukeChanceDeCritique;
	public float nukeAugmentationDeDegatsDeCritique;
	public GameObject nukeExplosion;
	public float nukeTempsAvantFinExplosion;
	private Vector3 moveDirection;
	private Vector3 velocity;
	private Vector3 positionDeDepart;
	private Vector3 positionMediane;
	private float intervalle;
	private float tempsFrameDepart;
	private float tempsDuShoot;
	
	public virtual void Start() {
		this.positionDeDepart = transform.position;
		this.positionMediane = new Vector3(0, CONSTANTES.HAUTEURMAXTIRCLOCHE, 0);
		this.tempsFrameDepart = Time.fixedTime;
		this.tempsDuShoot = 0;
	}
	
	public virtual void FixedUpdate() {
		this.moveDirection = (positionAAtteindre - transform.position);
		if(moveDirection.magnitude <= 1.5f) {
			this.Exploser();
		}
		else if(((string)(typeAction) == "Nuke")) {
			this.tempsDuShoot = (Time.fixedTime - tempsFrameDepart);
			// The share of TEMPSDUTIRCLOCHE that has elapsed drives the arc, from 0 at launch to 1
			// at the target.
			transform.position = this.CalculerPointDePassage((tempsDuShoot / CONSTANTES.TEMPSDUTIRCLOCHE));
		}
		else {
			Quaternion projectileRotation = Quaternion.LookRotation(moveDirection);
			transform.rotation = Quaternion.Slerp(transform.rotation, projectileRotation, (Time.deltaTime * 10f));
			velocity = (moveDirection.normalized * vitesse);
			rigidbody.velocity = velocity;
		}
	}
	
	void Exploser() {
		GameObject[] ensemble = LesListesTransScripts.CalculCiblesAPorteeGO(this.gameObject.transform.position, rayonDAction, listeTagsEnnemisIgnores);
		if(ensemble != null) {
			// Destroy is deferred to the end of the frame, so the loop reaches every target, and
			// one explosion is spawned per target.
			for (int i = 0; i < ensemble.Length; i++){
				this.Action(ensemble[i]);
			}
		}
		else {
			// Calling the action with no target still spawns the explosion and removes the
			// projectile.
			this.Action(null);
		}
	}
	
	void Action(GameObject ennemiAAffecter) {
		if(((string)(this.typeAction) == "Nuke")) {
			this.ActionNuke(ennemiAAffecter);
		}
	}
	
	void ActionNuke(GameObject ennemiAAffecter) {
		EnnemiGenerique ennemi;
		float nukeDegatsMagiquesInstantanes;
		float nukeDegatsPhysiquesInstantanes;
		if((ennemiAAffecter)) {
			ennemi = ((EnnemiGenerique)(ennemiAAffecter.GetComponent(typeof(EnnemiGenerique))));
			nukeDegatsMagiquesInstantanes = Mathf.Round(Random.Range(nukeDegatsMinMagique, nukeDegatsMaxMagique));
			nukeDegatsPhysiquesInstantanes = Mathf.Round(Random.Range(nukeDegatsMinPhysique, nukeDegatsMaxPhysique));
			if((((Random.value * 100) <= nukeChanceDeCritique))) {
				// Example: a chance of 25 and an increase of 50 multiply both damages by 1.5 on
				// about one roll in four.
				nukeDegatsMagiquesInstantanes *= (1 + (nukeAugmentationDeDegatsDeCritique / 100));
				nukeDegatsPhysiquesInstantanes *= (1 + (nukeAugmentationDeDegatsDeCritique / 100));
			}
			ennemi.DegatsMagique(nukeDegatsMagiquesInstantanes, type);
			ennemi.DegatsPhysique(nukeDegatsPhysiquesInstantanes);
		}
		GameObject explosion = ((GameObject)(Object.Instantiate(nukeExplosion, (this.gameObject.transform.position + CONSTANTES.HAUTEURINSTANTIATIONEXPLOSION), Quaternion.identity)));
		DureeDeVie scriptDureeDeVie = ((DureeDeVie)(explosion.AddComponent(typeof(DureeDeVie))));
		scriptDureeDeVie.tempsAvantDeMourir = nukeTempsAvantFinExplosion;
		Object.Destroy(gameObject);
	}
	
	Vector3 CalculerPointDePassage(float temps) {
		// At temps 0 this gives the start, at 1 the target, and at 0.5 the midpoint raised by a
		// quarter of positionMediane, which is HAUTEURMAXTIRCLOCHE / 4.
		Vector3 retour = (((((1 - temps)) * positionDeDepart) + ((temps * (1 - temps))) * positionMediane) + (temps * positionAAtteindre));
		return retour;
	}
}

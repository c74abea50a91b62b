/*
 * Spreads a physical damage-over-time from enemy to enemy by contact. On Start the component
 * measures its host's length, starts the host's DotPhysique ticks and a timer coroutine, and takes
 * the epidemic effect parented under the host. Every frame it checks all enemies from
 * LesListesTransScripts and copies itself onto any that touch the host and lack the component.
 * After nombreDeTics - 1 intervals it destroys the effect and itself, so the enemy can be
 * contaminated again later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ContagionCoup : MonoBehaviour {
	public int degatsParTics;
	public float dureeEntreTics;
	public int nombreDeTics;
	public string type;
	private float dureeContagion;
	private EnnemiGenerique scriptEnnemiGenerique;
	private float tailleContagion;
	private GameObject effetEpidemie;
	
	public virtual void Start() {
		this.scriptEnnemiGenerique = ((EnnemiGenerique)(gameObject.GetComponent(typeof(EnnemiGenerique))));
		this.tailleContagion = this.CalculTaille(gameObject);
		StartCoroutine(LancerContagion());
		// The child is found by the name Instantiate gives clones, which Contamine produces. If no
		// such child exists, FindChild returns null and reading .gameObject throws.
		this.effetEpidemie = (transform.FindChild((("EffetEpidemie" + "(Clone)")))).gameObject;
	}
	
	public virtual void Update() {
		this.PasserContagion();
	}
	
	void StopperContagion() {
		Object.Destroy(this.effetEpidemie);
		Object.Destroy(((ContagionCoup)(gameObject.GetComponent(typeof(ContagionCoup)))));
	}
	
	IEnumerator LancerContagion() {
		StartCoroutine(scriptEnnemiGenerique.DotPhysique(degatsParTics, nombreDeTics, dureeEntreTics, type));
		// Example: 5 ticks of 1 s show the icon 4 times and end the contagion after 4 s.
		for (int i = 0; i < (nombreDeTics - 1); i++){
			StartCoroutine(AfficherIcone());
			yield return new WaitForSeconds(dureeEntreTics);
		}
		StopperContagion();
	}
	
	void Contamine(GameObject ennemi) {
		// Only enemies without a ContagionCoup are infected, so each enemy holds at most one
		// contagion at a time.
		if(((Object)(ennemi).GetComponent(typeof(EnnemiGenerique))) && !((Object)(ennemi).GetComponent(typeof(ContagionCoup)))) {
			ennemi.AddComponent(typeof(ContagionCoup));
			ContagionCoup scriptContagionCoup = ((ContagionCoup)(ennemi.GetComponent(typeof(ContagionCoup))));
			scriptContagionCoup.degatsParTics = this.degatsParTics;
			scriptContagionCoup.dureeEntreTics = this.dureeEntreTics;
			scriptContagionCoup.nombreDeTics = this.nombreDeTics;
			scriptContagionCoup.type = this.type;
			string effetEpidemiePath = ("Effets/" + "EffetEpidemie");
			GameObject prefabEpidemie = ((GameObject)(Resources.Load(effetEpidemiePath, typeof(GameObject))));
			GameObject effetEpidemie = ((GameObject)(Object.Instantiate(prefabEpidemie, (ennemi.transform.position + new Vector3(0, (this.CalculTailleY(ennemi) + CONSTANTES.HAUTEURINSTANTIATIONEFFETUNITE), 0)), Quaternion.identity)));
			effetEpidemie.transform.parent = ennemi.transform;
			((DureeDeVie)(effetEpidemie.GetComponent(typeof(DureeDeVie)))).tempsAvantDeMourir = (this.nombreDeTics * this.dureeEntreTics);
		}
	}
	
	/// <summary>
	/// Returns the mesh's local depth times the object's own scale, or 0 when no skinned mesh or
	/// mesh is found.
	/// </summary>
	float CalculTaille(GameObject objet) {
		SkinnedMeshRenderer renderer = ((SkinnedMeshRenderer)((objet).GetComponentInChildren(typeof(SkinnedMeshRenderer))));
		if(((Object)renderer) == null) {
			return 0;
		}
		Mesh mesh = renderer.sharedMesh;
		if(((Object)mesh) == null) {
			return 0;
		}
		Vector3 boundSize = mesh.bounds.size;
		Vector3 meshScale = (objet).transform.localScale;
		float distance = (boundSize.z * meshScale.z);
		return distance;
	}
	
	void PasserContagion() {
		// A zero size turns spreading off and logs the message every frame.
		if(((float)(this.tailleContagion) > 0)) {
			float distanceMin;
			float distanceMax;
			GameObject[] ensemble = LesListesTransScripts.ListeDesEnnemisGO();
			for (int i = 0; i < ensemble.Length; i++){
				distanceMin = this.CalculTaille(ensemble[i]);
				distanceMax = (distanceMin + tailleContagion);
				// Two enemies touch when their centres are at most half their summed lengths
				// apart: lengths 2 and 3 contaminate within 2.5 units.
				if(((Object)ensemble[i] != (Object)gameObject) && (!((float)Vector3.Distance(transform.position, (ensemble[i]).transform.position) > (float)(distanceMax / 2)))) {
					this.Contamine(ensemble[i]);
				}
			}
		}
		else {
			Debug.Log("probleme de calcul de taille");
		}
	}
	
	IEnumerator AfficherIcone() {
		if((this.effetEpidemie)) {
			this.effetEpidemie.SetActive(true);
			yield return new WaitForSeconds(CONSTANTES.DUREEAFFICHAGEEFFET);
			this.effetEpidemie.SetActive(false);
			string poisonPath = ("Effets/" + "EffetPoison");
			GameObject prefabPoison = ((GameObject)(Resources.Load(poisonPath, typeof(GameObject))));
			GameObject effetPoison = ((GameObject)(Object.Instantiate(prefabPoison, (transform.position + new Vector3(0, 2, 0)), Quaternion.identity)));
		}
	}
	
	float CalculTailleY(GameObject objet) {
		SkinnedMeshRenderer renderer = ((SkinnedMeshRenderer)((objet).GetComponentInChildren(typeof(SkinnedMeshRenderer))));
		if(((Object)renderer) == null) {
			return 0;
		}
		Mesh mesh = renderer.sharedMesh;
		if(((Object)mesh) == null) {
			return 0;
		}
		Vector3 boundSize = mesh.bounds.size;
		Vector3 meshScale = (objet).transform.localScale;
		float distance = (boundSize.y * meshScale.y);
		return distance;
	}
}

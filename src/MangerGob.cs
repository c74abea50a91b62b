using UnityEngine;
using System.Collections;
[System.Serializable]
public class MangerGob : MonoBehaviour {
	
	//compétence
	public float vieRestauree;
	public float tempsRecharge; //entre chaque blocage
	public float pourcentageBoostVitesseGobEclaire; //boost du gob
	public float tempsBoostVitesseGobEclaire; //durer boost du gob
	public float tempsManger; //durée du blocage
	private float prochainLancement;
	
	//script
	private EnnemiGenerique scriptEnnemi;
	
	//stockage taille
	private float tailleMesh;
	
	//facultatif cible
	public string armeeACibler;
	public string tagEnnemiACibler;
	
	public GameObject sprintPrefab;
	
	//sonComp
	public AudioClip sonComp;
	public float volumeDiffComp;
	
	//fonctions********************************************
	public virtual void Start () {
		scriptEnnemi = (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
		
		//calcul de la taille du gobelin
		tailleMesh = CalculTaille(gameObject);
		if(volumeDiffComp==0)volumeDiffComp=1;
	}
	
	public virtual void Update () {
		// Eats only when not at full life and once the cooldown is over.
		if(scriptEnnemi.PeutLancerUnSort() && !(Time.fixedTime<=prochainLancement)){
			if(scriptEnnemi.vie>=scriptEnnemi.vieMax){ // ne cherche pas s'il est full de vie
			}else{
				FaireAction();
			}
		}else if(!scriptEnnemi.PeutLancerUnSort()){
			// While skills are blocked the cooldown keeps getting pushed back, so the eat is ready
			// tempsRecharge after the block ends rather than at once.
			prochainLancement = Time.fixedTime + tempsRecharge; // permet de s'assurer de n'avoir aucun tour de retard sur la prochaine comp mangerGob
		}
	} //fin de update
	
	//ses actions******************************************
	
	private void Manger(GameObject ennemi){
		string armeeEnnemi = ((EnnemiGenerique)ennemi.gameObject.GetComponent(typeof(EnnemiGenerique))).armee;
		if(armeeEnnemi==armeeACibler){
			// A target with EviterMangeage escapes with a speed boost instead of being eaten.
			if(ennemi.gameObject.GetComponent(typeof(EviterMangeage))){
				FaireFuir(ennemi);
				((EviterMangeage)ennemi.GetComponent(typeof(EviterMangeage))).JouerSonEviterMangeage();
			}else{
				StartCoroutine(Bloquer(ennemi));
				//son de compétence
			if(sonComp!=null)audio.PlayOneShot(sonComp,volumeDiffComp*AudioListener.volume);
			}
		}
	}
	
	private IEnumerator Bloquer(GameObject gob){
		// The cooldown starts at the bite, not after the tempsManger pause.
		prochainLancement = Time.fixedTime + tempsRecharge; // permet de s'assurer de n'avoir aucun tour de retard sur la prochaine comp mangerGob
		scriptEnnemi.JouerComp();
		// Other skills stay blocked while eating; the heal comes only after tempsManger.
		scriptEnnemi.stopLancementComp = true;
		//faire la comp
		gob.SendMessage("Desintegre");
		
		yield return new WaitForSeconds(tempsManger);
		scriptEnnemi.stopLancementComp = false;
		
		scriptEnnemi.Soin(vieRestauree);
	}
	
	private void FaireFuir(GameObject gob){
	
		prochainLancement = Time.fixedTime + tempsRecharge; // permet de s'assurer de n'avoir aucun tour de retard sur la prochaine comp mangerGob
		// This local hides the field, so the boost goes to the fleeing goblin, not the rabbit.
		EnnemiGenerique scriptEnnemi = (EnnemiGenerique)gob.gameObject.GetComponent(typeof(EnnemiGenerique));
		// With a 50 percent boost the target's speed is multiplied by 1.5 for
		// tempsBoostVitesseGobEclaire.
		scriptEnnemi.ModifCaracs("Vitesse","mult",1+pourcentageBoostVitesseGobEclaire/100,tempsBoostVitesseGobEclaire);
		
		//effet sur la tête du gob
		Vector3 positionEffetSprint=gob.transform.position+new Vector3(0,10,0);
		GameObject effetParticulaireMarqueAura;
		effetParticulaireMarqueAura = (GameObject) Instantiate(
			sprintPrefab,
			positionEffetSprint,
			Quaternion.identity);
	}
	
	//***************************
	//calcul de la taille de l'objet donné en argument*********
	
	private float CalculTaille(GameObject objet){
		float taille;
		SkinnedMeshRenderer skinnedMeshBuffer;
		Mesh mesh;
		Vector3 boundingBox;
		Vector3 scaleTaille;
		
		skinnedMeshBuffer = (SkinnedMeshRenderer) objet.GetComponentInChildren(typeof(SkinnedMeshRenderer));
		if(!skinnedMeshBuffer){
			taille=0;
		}else{
			mesh = skinnedMeshBuffer.sharedMesh;
			if(!mesh){
				taille=0;
			}else{
				boundingBox = mesh.bounds.size;
				scaleTaille = objet.transform.localScale;
				// Size is the mesh depth times the z scale; a missing renderer or mesh gives 0.
				taille = boundingBox.z*scaleTaille.z;
			}
		}
		
		return taille;
	}
	
	//****************************
	//déclancher la comp d'une facon générale
	
	private void FaireAction(){
		// A size of 0 means the size could not be measured, so nothing is eaten.
		if(tailleMesh>0){
			
			//calcul de la taille du gob cible*******************
			float tailleGobCible = 0.0f;
			float distanceMaxAAtteindre = 0.0f;
			GameObject[] lesEnnemisDeTag = LesListesTransScripts.ListeDEnnemisDeTagsGO(tagEnnemiACibler);
			if(lesEnnemisDeTag != null){
				foreach(GameObject ennemiEnTag in lesEnnemisDeTag){
				tailleGobCible = CalculTaille(ennemiEnTag);
				distanceMaxAAtteindre = tailleGobCible + tailleMesh;
		   		//proche et different de moi-même
		   		if(ennemiEnTag!=gameObject && Vector3.Distance(transform.position,ennemiEnTag.transform.position)<=distanceMaxAAtteindre/2){
	   		 	
	    			Manger(ennemiEnTag);
	    			// At most one target is handled per call.
	    			break;	
	    		}
	    	}
			}
		}else{
			print ("probleme de calcul de taille");
		}
	}//FIN FAIRE ACTION
	
	//FIN dev objet ******************************************************************************
}

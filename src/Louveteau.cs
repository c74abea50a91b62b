using UnityEngine;
[System.Serializable]
public class Louveteau : MonoBehaviour {
	/*renforce les loups avec le cri de l'alpha*/
	public float dureeBonus;
	
	//bonus
	public float distanceProtection; 
	public int bonusProtecLouve;
	public int bonusProtecLoup;
	
	
	
	private EnnemiGenerique scriptEnnemi;
	private float tempsBonus;
	
	// Update is called once per frame
	public virtual void Update () {
		// Every dureeBonus seconds, refreshes a damage-reduction bonus lasting dureeBonus; a
		// dureeBonus of zero disables it.
		if(scriptEnnemi.PeutLancerUnSort() && dureeBonus>0 && !(Time.fixedTime<= tempsBonus)){
			BonusParents();
			tempsBonus = Time.fixedTime + dureeBonus;
		}
	} // fin de update
	
	public virtual void Start() {
		scriptEnnemi = (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
		tempsBonus = Time.fixedTime;
	}// fin de start
	
	//*****************************************CALCULS DES BONUS
	
	//Cri alpha
	private void BonusParents(){
		GameObject[] lesMonstres = null;
		lesMonstres = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGMONSTRE);
		bool aChanger = false;
		// Takes the first parent found among monsters: a she-wolf gives bonusProtecLouve, a wolf
		// gives bonusProtecLoup; the break leaves aChanger without effect.
		foreach(GameObject monstre in lesMonstres){
			if(monstre.name==CONSTANTES.NOMLOUVE+"(Clone)"){
				scriptEnnemi.ModifCaracs("ReductionDesDegats","add",bonusProtecLouve,dureeBonus);
				break;
			}else if(monstre.name==CONSTANTES.NOMLOUP+"(Clone)"&&!aChanger){
				scriptEnnemi.ModifCaracs("ReductionDesDegats","add",bonusProtecLoup,dureeBonus);
				aChanger=true;
				break;
			}
		}
	}

	//***************************************FIN CALCULS BONUS
}

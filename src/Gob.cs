/*
 * Repeatedly rescales the speed of the enemy on this object by a random factor, unless another
 * humanoid carrying CanalisationGobeline is close by. Start caches EnnemiGenerique and starts a
 * looping coroutine that asks NonCanalise, applies a multiplier through ModifCaracs, then waits
 * dureeVitesse plus biaisage.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Gob : MonoBehaviour {
	public float pourcentageDeMofification;
	public float dureeVitesse;
	private float biaisage;
	private EnnemiGenerique scriptEnnemi;
	// Use this for initialization
	public virtual void Start () {
		scriptEnnemi =  (EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique));
		biaisage = 0.05f;
		StartCoroutine(ChangerVitesse());
	}
	
	private IEnumerator ChangerVitesse(){
		float random = 0.0f;
		float plusViteOuMoinsVite = 0.0f;
		bool enCours = false;
		bool activerChangerVitesse = true;
		while(gameObject && !enCours){
			enCours = true;
			activerChangerVitesse= NonCanalise();
			if(activerChangerVitesse){
			plusViteOuMoinsVite = Random.value *100;
			plusViteOuMoinsVite = Mathf.Floor(plusViteOuMoinsVite);
			// The parity of a whole number from 0 to 99 chooses slower (even) or faster (odd);
			// with pourcentageDeMofification 20 the factor falls in 0.8..1 or 1..1.2.
			plusViteOuMoinsVite %= 2;
			if(plusViteOuMoinsVite == 0){
				random=1 - Random.value * pourcentageDeMofification/100;
			}else{
				random=1 + Random.value * pourcentageDeMofification/100;
			}
			scriptEnnemi.ModifCaracs("Vitesse","mult",random,dureeVitesse);
	 		}
	 		yield return new WaitForSeconds(dureeVitesse);
			yield return new WaitForSeconds(biaisage);
			enCours = false;
		}// fin du while
	}
	
	private bool NonCanalise(){
		    	GameObject[] lesHumanoides;
		    	lesHumanoides =GameObject.FindGameObjectsWithTag(CONSTANTES.TAGHUMANOIDE);
		    	CanalisationGobeline scriptCanalisation= null;
		    	GameObject unHumanoide= null;
				foreach(GameObject ennemi in lesHumanoides){
		    		unHumanoide = ennemi;
		    		scriptCanalisation= (CanalisationGobeline)unHumanoide.GetComponent(typeof(CanalisationGobeline));
		    		// Blocks only when the other object is strictly closer than its own
		    		// distanceCanalisation; the instance id test skips this object itself.
		    		if(scriptCanalisation && unHumanoide.GetInstanceID() != gameObject.GetInstanceID()
		    					&& !(Vector3.Distance(gameObject.transform.position,unHumanoide.transform.position)>=scriptCanalisation.distanceCanalisation)){
		    			return false;
		     		}
		    	}
				return true;
	}
}

using UnityEngine;
using System;

[Serializable]
public class ProtegePar : MonoBehaviour {
	
	public float dureeBonus;
	public float distanceProtection;
	public int bonusProtection;
	public string nomProtecteur;
	
	private float tempsBonus;
	
	private EnnemiGenerique scriptEnnemi;
	
	public virtual void Update(){
		/* Si l'ennemi peut lancer un sort */
		if(scriptEnnemi.PeutLancerUnSort()) {
			// si l'aura n'est pas à 0
			// et si on n'est pas dans le temps de bonus
			if(dureeBonus > 0 && Time.fixedTime > tempsBonus) {
				/* On applique le bonus */
				BonusProtection();
				
				/* On stock le temps où l'on applique à un bonus */
				tempsBonus = Time.fixedTime + dureeBonus;
			}
		}
	}
	
	public virtual void Start() {
		scriptEnnemi = gameObject.GetComponent(typeof(EnnemiGenerique)) as EnnemiGenerique;
		tempsBonus = Time.fixedTime;
	}
	
	/* Donne un bonus de protection à l'ennemi si son protecteur est dans la portée */
	public virtual void BonusProtection() {
		GameObject[] cibles = null;
		cibles = LesListesTransScripts.CalculCiblesAPorteeGO(gameObject,distanceProtection,new string[0]);
		foreach (GameObject uneCible in cibles) {
			// S'il a en cible
			if(uneCible.name == nomProtecteur) {
				scriptEnnemi.ModifCaracs("ReductionDesDegats","add",bonusProtection,dureeBonus);
				break;
			}
		}
	}
}

/*
 * Applies repeated debuff stacks to the enemy it sits on. Start finds the EnnemiGenerique
 * component and the child "EffetTorture(Clone)", waits one interval, then starts Torturer. Each
 * stack lowers magic resistance and armour by a flat amount, scales regen and speed down and
 * infamy at death up by percentages, and flashes the effect. After the last stack the component
 * removes itself unless tortureDefinitive is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TortureTourCoup : MonoBehaviour
{
	
	public bool tortureDefinitive;
	public float nombreDeStacks;
	public float dureeEntreLesStacks;
	public float gainDInfamiePourcentageStack;
	public float perteVitessePourcentageStack;
	public float perteResStack;
	public float perteRegenPourcentageStack;
	public float perteArmureStack;
	
	private EnnemiGenerique scriptEnnemiGenerique;
	private GameObject effetTorture;
	
	//------------------------------------INITS---------------------------------//
	public virtual IEnumerator Start()
	{
	//On attend une fois l'apparition du bébette.
		scriptEnnemiGenerique = (EnnemiGenerique) this.gameObject.GetComponent(typeof(EnnemiGenerique));
		effetTorture = this.transform.FindChild("EffetTorture(Clone)").gameObject;
		yield return new WaitForSeconds(dureeEntreLesStacks);
		StartCoroutine(Torturer());
	}
	private IEnumerator Torturer()
	{
		int iteration = 0;
		// The int counter is compared with a float count, so 2.5 gives three stacks (0, 1 and 2)
		// and 0 or less gives none.
		while(iteration < nombreDeStacks)
		{
			scriptEnnemiGenerique.ModifCaracs("ResMagie", "add", -perteResStack, 0);
			// Percentages become factors: 20 gives 1 - 20/100 = 0.8 for each stack.
			scriptEnnemiGenerique.ModifCaracs("Regen", "mult", 1 - perteRegenPourcentageStack/100, 0);
			scriptEnnemiGenerique.ModifCaracs("Vitesse", "mult", 1 - perteVitessePourcentageStack/100, 0);
			scriptEnnemiGenerique.ModifCaracs("Armure", "add", -perteArmureStack, 0);
			scriptEnnemiGenerique.ModifCaracs("InfamieALaMort", "mult", 1 + gainDInfamiePourcentageStack/100, 0);
			
			StartCoroutine(AfficherIcone());
			yield return new WaitForSeconds(dureeEntreLesStacks);
			iteration++;
		}
		
		// This runs only after every stack and its following wait have passed.
		if(!tortureDefinitive) Destroy((TortureTourCoup) this.gameObject.GetComponent(typeof(TortureTourCoup)));
	}
	
	private IEnumerator AfficherIcone()
	{
		if(effetTorture)
		{
			effetTorture.SetActive(true);
			// The effect shows for a fixed time per stack, independent of dureeEntreLesStacks.
			yield return new WaitForSeconds(CONSTANTES.DUREEAFFICHAGEEFFET);
			effetTorture.SetActive(false);
		}
	}
}

/*
 * Warlock summoning skill. On each cooldown trigger it picks one monster by weighted chance and
 * blocks the caster's other skills. It then shows three phrases above the caster, one after each
 * of three waits, before summoning. The summon appears at the caster's current position and
 * inherits both its waypoint list and its current waypoint, so it carries on the route from the
 * same point. Nothing is summoned if the caster can no longer cast when the waits end.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Demoiniste : CompetenceGeneraleTemps
{
	public  GameObject[] monstresAInvoquer;
	public  float[] pourcentageInvocationParMonstre;
	public  float tempsInvocation1;
	public  float tempsInvocation2;
	public  float tempsInvocation3;
	private  int indiceInvocation;
	public  GameObject phrase1;
	public  GameObject phrase2;
	public  GameObject phrase3;
	public  GameObject effetSol;
	public Demoiniste()
	{
	}

	public override void Start()
	{
		base.Start();
		// Shifts the cooldown by up to 2 s either way, so warlocks' cooldowns differ; the next
		// line recomputes the first cast with the new value.
		tempsRecharge += Random.Range(-2f, 2f);
		prochainLancement = Time.fixedTime + tempsRecharge;
	}

	public override void Update()
	{
		base.Update();
	}

	public override void FaireAction()
	{
		base.FaireAction();
		StartCoroutine_Auto(Invocation());
	}

	private IEnumerator Invocation()
	{
	EnnemiGenerique scriptGenerique;
	Vector3 positionImageHaute;
	GameObject instanceEffetSol;
	GameObject instancePhrase1;
	GameObject instancePhrase2;
	GameObject instancePhrase3;
	GameObject nouvelEnnemi;
	EnnemiGenerique nouvelScriptGenerique;
		CalculerIndiceInvocation();
		scriptGenerique =(EnnemiGenerique) gameObject.GetComponent(typeof(EnnemiGenerique));
		scriptGenerique.stopLancementComp = true;
		// The phrases appear 10 units above the caster.
		positionImageHaute = transform.position + new Vector3(0, 10, 0);
		///debut effet particule et animation + affichag phrase1
		instanceEffetSol =(GameObject) Instantiate(effetSol, transform.position, Quaternion.identity);
		instancePhrase1 =(GameObject) Instantiate(phrase1, positionImageHaute, Quaternion.identity);
		yield return new WaitForSeconds(tempsInvocation1);
		instancePhrase2 =(GameObject) Instantiate(phrase2, positionImageHaute, Quaternion.identity);
		yield return new WaitForSeconds(tempsInvocation2);
		instancePhrase3 =(GameObject) Instantiate(phrase3, positionImageHaute, Quaternion.identity);
		yield return new WaitForSeconds(tempsInvocation3);
		scriptGenerique.stopLancementComp = false;
		if ( scriptEnnemi.PeutLancerUnSort() )
		{
			///debut instanciation monstre
			nouvelEnnemi =(GameObject) Instantiate(monstresAInvoquer[ indiceInvocation ], gameObject.transform.position, Quaternion.identity);
			nouvelScriptGenerique =(EnnemiGenerique) nouvelEnnemi.gameObject.GetComponent(typeof(EnnemiGenerique));
			nouvelScriptGenerique.currentWaypoint = scriptGenerique.currentWaypoint;
			nouvelScriptGenerique.waypoint = scriptGenerique.waypoint;
			///fin instanciation monstre
		}
	}

	private void CalculerIndiceInvocation()
	{
	int aleatoire;
	float pourcentageMax;
		// The integer Random.Range excludes its maximum, so aleatoire runs from 0 to 99. The
		// weights are added up as the loop goes: with 30, 50, 20, a roll of 45 passes 30 but not
		// 80, which gives index 1. If no running sum reaches the roll, indiceInvocation keeps its
		// previous value, which starts at 0.
		aleatoire = Random.Range(0, 100);
		pourcentageMax = 0;
		for ( int i = 0; i < pourcentageInvocationParMonstre.Length; i++ )
		{
			pourcentageMax += pourcentageInvocationParMonstre[i];
			if ( !(aleatoire > pourcentageMax) )
			{
				indiceInvocation = i;
				break;
			}
		}
	}
}

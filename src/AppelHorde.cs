/*
 * Summons a horde at the caster's spawn point. Each time the shared cooldown fires FaireAction,
 * one coroutine per invocation starts at once, and each waits its own delay before instantiating
 * monstreAInvoquer. The first coroutine also creates the ground effect, plays the casting
 * animation and blocks other skills through stopLancementComp while tempsInvocation runs. It
 * spawns only if the caster can still cast; otherwise it raises stopperInvocaion. Every summon is
 * given the caster's waypoint so it follows the same route.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class AppelHorde : CompetenceGeneraleTemps
{
	public  GameObject monstreAInvoquer;
	public  int nombreInvocations;
	public  float tempsEntreInvocations;
	public  float tempsInvocation;
	private  Vector3 pointDeDepart;
	private  EnnemiGenerique ennemiGenerique;
	private  EnnemiGenerique nouvelEnnemiGenerique;
	private  bool stopperInvocaion;
	public  GameObject effetSol;
	public AppelHorde()
	{
	}

	public override void Start()
	{
		base.Start();
		// Captured once, so every summon appears where the caster stood at Start, not where it is
		// when casting.
		pointDeDepart = transform.position;
		ennemiGenerique =(EnnemiGenerique) gameObject.GetComponent(typeof(EnnemiGenerique));
		nouvelEnnemiGenerique = null;
		stopperInvocaion = false;
	}

	public override void Update()
	{
		base.Update();
	}

	public override void FaireAction()
	{
		base.FaireAction();
		for ( int i = 0; i < nombreInvocations; i++ )
		{
			if ( i == 0 )
			{
				StartCoroutine_Auto(InvocationPremiere());
			}
			else if ( !(stopperInvocaion) )
			{
				StartCoroutine_Auto(InvocationEnsuite(i));
			}
			else
			{
				stopperInvocaion = false;
				break;
			}
		}
		
	}

	private IEnumerator InvocationPremiere()
	{
	GameObject instanceEffetSol;
	GameObject instanceNouvelEnnemi;
		///debut effet particule et animation
		instanceEffetSol =(GameObject) Instantiate(effetSol, transform.position, Quaternion.identity);
		ennemiGenerique.stopLancementComp = true;
		ennemiGenerique.JouerComp();
		yield return new WaitForSeconds(tempsInvocation);
		///fin effet particule
		ennemiGenerique.stopLancementComp = false;
		if ( scriptEnnemi.PeutLancerUnSort() )
		{
			///debut instanciation monstre
			instanceNouvelEnnemi =(GameObject) Instantiate(monstreAInvoquer, pointDeDepart, Quaternion.identity);
			nouvelEnnemiGenerique =(EnnemiGenerique) instanceNouvelEnnemi.GetComponent(typeof(EnnemiGenerique));
			nouvelEnnemiGenerique.waypoint = ennemiGenerique.waypoint;
			///fin instanciation monstre
		}
		else
		{
			stopperInvocaion = true;
		}
	}

	private IEnumerator InvocationEnsuite( int attente )
	{
	GameObject instanceNouvelEnnemi;
		yield return new WaitForSeconds(tempsInvocation);
		// The delays add up: with tempsInvocation 2, tempsEntreInvocations 1.5 and attente 2, this
		// summon appears 5 s after the cast.
		yield return new WaitForSeconds(tempsEntreInvocations * attente);
		///debut instanciation monstre
		instanceNouvelEnnemi =(GameObject) Instantiate(monstreAInvoquer, pointDeDepart, Quaternion.identity);
		nouvelEnnemiGenerique =(EnnemiGenerique) instanceNouvelEnnemi.GetComponent(typeof(EnnemiGenerique));
		nouvelEnnemiGenerique.waypoint = ennemiGenerique.waypoint;
		///fin instanciation monstre
	}
}

/*
 * Enemy ability that disables a nearby tower. When the enemy can cast, its own cooldown tempsBonus
 * has passed and no attempt is running, Update starts a coroutine that scans the tagged towers in
 * order and takes the first active one within distanceDesactivation. It plays the effect and sound
 * and blocks other skills for tempsDesactiver. Then, if the enemy can still cast and the tower
 * still exists, it starts the tower's Desactiver coroutine and sets the next cooldown.
 * attenteUnPeu stops Update from starting a second scan while one is waiting.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class DesactiverTour : MonoBehaviour
{
	public  float dureeDesactivation;
	public  float tempsEntreDesactivations;
	public  float distanceDesactivation;
	public  float tempsDesactiver;
	private  float tempsBonus;
	private  EnnemiGenerique ennemiGenerique;
	private  TourelleGenerique tourelleGenerique;
	public  AudioClip sonComp;
	public  float volumeDiffComp;
	public  EnnemiGenerique scriptEnnemi;
	public  GameObject effetDesactiver;
	private  bool attenteUnPeu;
	public DesactiverTour()
	{
	}

	public virtual void Start()
	{
		ennemiGenerique =(EnnemiGenerique) gameObject.GetComponent(typeof(EnnemiGenerique));
		tourelleGenerique = null;
		scriptEnnemi =(EnnemiGenerique) gameObject.GetComponent(typeof(EnnemiGenerique));
		if ( volumeDiffComp == 0 )
		{
			volumeDiffComp = 1;
		}
		attenteUnPeu = false;
	}

	public virtual void Update()
	{
		if ( ennemiGenerique.PeutLancerUnSort() && !(Time.fixedTime <= tempsBonus) && !(attenteUnPeu) )
		{
			StartCoroutine_Auto(AttendUnPeuCompetence());
		}
	}

	private IEnumerator AttendUnPeuCompetence()
	{
	GameObject[] tours;
		attenteUnPeu = true;
		tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR);
		for ( int i = 0; i < tours.Length; i += 1 )
		{
			tourelleGenerique =(TourelleGenerique) tours[i].GetComponent(typeof(TourelleGenerique));
			// A tower at exactly distanceDesactivation counts as out of range, and a
			// dureeDesactivation of zero or less turns the ability off entirely.
			if ( !(tourelleGenerique.GetTourDesactivee()) && !(Vector3.Distance(gameObject.transform.position, tours[i].transform.position) >= distanceDesactivation) && !(dureeDesactivation <= 0) )
			{
				Debug.Log("LancerDesactiver");
				// Instancie l'effet.
				GameObject objetEffetSol;
objetEffetSol =(GameObject) Instantiate(effetDesactiver, transform.position, Quaternion.identity);
				if ( sonComp != null )
				{
					audio.PlayOneShot(sonComp, volumeDiffComp * AudioListener.volume);
				}
				ennemiGenerique.stopLancementComp = true;
				// Attend la fin du son du bruit de sort.
				yield return new WaitForSeconds(tempsDesactiver);
				if ( scriptEnnemi.PeutLancerUnSort() )
				{
					ennemiGenerique.stopLancementComp = false;
					// Checks that the tower was not destroyed during the wait.
					if ( tours[i] )
					{
						// Instancie l'effet.
						GameObject objetEffetSolTour;
objetEffetSolTour =(GameObject) Instantiate(effetDesactiver, tours[i].transform.position, Quaternion.identity);
						StartCoroutine_Auto(tourelleGenerique.Desactiver(dureeDesactivation));
						tempsBonus = Time.fixedTime + tempsEntreDesactivations;
						break;
					}
				}
				else
				{
					// An interrupted cast ends the scan without setting tempsBonus, so Update may
					// try again as soon as the enemy can cast.
					ennemiGenerique.stopLancementComp = false;
					break;
				}
			}
		}
		attenteUnPeu = false;
	}
}

/*
 * Disables the player's skill object for dureeDesactivation seconds each time the shared cooldown
 * fires, then re-enables it. verrouEnCours marks that the object is currently disabled, so
 * OnDestroy can turn it back on.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class DesactiverSorts : CompetenceGeneraleTemps
{
	private  GameObject objetCompetenceJoueur;
	public  float dureeDesactivation;
	private  bool verrouEnCours;
	public DesactiverSorts()
	{
	}

	public override void Start()
	{
		base.Start();
		// Looked up by name once at Start; Desactiver uses it directly.
		objetCompetenceJoueur = GameObject.Find(CONSTANTES.COMPETENCESJOUEUR);
	}

	public override void Update()
	{
		base.Update();
	}

	public override void FaireAction()
	{
		base.FaireAction();
		StartCoroutine_Auto(Desactiver());
	}

	// Killed during the lock, the coroutine ends with him: the skills come back on.
	public virtual void OnDestroy()
	{
		if (verrouEnCours && objetCompetenceJoueur) objetCompetenceJoueur.SetActive(true);
	}

	private IEnumerator Desactiver()
	{
		objetCompetenceJoueur.SetActive(false);
		verrouEnCours = true;
		Debug.Log("DESACTIVATION");
		yield return new WaitForSeconds(dureeDesactivation);
		verrouEnCours = false;
		objetCompetenceJoueur.SetActive(true);
		Debug.Log("RE-ACTIVATION");
	}
}

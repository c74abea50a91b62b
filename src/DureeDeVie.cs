/*
 * Ends the object's life after tempsAvantDeMourir seconds. Enemies carrying EnnemiGenerique get
 * the Mort message; anything else is destroyed, and an object tagged infamie first reports a miss
 * to the Nexus.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class DureeDeVie : MonoBehaviour
{
	public  float tempsAvantDeMourir;
	private  bool estInfamie;
	public DureeDeVie()
	{
	}

	public virtual void Start()
	{
		// The tag is read once, at Start.
		estInfamie = gameObject.CompareTag(CONSTANTES.TAGINFAMIE);
		StartCoroutine_Auto(MortACredit());
	}

	private IEnumerator MortACredit()
	{
		yield return new WaitForSeconds(tempsAvantDeMourir);
		if ( (bool)((EnnemiGenerique)gameObject.GetComponent(typeof(EnnemiGenerique))) )
		{
			gameObject.SendMessage("Mort");
		}
		else
		{
			if ( estInfamie )
			{
				((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus))).RaterInfamie();
			}
			Destroy(gameObject);
		}
	}
}

/*
 * When a collider whose tag equals CONSTANTES.TAGHUMANOIDE enters this object's trigger, the
 * assigned emplacement object is switched on.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiverEmplacementTour : MonoBehaviour
{
	public GameObject emplacementAActiver;

	public ActiverEmplacementTour()
	{
	}

	public virtual void OnTriggerEnter(Collider ennemiCollider)
	{
		if (ennemiCollider.gameObject.tag == CONSTANTES.TAGHUMANOIDE)
		{
			emplacementAActiver.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * On each press of the Fire2 button, casts a ray from the mouse against the Tourelle layer. It
 * hands the hit object to FaireAction, whose body is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class OldSortGeneriqueTourelle : UnityEngine.MonoBehaviour
{
	private LayerMask maskTourelle;

	public OldSortGeneriqueTourelle()
	{
	}

	public virtual void Start()
	{
		maskTourelle = 1 << LayerMask.NameToLayer("Tourelle");
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire2"))
		{
			Ray ray;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskTourelle))
			{
				FaireAction(hit.collider.gameObject);
			}
		}
	}

	public virtual void FaireAction(GameObject tourelle)
	{
	}

	public virtual void Main()
	{
	}
}

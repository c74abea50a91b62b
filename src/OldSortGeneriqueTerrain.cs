/*
 * On each press of the Fire2 button, casts a ray from the mouse against the Tile layer. It passes
 * the position of the hit collider's transform to FaireAction, which prints it.
 */
using System;
using UnityEngine;

[Serializable]
public class OldSortGeneriqueTerrain : UnityEngine.MonoBehaviour
{
	private LayerMask maskTerrain;

	public OldSortGeneriqueTerrain()
	{
	}

	public virtual void Start()
	{
		maskTerrain = 1 << LayerMask.NameToLayer("Tile");
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire2"))
		{
			Ray ray;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			var hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskTerrain))
			{
				FaireAction(hit.collider.transform.position);
			}
		}
	}

	public virtual void FaireAction(Vector3 position)
	{
		print(position);
	}

	public virtual void Main()
	{
	}
}

/*
 * Spawns an infamie pickup a short distance from this object at a fixed interval, after an initial
 * delay, and gives each one valeurDInfamie to carry.
 */
using System;
using UnityEngine;

[Serializable]
public class GenerateurDInfamie : MonoBehaviour
{
	[SerializeField]
	public float tempsEntre2Infamie;

	[SerializeField]
	public float tempsAvantPremierLancement;

	[SerializeField]
	public float valeurDInfamie;

	[SerializeField]
	public GameObject pieceAInvoquer;

	private float tempsProchainLancement;

	public virtual void Start()
	{
		tempsProchainLancement = Time.fixedTime + tempsAvantPremierLancement;
	}

	public virtual void Update()
	{
		// For example, with a first delay of 2 and an interval of 5, pickups appear at fixed time
		// 2, 7, 12 and so on, one per frame at most.
		if (!(Time.fixedTime < tempsProchainLancement))
		{
			tempsProchainLancement = Time.fixedTime + tempsEntre2Infamie;
			LancerInfamie();
		}
	}

	private void LancerInfamie()
	{
		Quaternion rotation = default(Quaternion);
		rotation.x = 0f;
		rotation.y = 180f;
		rotation.z = 0f;
		rotation.w = 0f;
		// The pickup appears 2 units up and 2 units back along z from this object.
		GameObject piece = (GameObject)UnityEngine.Object.Instantiate(pieceAInvoquer, transform.position + new Vector3(0f, 2f, -2f), rotation);
		((EnvolDeRessources)piece.GetComponent(typeof(EnvolDeRessources))).SetInfamie(valeurDInfamie);
	}

	public virtual void Main()
	{
	}
}

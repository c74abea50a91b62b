/*
 * Places the camera at the start position read from the Nexus component on Start.
 * GetPositionArrivee then glides it toward the given destination over about four seconds, with
 * smoothstep easing.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CameraNexusToPortail : MonoBehaviour
{
	public Vector3 positionDeDepart;

	public Vector3 positionArrivee;

	public CameraNexusToPortail()
	{
		positionDeDepart = new Vector3(0f, 0f, 0f);
		positionArrivee = new Vector3(0f, 0f, 0f);
	}

	public virtual void Start()
	{
		Nexus nexus;
		nexus = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
		if (nexus != null)
		{
			positionDeDepart = nexus.positionCameraDepart;
			transform.position = positionDeDepart;
		}
	}

	public virtual IEnumerator MoveToTarget()
	{
		// A zero vector in either position counts as unset, so the move is skipped, including for
		// a destination exactly at the world origin.
		if (positionDeDepart != new Vector3(0f, 0f, 0f) && positionArrivee != new Vector3(0f, 0f, 0f))
		{
			var smoothSpeed = 0f;
			while (smoothSpeed < 1f)
			{
				transform.position = Vector3.Lerp(positionDeDepart, positionArrivee, Mathf.SmoothStep(0f, 1f, smoothSpeed));
				// Adding deltaTime/4 each frame makes the blend factor reach 1 after about four
				// seconds.
				smoothSpeed += Time.deltaTime / 4;
				yield return null;
			}
		}
		yield break;
	}

	public virtual void GetPositionArrivee(Vector3 arrivee)
	{
		positionArrivee = arrivee;
		StartCoroutine(MoveToTarget());
	}

	public virtual void Main()
	{
	}
}

/*
 * Destruction spawns an effect just above the object and, if set, a replacement with a given
 * rotation and per-axis scale. The replacement can be placed under the object's former parent,
 * which is captured at Start. Objects on the "Barney" layer also record a feat for the current
 * island. The object then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class DestructionObjet : MonoBehaviour
{
	public GameObject objetDeRemplacement;

	public GameObject animationAJouer;

	public bool garderFiliation;

	private GameObject papa;

	private bool estFils;

	public Vector3 rotation;

	public Vector3 multiplicateurDEchelle;

	public virtual void Start()
	{
		estFils = false;
		if (garderFiliation)
		{
			// The parent is read once, so only the parent held at Start is kept.
			papa = this.gameObject.transform.parent ? this.gameObject.transform.parent.gameObject : null;
			if (papa)
			{
				estFils = true;
			}
		}
	}

	public virtual void Destruction()
	{
		Instantiate(animationAJouer, this.transform.position + CONSTANTES.HAUTEURINSTANTIATIONEFFETUNITEVECTOR, Quaternion.identity);
		if (objetDeRemplacement != null)
		{
			GameObject gameObject = (GameObject)Instantiate(objetDeRemplacement, this.transform.position, Quaternion.identity);
			gameObject.transform.eulerAngles = rotation;
			// Each axis is multiplied on its own; a zero component, such as an unset multiplier,
			// flattens the replacement on that axis.
			Vector3 localScale = gameObject.transform.localScale;
			localScale.x = gameObject.transform.localScale.x * multiplicateurDEchelle.x;
			gameObject.transform.localScale = localScale;
			localScale = gameObject.transform.localScale;
			localScale.y = gameObject.transform.localScale.y * multiplicateurDEchelle.y;
			gameObject.transform.localScale = localScale;
			localScale = gameObject.transform.localScale;
			localScale.z = gameObject.transform.localScale.z * multiplicateurDEchelle.z;
			gameObject.transform.localScale = localScale;
			if (estFils)
			{
				// estFils is true only when garderFiliation was set and a parent existed at Start,
				// so papa is non-null here.
				gameObject.transform.parent = papa.transform;
			}
		}

		if (LayerMask.LayerToName(this.gameObject.layer) == "Barney")
		{
			HautsFaits.SetFaireHautFait(Ile.GetIndiceIle(), true);
		}

		Destroy(this.gameObject);
	}
}

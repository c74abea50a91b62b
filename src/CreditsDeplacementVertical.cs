/*
 * Scrolls the credits downward each frame. It loads the scene named niveauApres once they pass y
 * -224, or when the player clicks or presses escape or the dialogue-skip key.
 */
using System;

[System.Serializable]
public class CreditsDeplacementVertical : UnityEngine.MonoBehaviour
{
	public float vitesse;

	public string niveauApres;

	private bool finLancee;

	public CreditsDeplacementVertical()
	{
	}

	public virtual void Start()
	{
		this.finLancee = false;
	}

	public virtual void LateUpdate()
	{
		this.transform.Translate(-UnityEngine.Vector3.up*UnityEngine.Time.deltaTime*this.vitesse);
		// finLancee keeps the position check from calling LancerFin again on later frames.
		if (!(this.transform.position.y >= -224) && this.finLancee == false)
		{
			LancerFin();
		}

		if (UnityEngine.Input.GetButtonDown(CONSTANTES.CLICGAUCHE) || UnityEngine.Input.GetKey(CONSTANTES.TOUCHEECHAP) || UnityEngine.Input.GetKey(CONSTANTES.STOPPERBDDIALOGUE))
		{
			LancerFin();
		}
	}

	private void LancerFin()
	{
		this.finLancee = true;
		UnityEngine.Application.LoadLevel(this.niveauApres);
	}

	public virtual void Main()
	{
	}
}

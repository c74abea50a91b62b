/*
 * On start, sets the static Demo.estPremierNiveau flag that LancerVaguesPremierNiveau checks.
 */
using System;

[System.Serializable]
public class RepasserPremierNiveau : UnityEngine.MonoBehaviour
{
	public RepasserPremierNiveau()
	{
	}

	public virtual void Start()
	{
		Demo.estPremierNiveau = true;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

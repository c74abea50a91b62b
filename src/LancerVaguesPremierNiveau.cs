/*
 * On start, if Demo.estPremierNiveau is set, runs the Lancer coroutine of the ChargerIle component
 * found on the object named CONSTANTES.CHARGERILE, with this behaviour as its host.
 */
using System;

[System.Serializable]
public class LancerVaguesPremierNiveau : UnityEngine.MonoBehaviour
{
	public LancerVaguesPremierNiveau()
	{
	}

	public virtual void Start()
	{
		if (Demo.estPremierNiveau == true)
		{
			this.StartCoroutine_Auto(((ChargerIle)UnityEngine.GameObject.Find(CONSTANTES.CHARGERILE).GetComponent(typeof(ChargerIle))).Lancer());
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

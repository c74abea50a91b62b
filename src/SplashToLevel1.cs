/*
 * Loads niveauACharger on the first frame where fixedTime exceeds tempsAvantChangementDeScene;
 * fixedTime counts from game start, not from scene load.
 */
using System;

[System.Serializable]
public class SplashToLevel1 : UnityEngine.MonoBehaviour
{
	public float tempsAvantChangementDeScene;

	public string niveauACharger;

	public SplashToLevel1()
	{
	}

	public virtual void Update()
	{
		if (!(UnityEngine.Time.fixedTime <= this.tempsAvantChangementDeScene))
		{
			UnityEngine.Application.LoadLevel(this.niveauACharger);
		}
	}

	public virtual void Main()
	{
	}
}

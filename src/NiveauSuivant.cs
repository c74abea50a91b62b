/*
 * Immediately on start, loads the next scene in build order, so the scene holding it passes
 * straight through.
 */
using System;

[System.Serializable]
public class NiveauSuivant : UnityEngine.MonoBehaviour
{
	public NiveauSuivant()
	{
	}

	public virtual void Start()
	{
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

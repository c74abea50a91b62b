/*
 * Toggles Time.timeScale between 0 and 1 on each press of the configured key. Update still runs
 * while the scale is 0, so the key unpauses.
 */
using System;
using UnityEngine;

[Serializable]
public class GestionPause : MonoBehaviour
{
	private bool estEnPause;

	public string toucheDePause;

	public virtual void Start()
	{
		estEnPause = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(toucheDePause))
		{
			if (!estEnPause)
			{
				Time.timeScale = 0f;
				estEnPause = true;
			}
			else
			{
				Time.timeScale = 1f;
				estEnPause = false;
			}
		}
	}
}

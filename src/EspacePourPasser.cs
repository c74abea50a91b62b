/*
 * While the dialogue-skip key is held, loads the scene that follows the current one in build
 * order.
 */
using System;

[System.Serializable]
public class EspacePourPasser : UnityEngine.MonoBehaviour
{
	public EspacePourPasser()
	{
	}

	public virtual void Update()
	{
		if (UnityEngine.Input.GetKey(CONSTANTES.STOPPERBDDIALOGUE))
		{
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Only holds a distanceCanalisation setting; Update does nothing.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class CanalisationGobeline : MonoBehaviour
{
	public  float distanceCanalisation;
	public CanalisationGobeline()
	{
	}

	public virtual void Update()
	{
	}
}

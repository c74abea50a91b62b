/*
 * At Start, sends SetChance with chance to the object's components, but only when chance lies
 * strictly between 0 and 100.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Chance : MonoBehaviour
{
	public  float chance;
	public Chance()
	{
	}

	public virtual void Start()
	{
		if ( !(chance <= 0) && !(chance >= 100) )
		{
			gameObject.SendMessage("SetChance", chance);
		}
	}

	public virtual void Update()
	{
	}
}

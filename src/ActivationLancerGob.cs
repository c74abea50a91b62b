using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class ActivationLancerGob : MonoBehaviour
{
	public ActivationLancerGob()
	{
	}

	/// <summary>
	/// Only colliders that carry a lanceurDeGob get the "LancerGob" message; anything else entering
	/// is ignored.
	/// </summary>
	public  virtual  void OnTriggerEnter( Collider ennemi )
	{
		if ( (bool)((lanceurDeGob)ennemi.gameObject.GetComponent(typeof(lanceurDeGob))) )
		{
			ennemi.SendMessage("LancerGob");
		}
	}
}

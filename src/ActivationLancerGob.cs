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
	/// Only colliders that carry a LanceurGob get the "LancerGob" message; anything else entering
	/// is ignored.
	/// </summary>
	public  virtual  void OnTriggerEnter( Collider ennemi )
	{
		if ( (bool)((LanceurGob)ennemi.gameObject.GetComponent(typeof(LanceurGob))) )
		{
			ennemi.SendMessage("LancerGob");
		}
	}
}

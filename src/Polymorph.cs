using UnityEngine;

[System.Serializable]
public class Polymorph : MonoBehaviour
{
	
	public float duree; //duree pendant laquelle le Polymorph dure sur l'ennemi
	/// <summary>
	/// Throws if ennemi is null or has no EnnemiGenerique. The silence coroutine runs on this
	/// object, so it stops if this object is destroyed.
	/// </summary>
	public void Fire(GameObject ennemi)
	{
		EnnemiGenerique scriptEnnemiGenerique = (EnnemiGenerique) ennemi.GetComponent(typeof(EnnemiGenerique));
		StartCoroutine(scriptEnnemiGenerique.SilenceEnnemi(duree));
		
	}
}

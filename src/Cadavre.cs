using UnityEngine;
using System.Collections;



public class Cadavre : MonoBehaviour {
	
//Cette scripte permet de décroitre un cadavre le long du niveau. Cet objet contient des scripts différents selon le niveau

public float tempsAvantLancementPiece;

public GameObject pieceAInvoquer;

public float vitesse;
private float infamieDeLaPiece;

/// <summary>
/// When set, the corpse drifts down its local Y axis instead of backward along Z.
/// </summary>
public bool axeY;

private AudioClip sonALaMort;


	// Use this for initialization
	public IEnumerator Start () {
		// The coin is launched once, after this delay, and only if a prefab is set.
		yield return new WaitForSeconds(tempsAvantLancementPiece);
		
		if(pieceAInvoquer)
			LancerPiece();
	}
	
	/// <summary>
	/// Call before the delay ends, or the coin is launched with the previous value.
	/// </summary>
	public void  SetInfamieDeLaPiece (float infamie){
		infamieDeLaPiece = infamie;
	}
	

	public void  LancerPiece (){
		Quaternion quart1 = new Quaternion(0,180,0,0);
		
		// The coin appears two units up and two back from the corpse.
		GameObject pieceTemp = (GameObject)Instantiate (pieceAInvoquer, transform.position + new Vector3(0,2,-2), quart1);
		EnvolDeRessources envol = (EnvolDeRessources)pieceTemp.GetComponent(typeof(EnvolDeRessources));
		envol.SetInfamie(infamieDeLaPiece);
	}
	
	// Update is called once per frame
	public void Update () {
		//Se repositionner le long de la map
		if(axeY)
			transform.Translate(new Vector3(0,-vitesse*Time.deltaTime,0));
		else
			transform.Translate(new Vector3(0,0,-vitesse*Time.deltaTime));
	}
	
	public void SetSonMort(AudioClip son, float volumeMort)
	{
		if(son != null)
		{
			GameObject pref = (GameObject)Resources.Load("Effets/JoueurDeFluteau"); //pour les sons cohérents jusqu'à la fin
			GameObject son_temporaire = (GameObject)Instantiate(pref, gameObject.transform.position, Quaternion.identity);
			((JouerSon)son_temporaire.GetComponent(typeof(JouerSon))).son = son;
			// A volume of zero keeps the player's default volume instead of muting the sound.
			if(volumeMort != 0f)
				((JouerSon)son_temporaire.GetComponent(typeof(JouerSon))).volume = volumeMort;
			((JouerSon)son_temporaire.GetComponent(typeof(JouerSon))).Jouer();
		}
	}
	
	public void SetSonMort(AudioClip son)
	{
		SetSonMort(son, 0f);
	}
}

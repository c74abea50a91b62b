using System;
using UnityEngine;

[Serializable]
public class EnsembleDesBDs : MonoBehaviour {

	// on a en tout NOMBRESCENESJOUABLES pour toutes les scenes qui doivent déclencher une BD
	[NonSerialized]
	public static bool[] etatBDsParSceneJoue = new bool[CONSTANTES.NOMBRESCENESJOUABLES]; //true | false

	// Use this for initialization
	public virtual void Start () {
		for(int i = 0; i < CONSTANTES.NOMBRESCENESJOUABLES; i++){
			etatBDsParSceneJoue[i] = false;
		}
	}
	

	/// <summary>
	/// Returns true only the first time for the current island and marks it as shown. The island
	/// index is used as the scene index.
	/// </summary>
	public static bool JouerBD(){
		int indice = Ile.GetIndiceIleParNom(Ile.ileActuelle.GetNom());
		if(!etatBDsParSceneJoue[indice] ){
			etatBDsParSceneJoue[indice] = true;
			return true;
		}
		return false;
	}
}

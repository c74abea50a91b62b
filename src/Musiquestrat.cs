/*
 * Keeps one strategy-map music player alive across scene loads, with copies coordinating through
 * the shared MusiqueJouee.estJouee flag.
 */
using UnityEngine;

public class MusiqueStrat : MonoBehaviour
{
	public AudioClip musique;
	/// <summary>
	/// Marks the copy that started playback, so later map loads destroy only newcomers.
	/// </summary>
	bool cEstMoiQuiJoue = false;

	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void OnLevelWasLoaded(int niveau)
	{
		if(Application.loadedLevelName == CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE && !MusiqueJouee.estJouee)
		{
			cEstMoiQuiJoue = true;
			MusiqueJouee.estJouee = true;

			audio.clip = musique;
			audio.Play ();
		}
		else if(Application.loadedLevelName == CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE && !cEstMoiQuiJoue)
			Destroy(gameObject);
		else if(Application.loadedLevelName == CONSTANTES.NOMSCENEECRANSTRATEGIQUEGRAINES || Application.loadedLevelName == CONSTANTES.NOMSCENEECRANSTRATEGIQUEEVOS // Parceque ce bon VIEUX GoTo CARTE dégage pas cette merde
			|| Application.loadedLevelName == CONSTANTES.NOMSCENEECRANSTRATEGIQUEOPTIONS)
		{}
		else if(Application.loadedLevelName != CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE)
		{
			// Clearing the flag lets the next copy start music when the map loads again.
			MusiqueJouee.estJouee = false;
			Destroy(gameObject);
		}

	}
}

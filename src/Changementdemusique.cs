/*
 * Picks and plays the looping background music for a level. Start begins with the pre-play track,
 * and ChangerMusiqueTransition later swaps to base, pre-play or boss music, optionally after a
 * one-shot transition sound. A boss found by VerifBoss among the portal children overrides any
 * later base-music request for the rest of the scene.
 */
using UnityEngine;
using System;
using System.Collections;

public class ChangementDeMusique : MonoBehaviour
{
	public AudioClip musiqueJeuBase;
	public AudioClip musiqueJeuBase2;
	public AudioClip musiqueJeuAvantPlay;
	public AudioClip musiqueJeuAvantPlayMagique;
	public AudioClip musiqueJeuBoss;
	public AudioClip sonTransition;

	/// <summary>
	/// Set by VerifBoss and never cleared here, so once true, every later base-music request plays
	/// the boss track instead.
	/// </summary>
	private bool yaBoss = false;
	AudioClip[] musiquesJeuBase = new AudioClip[2];
	int random;
	public GameObject joueurDeSon;

	// Use this for initialization
	public void Start ()
	{
		String curLvl = Application.loadedLevelName;
		if(curLvl == "QUIET HAVEN" || curLvl == "DRAE SSYL" || curLvl == "MYSTIC LANDS")
			musiqueJeuAvantPlay = musiqueJeuAvantPlayMagique;

		audio.clip = musiqueJeuAvantPlay;
		audio.loop = true;
		audio.Play ();

		// Drawn once per scene; its parity picks the base track for every later switch, e.g. 37 %
		// 2 = 1 selects musiqueJeuBase2.
		random = UnityEngine.Random.Range(0,100);

		musiquesJeuBase[0] = musiqueJeuBase;
        musiquesJeuBase[1] = musiqueJeuBase2;
	}

	public IEnumerator ChangerMusiqueTransition(String musiqueAJouer, bool avecTransition)
	{
		// VerifBoss runs synchronously when this expression is evaluated; yielding its result then
		// delays the switch until the next frame.
		yield return VerifBoss();

		audio.Stop();

		if(avecTransition)
			JouerTransition();

		AudioClip nouvelleMusique = null;
		// If no branch matches, nouvelleMusique stays null and the source plays no clip.
		if (musiqueAJouer == CONSTANTES.MUSIQUEJEUBASE && !yaBoss)
			nouvelleMusique = musiquesJeuBase[random%2];
		else if (musiqueAJouer == CONSTANTES.MUSIQUEJEUAVANTPLAY)
			nouvelleMusique = musiqueJeuAvantPlay;
		else if (musiqueAJouer == CONSTANTES.MUSIQUEJEUBOSS || yaBoss)
			nouvelleMusique = musiqueJeuBoss;

		audio.clip = nouvelleMusique ;
		audio.loop = true;
		audio.Play ();
	}

	public void ChangerMusiqueTransition(String musiqueAJouer)
	{
		StartCoroutine(ChangerMusiqueTransition(musiqueAJouer, false));
	}


	private bool VerifBoss()
	{
		VagueGenerique script = null;
		Transform portails = ((Transform) GameObject.Find(CONSTANTES.PORTAILS).GetComponent(typeof(Transform)));
		foreach (Transform portail in portails)
		{
			script = ((VagueGenerique) portail.gameObject.GetComponent(typeof(VagueGenerique)));
			if (portail.gameObject.name == "Zautre")
				yaBoss = true;
			else
				for (var i = 0; i < script.messages.Length; i++)
					if (script.messages[i] == "BOSS")
						yaBoss = true;
		}

		return true;
	}

	void JouerTransition()
	{
		GameObject aJouer = (GameObject) Instantiate(joueurDeSon, gameObject.transform.position, Quaternion.identity);
		((JouerSon) aJouer.GetComponent(typeof(JouerSon))).son = sonTransition;
		((JouerSon) aJouer.GetComponent(typeof(JouerSon))).Jouer();
		((DureeDeVie) aJouer.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = sonTransition.length;
	}
}

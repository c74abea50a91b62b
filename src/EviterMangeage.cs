/*
 * Holds the sound played by JouerSonEviterMangeage, whose caller decides when it plays; a
 * volumeDiffComp of 0 is treated as full volume 1.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class EviterMangeage : MonoBehaviour
{
	public  AudioClip sonComp;
	public  float volumeDiffComp;
	public EviterMangeage()
	{
	}

	public virtual void Start()
	{
		if ( volumeDiffComp == 0 )
		{
			volumeDiffComp = 1;
		}
	}

	public virtual void Update()
	{
	}

	public  virtual  void JouerSonEviterMangeage()
	{
		if ( sonComp != null )
		{
			audio.PlayOneShot(sonComp, volumeDiffComp * AudioListener.volume);
		}
	}
}

/*
 * Jouer plays the clip once at 0.6 times the global listener volume and may first set the source
 * volume. Update then destroys the object once the source stops playing.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class JouerSon : MonoBehaviour
{
	public AudioClip son;

	private bool estSonLance;

	public float volume;

	public virtual void Start()
	{
		estSonLance = false;
	}

	public virtual void Update()
	{
		if (estSonLance && !this.audio.isPlaying)
		{
			Destruction();
		}
	}

	public virtual void Jouer()
	{
		if (volume != 0f)
		{
			this.audio.volume = volume;
		}

		this.audio.PlayOneShot(son, 0.6f * AudioListener.volume);
		estSonLance = true;
	}

	private void Destruction()
	{
		Destroy(this.gameObject);
	}
}

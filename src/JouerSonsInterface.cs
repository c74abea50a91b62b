/*
 * Plays one of four button clips as a one-shot on this object's AudioSource, each at its own fixed
 * fraction of the listener volume; the four public wrappers only pass the matching key to
 * JouerSon.
 */
using UnityEngine;

public class JouerSonsInterface : MonoBehaviour
{
	public AudioClip sonBoutonPapier;
	public AudioClip sonBoutonPierre;
	public AudioClip sonBoutonMetal;
	public AudioClip sonBoutonBois;

	public void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	public void JouerSonPapier()
	{
		JouerSon(CONSTANTES.SONPAPIER);
	}

	public void JouerSonPierre()
	{
		JouerSon( CONSTANTES.SONPIERRE);
	}

	public void JouerSonMetal()
	{
		JouerSon( CONSTANTES.SONMETAL);
	}

	public void JouerSonBois()
	{
		JouerSon( CONSTANTES.SONBOIS);
	}

	public void JouerSon(string type)
	{
		// A type matching no key plays nothing; e.g. with AudioListener.volume at 0.8 the stone
		// clip plays at 0.5 × 0.8 = 0.4.
		if(type == CONSTANTES.SONPAPIER)
			audio.PlayOneShot(sonBoutonPapier, 0.1f * AudioListener.volume );
		else if(type == CONSTANTES.SONPIERRE)
			audio.PlayOneShot(sonBoutonPierre, 0.5f * AudioListener.volume );
		else if(type == CONSTANTES.SONMETAL)
			audio.PlayOneShot(sonBoutonMetal, 0.3f * AudioListener.volume );
		else if(type == CONSTANTES.SONBOIS)
			audio.PlayOneShot(sonBoutonBois, 0.3f * AudioListener.volume );
	}
}

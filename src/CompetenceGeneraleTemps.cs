/*
 * Base for timed enemy skills. Update calls FaireAction once tempsRecharge has elapsed and the
 * enemy can cast, then restarts the cooldown. While the enemy cannot cast, the timer keeps being
 * pushed forward, so a full cooldown must pass once it can cast again. Subclasses call base.Start
 * first and base.FaireAction to play the sound.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class CompetenceGeneraleTemps : MonoBehaviour
{
	public  float tempsRecharge;
	public  float prochainLancement;
	public  EnnemiGenerique scriptEnnemi;
	public  AudioClip sonComp;
	public  float volumeDiffComp;
	public CompetenceGeneraleTemps()
	{
	}

	public virtual void Start()
	{
		scriptEnnemi =(EnnemiGenerique) gameObject.GetComponent(typeof(EnnemiGenerique));
		prochainLancement = Time.fixedTime + tempsRecharge;
		if ( volumeDiffComp == 0 )
		{
			volumeDiffComp = 1;
		}
	}

	public virtual void Update()
	{
		if ( scriptEnnemi.PeutLancerUnSort() && !(Time.fixedTime <= prochainLancement) )
		{
			prochainLancement = Time.fixedTime + tempsRecharge;
			FaireAction();
		}
		else if ( !(scriptEnnemi.PeutLancerUnSort()) )
		{
			prochainLancement = Time.fixedTime + tempsRecharge;
		}
	}

	public  virtual  void FaireAction()
	{
		if ( sonComp != null )
		{
			audio.PlayOneShot(sonComp, volumeDiffComp * AudioListener.volume);
		}
	}
}

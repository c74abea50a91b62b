/*
 * Steps a MeshRenderer through a list of materials, one per key press, and loads the next scene by
 * build index after the last one. It can instead load that scene automatically once a set time has
 * passed.
 */
using System;

[System.Serializable]
public class CliquerPourSuivant : UnityEngine.MonoBehaviour
{
	public bool chargementAutomatique;

	public float tempsAvantChangementDeScene;

	public UnityEngine.Material[] images;

	private int ceNiveau;

	private int niveauACharger;

	private int imageActuelle;

	private int derniereImage;

	private UnityEngine.MeshRenderer monRenderer;

	public CliquerPourSuivant()
	{
	}

	public virtual void Update()
	{
		// Timed mode takes priority over input. With chargementAutomatique set and a positive
		// delay, key presses are ignored, and the scene loads once fixedTime (seconds since the
		// game started) exceeds the delay.
		if (this.chargementAutomatique == true && !(this.tempsAvantChangementDeScene <= 0))
		{
			if (!(UnityEngine.Time.fixedTime <= this.tempsAvantChangementDeScene))
			{
				UnityEngine.Application.LoadLevel(this.niveauACharger);
			}
		}
		else if (UnityEngine.Input.anyKeyDown == true && this.imageActuelle == this.derniereImage)
		{
			UnityEngine.Application.LoadLevel(this.niveauACharger);
		}
		else if (UnityEngine.Input.anyKeyDown == true)
		{
			ChangerImage();
		}
	}

	public virtual void Start()
	{
		this.imageActuelle = 0;
		this.monRenderer = (UnityEngine.MeshRenderer)this.gameObject.GetComponent(typeof(UnityEngine.MeshRenderer));
		// Start shows the first material at once, so imageActuelle is 1 afterwards.
		if (UnityScript.Lang.Extensions.get_length(this.images) != 0)
		{
			ChangerImage();
		}
		this.ceNiveau = UnityEngine.Application.loadedLevel;
		this.niveauACharger = this.ceNiveau + 1;
		if (UnityScript.Lang.Extensions.get_length(this.images) != 0)
		{
			// derniereImage is the material count, which equals imageActuelle once the last
			// material is shown. For example, with 3 materials two presses show materials 2 and 3,
			// and the third press loads the scene.
			this.derniereImage = UnityScript.Lang.Extensions.get_length(this.images);
		}
		else
		{
			// With no materials both values are 0, so the first key press loads the next scene.
			this.derniereImage = this.imageActuelle;
		}
	}

	private void ChangerImage()
	{
		this.monRenderer.material = this.images[this.imageActuelle];
		this.imageActuelle++;
	}

	public virtual void Main()
	{
	}
}

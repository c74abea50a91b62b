/*
 * Shield skill that swaps the caster's armour and magic resistance each time the shared cooldown
 * fires, and attaches a shield effect to the caster. When changerTexture is set, the skinned mesh
 * alternates materials, with changement counting the swaps: even counts switch to matiereDeBaseMag
 * and odd ones back to matiereDeBaseArm.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Bouclier : CompetenceGeneraleTemps
{
	public  GameObject effetBouclier;
	public  bool changerTexture;
	public  GameObject objetDeTextureAchanger;
	public  Material matiereDeBaseArm;
	public  Material matiereDeBaseMag;
	private  int changement;
	public Bouclier()
	{
	}

	public override void Start()
	{
		base.Start();
		changement = 0;
	}

	public override void Update()
	{
		base.Update();
	}

	public override void FaireAction()
	{
		base.FaireAction();
		ChangerProtection();
	}

	private void ChangerProtection()
	{
	GameObject instanceEffetBouclier;
	float copieArmure;
	float copieRes;
	SkinnedMeshRenderer meshRenderer;
		instanceEffetBouclier =(GameObject) Instantiate(effetBouclier, transform.position, Quaternion.identity);
		// Parented so the effect follows the caster and is destroyed with it.
		instanceEffetBouclier.transform.parent = transform;
		///inversion protections
		copieArmure = scriptEnnemi.armure;
		copieRes = scriptEnnemi.resMagie;
		scriptEnnemi.armure = copieRes;
		scriptEnnemi.resMagie = copieArmure;
		///changement de texture
		if ( changerTexture && changement % 2 == 0 )
		{
			meshRenderer =(SkinnedMeshRenderer) objetDeTextureAchanger.GetComponent(typeof(SkinnedMeshRenderer));
			meshRenderer.material = matiereDeBaseMag;
			changement++;
		}
		else if ( changerTexture && changement % 2 == 1 )
		{
			meshRenderer =(SkinnedMeshRenderer) objetDeTextureAchanger.GetComponent(typeof(SkinnedMeshRenderer));
			meshRenderer.material = matiereDeBaseArm;
			changement++;
		}
	}
}

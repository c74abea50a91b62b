using UnityEngine;
using System.Collections;

[System.Serializable]
public class Mirage : TourelleGenerique
{
	/*Cette tourelle contrôle le Mirage*/
	
	public override IEnumerator Fire(GameObject ennemi) //ennemi = ennemi ciblé par la tour actuellement
	{	
		if(ennemi) 
		{			
			Recharger(true);
			GameObject projectile = (GameObject)Instantiate(projectileGenerique, gameObject.transform.position, Quaternion.identity);
			Projectile scriptProjectile = (Projectile) projectile.AddComponent(typeof(Projectile));
			//Il faut un scriptProjectile pour ajouter quelque chose au projectile
			
			
			//Affectations au scriptProjectile des caractéristiques actuelles de la tour
			scriptProjectile.ennemiAToucher = ennemi; //cet ennemi sera tiré par le projectile
			scriptProjectile.typeAction = "mirage"; //Dit au projectile de changer le mirage de l'ennemi à sa collision
			scriptProjectile.type = type;
			scriptProjectile.vitesse = vitesseProjectile;
					
		}
		
		yield return new WaitForSeconds (tempsEntreDeuxActions); //Rechargement des tours
		Recharger(false);
	}

}

using UnityEngine;


[System.Serializable]
public class LaserProjectile : MonoBehaviour {
	
	public GameObject ennemiAToucher; //ennemi que le projectile cherche à toucher
	public float vitesse; //vitesse du projectile en m/s
	public string typeAction; //Le type d'action de la tour
	public string type; //pour les dégâts temporaires des tours, le type est nécessaire. 
	public float fletrissementPourcentageRalentissement; //pourcentage de ralentissement de la Fletrissement
	public float fletrissementDureeRalentissement; //Duree du ralentissement de la Fletrissemeent
	private float taille; //taille actuelle du laser
	
	private EnnemiGenerique scriptEnnemiGenerique;
	
	public void Start () 
	{
		scriptEnnemiGenerique = (EnnemiGenerique) ennemiAToucher.GetComponent(typeof(EnnemiGenerique));
		taille = 0;
	}
	
	public void FixedUpdate ()
	{
		// If the target has died, the laser is removed.
		if(!(ennemiAToucher))
			DetruireProjectile();
		
		else
		{
		 transform.LookAt(ennemiAToucher.transform.position);
		 
		 // The length grows by vitesse units per second along the local z axis, which points at
		 // the target through the LookAt.
		 taille += vitesse * Time.deltaTime; //on agrandit la taille du laser pour donner l'illusion de tir
		 transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, taille);
		 
		}
	}
	
	public void OnTriggerEnter(Collider col) 
	{
		// Only the chosen target triggers the effect. Other colliders that the beam crosses are
		// ignored.
		if (col.gameObject.GetInstanceID() == ennemiAToucher.GetInstanceID()) //Collision avec l'ennemi visé
 			ActiverProjectile();
	}
	
	void ActiverProjectile()
	{
		if(typeAction == "slow")
				ACtiverProjectileSlow();

		// The laser is destroyed on any hit on its target, whatever typeAction is.
		DetruireProjectile();
	}
	
	void ACtiverProjectileSlow()
	{
		// The slow does not stack: a target that already has a FletrissementCoup is skipped until
		// that component removes itself.
		if(!(FletrissementCoup)ennemiAToucher.GetComponent(typeof(FletrissementCoup))) //Si l'ennemi visé ne contient pas le scriptFletrissementCoup
		{
			FletrissementCoup scriptFletrissementCoup = (FletrissementCoup) ennemiAToucher.AddComponent(typeof(FletrissementCoup)); //On lui ajout
			scriptFletrissementCoup.dureeRalentissement = fletrissementDureeRalentissement;

			// The percentage is turned into a multiplier, for example 30 becomes a speed factor of
			// 0.7 for fletrissementDureeRalentissement.
			scriptEnnemiGenerique.ModifCaracs("Vitesse", "mult", 1 - fletrissementPourcentageRalentissement/100, fletrissementDureeRalentissement); //On ralenti l'ennemi
		}
	}
	
	
	void DetruireProjectile()
	{
		Destroy(gameObject);
	}
}

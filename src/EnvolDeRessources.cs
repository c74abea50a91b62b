using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnvolDeRessources : MonoBehaviour
{

	//Déclaration des variables

	//vitesse de déplacement de l'enveloppe de ressource
	public float vitesse;

	//Quantité d'infamie contenue dans l'enveloppe de ressource
	public float infamie;

	//variable servant à afficher la quantité d'infamie qu'une enveloppe de ressource contient
	//Ne sert qu'au joueur
	public GameObject gainInfamieVisible;

	/// <summary>
	/// Set on the first call to Destruction so that later calls do nothing and the object is
	/// destroyed only once.
	/// </summary>
	private bool destructionActivee;

	//Bool pour savoir si l'enveloppe a déjà été recupéré ou non
	public bool estDejaRecuperee = false;

	//Variables pour la compétence de Moisson
	public float siMoissonTempsRecup;
	public float siMoissonDistanceRecup;
	private bool moissonActivee = false;
	private float tempsCreation;
	private bool recupInfamieMoisson = false;

	public void Start()
	{
		VerifPassifs();
	}

	public void Update()
	{
		// Moves up along the local Y axis at vitesse units per second whether or not the envelope
		// has been collected.
		transform.Translate(new Vector3(0, vitesse * Time.deltaTime, 0));

		if (moissonActivee && !estDejaRecuperee)
		{
			// tempsCreation is set only when the Moisson passive is active; the pickup waits
			// siMoissonTempsRecup after it.
			if (Time.fixedTime >= tempsCreation + siMoissonTempsRecup)
			{
				RecuperationInfamie();
			}
		}
	}

	/// <summary>
	/// Marks the envelope as collected before returning the amount, so a caller reading it also
	/// stops the automatic Moisson pickup.
	/// </summary>
	public float GetInfamie()
	{
		estDejaRecuperee = true;
		return infamie;
	}

	public bool GetEstDejaRecuperee()
	{
		return estDejaRecuperee;
	}

	public void SetInfamie(float nouvelleInfamie)
	{
		this.infamie = nouvelleInfamie;
	}

	public IEnumerator Destruction()
	{
		//evite la rentrée de la fonction si déjà activée (au cas où)
		if (!destructionActivee)
		{
			//pour pas que ça puisse être réactivé
			destructionActivee = true;

			//affiche l'infamie que l'envol de ressource contient
			yield return MettreBonneInfamie();

			//on vérifie qu'il n'est pas recuperé entre temps
			if (this)
			{
				Destroy(this.gameObject);
			}

		}
	}

	private void VerifPassifs()
	{
		//Compétence cupidité en passif équipé
		Cupidite competenceCupidite = (Cupidite)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(Cupidite));

		if (competenceCupidite.estSortActif)
		{
			float pourcentageAugmentation;
			BoxCollider colliderEnveloppe;
			Vector3 baseColliderSize;
			Vector3 nouvelleBaseColliderSize;
			// Turns a percentage into a scale factor, for example 25 gives (100 + 25) / 100 =
			// 1.25. If the getter returns an int, the division is integer division, so 25 gives 1
			// and no growth.
			pourcentageAugmentation = (100 + competenceCupidite.GetAugmentationDeLaTailleDuColliderEnPourcentage()) / 100;
			colliderEnveloppe = (BoxCollider)GetComponent(typeof(BoxCollider));

			baseColliderSize = colliderEnveloppe.size;
			nouvelleBaseColliderSize = new Vector3(baseColliderSize.x * pourcentageAugmentation, baseColliderSize.y * pourcentageAugmentation, baseColliderSize.z * pourcentageAugmentation);
			colliderEnveloppe.size = nouvelleBaseColliderSize;
		}

		//Compétence Moisson en passif équipé
		Moisson competenceMoisson = (Moisson)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(Moisson));
		if (competenceMoisson.estSortActif)
		{
			moissonActivee = true;
			siMoissonDistanceRecup = competenceMoisson.GetDistanceRecup();
			siMoissonTempsRecup = competenceMoisson.GetTempsRecup();
			// Uses Time.fixedTime so that it is on the same clock as the check in Update.
			tempsCreation = Time.fixedTime;
		}
	}

	/// <summary>
	/// Always returns true. The bool only exists so that Destruction can yield on it, which waits a
	/// single frame.
	/// </summary>
	private bool MettreBonneInfamie()
	{
		Vector3 spawnPos = transform.position + new Vector3(0, 10, 0);
		GameObject infamieVisible = (GameObject)Instantiate(gainInfamieVisible, spawnPos, Quaternion.identity);
		GestionMatiereInfamie infamieRendu = (GestionMatiereInfamie)infamieVisible.GetComponent(typeof(GestionMatiereInfamie));
		// The amount is truncated to an int for display, so 12.9 is shown as 12.
		infamieRendu.ChoixMatiere((int)this.infamie);
		return true;
	}

	private void RecuperationInfamie()
	{
		if (!estDejaRecuperee)
		{
			GameObject[] tours = GameObject.FindGameObjectsWithTag(CONSTANTES.TAGTOUR);

			for (int i = 0; i < tours.Length; i++)
			{
				// estDejaRecuperee is checked again inside the loop, so only the first tower in
				// range triggers the payout, even when several towers are in range.
				if (!estDejaRecuperee && Vector3.Distance(tours[i].transform.position, gameObject.transform.position) <= siMoissonDistanceRecup)
				{
					estDejaRecuperee = true;

					//MAJ du nombre total d'enveloppes recuperees dans le nexus
					Nexus nexusManager = (Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
					nexusManager.RecupererInfamie();

					//MAJ du nombre total d'enveloppes + son et image dans la gestion des sorts des persos
					RecuperationDInfamie gestionSorts = (RecuperationDInfamie)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(RecuperationDInfamie));
					gestionSorts.RecupInfamieSonEtImage();

					//On ajoute au compteur d'infamie de l'ile
					GestionDesRessourcesIle gestionChiffresIle = (GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
					gestionChiffresIle.GainInfamieParRecuperationDAmes(infamie);

					AnimMoisson();

					// Destruction waits a frame before destroying, so the envelope is still
					// visible in that frame. The flag above stops a second payout.
					StartCoroutine(Destruction());
				}
			}
		}
	}

	private void AnimMoisson()
	{
		const string nomParticuleMoisson = "Effets/EffetMoisson";
		GameObject effetMoisson = (GameObject)Resources.Load(nomParticuleMoisson, typeof(GameObject));
		GameObject instance = (GameObject)Instantiate(effetMoisson, transform.position, Quaternion.identity);
	}

}

/*
 * Base tower behaviour: construction, target tracking, firing and statistics. Start shows the cost
 * and build animation, hides the renderers and keeps the tower disabled for tempsDeConstruction,
 * which the builder passive can shorten. After that it turns the tower on. Trigger events fill
 * ennemisCibles, keyed by instance ID. Each frame Update picks a target with ChoixEnnemiCible,
 * turns toward it and, while enRechargement is false, calls Tirer. Tirer reaches Fire by name, so
 * a subclass override such as TortureTour's runs and owns the reload flag. Kill, damage and
 * deactivation counters feed one CSV row.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class TourelleGenerique : MonoBehaviour
{
	public GameObject coutAffiche;
	
	public int niveau;
	public string nom;
	public Texture2D imageInfoInGame;
	public float degatsMinPhysique;
	public float degatsMaxPhysique;
	public float degatsMinMagique;
	public float degatsMaxMagique;
	public float tempsEntreDeuxActions;
	public float cout;
	public string type;
	public float tempsDeConstruction;
	public int nombreDeSlotsGeneraux; //slot total restant -> détermine ton code Pour l'hud :)
	public float chanceDeCritique;
	public float augmentationDeDegatsDeCritique;
	
	public string debufImplicantNonTirage; ///Src : sans objet.
	
	/*************************TIREUR*************************/
	public bool appliquerDegatsAuShoot;
	public GameObject projectileGenerique;
	public int vitesseProjectile;
	public bool possibiliteDeDestruction;
	public int pourcentageDestruction;

	public string[] listeTagsEnnemisIgnores;

	public Texture2D iconeTourNonSelectionnee;
	public Texture2D iconeTourSelectionnee;
	public Texture2D iconeTourGrise;
	public Texture2D infoBulleFR;
	public Texture2D infoBulleEN;

	public AudioClip audioAuTouche;
	public AudioClip audioLoop;
	public AudioClip audioActivation;
	
	private GameObject ennemiCible;
	private bool enRechargement;
	public Hashtable ennemisCibles;
	private bool tourDesactivee;
	
	/***VARIABLES POUR LE CSV***/
	/***SELF***/
	private int nombreDeTirsQuiTouchent;
	private float degatsTotaux;
	/***STATIC***/
	private string ile;
	public string separateurPourCsv;
	private int nombreDeMorts;
	private string general;
	private int desactivations;
	private bool ecritureFichierCsv;	

	private string[] laListeDesEnnemisNonIgnoresParTags;
	
	public GameObject animALaCreation;
	private GameObject animAEcreer;
	public bool doitTourner;
	public float angle;
	public bool estConstruite;
	
	private Renderer[] mesRenderer;
	
	
	
	public virtual IEnumerator Start()
	{						
		HUDLevel1 scriptHUD = (HUDLevel1)GameObject.Find(CONSTANTES.HUD).GetComponent(typeof(HUDLevel1));
			// Towers present in the first half second after level load get neither the cost popup
			// nor the build animation.
			if(coutAffiche != null && Time.timeSinceLevelLoad > 0.5f) //Permet gérér l'instanciation du cout par la tour et non pas dans le manager
			{
				Instantiate(coutAffiche, this.gameObject.transform.position + new Vector3(0f,10f,0f), Quaternion.identity);
				animAEcreer = (GameObject)Instantiate(animALaCreation, this.gameObject.transform.position, Quaternion.identity);
			}
			estConstruite = false;
			// It also stops Update from selecting or firing until the construction wait ends.
			tourDesactivee = true; //Permet de ne pas etre ciblé par les ennemis pendant la construction
			enRechargement = false;
			ennemisCibles = new Hashtable();
			
			nombreDeTirsQuiTouchent = 0;
			degatsTotaux = 0;
		
			Nexus ScriptNexus = (Nexus) GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus));
			separateurPourCsv = ScriptNexus.separateurPourCsv;
			ile = ((Nexus)ScriptNexus.GetComponent(typeof(Nexus))).ile;
			nombreDeMorts = 0;
			desactivations = 0;
			general = "";
		
			// The tag whitelist is computed once here and EstUnEnnemi relies on it for every
			// trigger.
			laListeDesEnnemisNonIgnoresParTags = LesListesTransScripts.GetListeDesEnnemisAccessiblesParTags(listeTagsEnnemisIgnores);
		
			if(this.animation.GetClip(CONSTANTES.ACTIONPERMANENTETOUR)) this.animation.Play(CONSTANTES.ACTIONPERMANENTETOUR);
			//ATTENTION CE CODE MARCHE SEULEMENT SI LES RENDERERS SONT SUR LES MEMES GO QUE LES SCRIPTS
			mesRenderer = this.gameObject.GetComponentsInChildren<Renderer>();
			// This has to run before the wait below, since it can shorten tempsDeConstruction for
			// this tower.
			VerifPassifs();
			
			if(audioLoop)
			{
				this.audio.loop = true;
				this.audio.clip = audioLoop;
				this.audio.Play();
			}
		
		// Renderers stay hidden for the whole build time and are shown again with the same flags
		// that enable firing.
		AfficherRenderer(false);
		yield return new WaitForSeconds(tempsDeConstruction);
		
		if(animAEcreer) Destroy(animAEcreer);
		AfficherRenderer(true);
		estConstruite = true;						
		tourDesactivee = false;
	}
	
	public virtual void Update()
	{
		if(!tourDesactivee && ennemisCibles.Count != 0)
		{
			// The target is re-chosen every frame, so a more aggressive newcomer takes over
			// immediately.
			ennemiCible = ChoixEnnemiCible();
			
			if(ennemiCible)
			{
				if(doitTourner) SmoothLookAt(ennemiCible.transform.position, 10);
				if(!enRechargement) Tirer(ennemiCible);
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		if(EstUnEnnemi(col) && !col.gameObject.CompareTag(CONSTANTES.TAGBEBETTE))
		{
			ennemisCibles.Add(col.gameObject.GetInstanceID(), col.gameObject);
		}
	}
	
	public virtual void OnTriggerExit(Collider col)
	{
		// Objects named "Totem_aggro(Clone)" are not removed on exit. They stay in the table until
		// destroyed, and ChoixEnnemiCible then purges them.
		if(EstUnEnnemi(col) && col.gameObject.name != "Totem_aggro(Clone)")
		{
			ennemisCibles.Remove(col.gameObject.GetInstanceID());
		}
	}
	
	public virtual GameObject ChoixEnnemiCible()
	{
		//	Critère de choix :
		// l'ennemi le plus agressif, puis le plus proche du Nexus
		
		float distanceMinimaleAuNexus = 1000000000;
		float distanceAuNexus;
		
		GameObject ennemiCibleRenvoye = null;
		
		UnityScript.Lang.Array ennemisAEliminerDuTableau = new UnityScript.Lang.Array(); //simplifier le code de choix des ennemies à éliminer du tableau
		
		// Starting at 0 means an enemy with aggressiveness 0 can still win through the distance
		// branch, and a negative one is never chosen. Example: A (2, 50 m), B (2, 30 m) and C (1,
		// 10 m) give B.
		float agressiviteMax = 0;
		float ennemiAgressivite;
		
		foreach(DictionaryEntry element in ennemisCibles)
		{				
			GameObject ennemi = element.Value as GameObject;
			if(!ennemi) 
			{
				// Destroyed entries are only collected here and removed after the loop, because
				// changing a Hashtable while enumerating it throws.
				ennemisAEliminerDuTableau.Add(element.Key);
				continue;
			}
			// The component is looked up by the name stored in debufImplicantNonTirage. Such
			// enemies are skipped but remain in the table for later frames.
			if(ennemi.GetComponent(debufImplicantNonTirage)) //si l'ennemi est encore implicant, ou éliminé, la tour ne l'attaque pas
			{
				continue;
			}
			else
			{
				
				distanceAuNexus = DistanceAuNexus(ennemi);
				ennemiAgressivite = ((EnnemiGenerique) ennemi.GetComponent(typeof(EnnemiGenerique))).agressivite;			
				
				//-----------------EDITEZ ICI POUR MODIFIER LE CIBLAGE----------------//			
				
				
				if(ennemiAgressivite > agressiviteMax)
				{
					agressiviteMax = ennemiAgressivite;
					distanceMinimaleAuNexus = distanceAuNexus;
					ennemiCibleRenvoye = ennemi;					
				}					
				else if(ennemiAgressivite == agressiviteMax)
				{
					// With strict less-than, an equal distance keeps the enemy found first.
					if(distanceAuNexus < distanceMinimaleAuNexus) // modif = si egal on laisse la tour finir le boulot, évite le switch
					{
						distanceMinimaleAuNexus = distanceAuNexus;
						ennemiCibleRenvoye = ennemi;
					}
				}
						
			}
		}
		
		if(ennemisAEliminerDuTableau.length != 0)
		{
			foreach(object cleAEliminer in ennemisAEliminerDuTableau)
			{
				ennemisCibles.Remove(cleAEliminer);
			}
		}
		return ennemiCibleRenvoye;
	}
	
	private float DistanceAuNexus(GameObject ennemi)
	{
		EnnemiGenerique scriptEnnemi = null;
		scriptEnnemi = (EnnemiGenerique) ennemi.GetComponent(typeof(EnnemiGenerique));
		return scriptEnnemi.DistanceAuNexus();
	}
	
	private bool EstUnEnnemi(Collider col)
	{
		// Both conditions are needed: an EnnemiGenerique component and a tag that appears in the
		// precomputed whitelist.
		if((EnnemiGenerique) col.gameObject.GetComponent(typeof(EnnemiGenerique)))
		{
			//on a récupéré que le != true, pour eviter que tous les ennemis skip
			for(var i = 0; i < laListeDesEnnemisNonIgnoresParTags.Length; i++)
			{
				if(col.gameObject.tag == laListeDesEnnemisNonIgnoresParTags[i])
				{
					return true;
				}
			}
		}
		return false;	
	}
	
	public virtual bool GetTourDesactivee()
	{
		return tourDesactivee;
	}

	// On gere l'attente de la desactivation dans la coroutine par le biais de la duree (sans passer par le boulet invoke)
	public virtual IEnumerator Desactiver(float duree)
	{
		// The count is written into the CSV row.
		desactivations++;
		tourDesactivee = true;
		yield return new WaitForSeconds(duree);
		tourDesactivee = false;
	}
	
	private void SmoothLookAt(Vector3 ennemiPosition, float smooth)
	{
		Vector3 relativePos = ennemiPosition - transform.position;
		// Dropping the y component keeps the tower turning only around the vertical axis.
		Vector3 pitchlessRelativePos = new Vector3(relativePos.x, 0.0f, relativePos.z);
		
		// the second argument, upwards, defaults to Vector3.up
		Quaternion rotation = Quaternion.LookRotation(pitchlessRelativePos);
		// Each frame covers deltaTime × smooth of the remaining angle, about 10/60 ≈ 17 % at 60
		// fps.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
	}
	
	public virtual void Tirer(GameObject ennemi)
	{
		SendMessage("Fire", ennemiCible);
		JouerSonActivation();
		JouerAnimationAttaque();
	}
	
	public virtual IEnumerator Fire(GameObject ennemi)
	{
		if(ennemi) //pour pas que ca renvoi une exception qui arrete les coroutines
		{
			enRechargement = true;
			
			// When this is false no projectile is made, but the reload delay below still applies.
			if(appliquerDegatsAuShoot)
			{
				//----------------------CALCUL DES DEGATS------------------------//
				float degatsMagiques = Mathf.Round(Random.Range(degatsMinMagique, degatsMaxMagique));
				float degatsPhysiques = Mathf.Round(Random.Range(degatsMinPhysique, degatsMaxPhysique));
				
				// With chanceDeCritique 25, a roll of Random.value × 100 up to 25 crits. An
				// increase of 50 multiplies both damages by 1.5.
				if (((Random.value)*100) <= chanceDeCritique)
				{
					degatsMagiques *= (1 + (augmentationDeDegatsDeCritique/100));
					degatsPhysiques *= (1 + (augmentationDeDegatsDeCritique/100));
				}
			
				// The projectile spawns ten frames after the damage roll.
				for (int i = 0; i<10 ; i++)
				{
					yield return null;
				}
			
				//----------------------CREATION DU PROJECTILE-------------------//
				
				var projectile = (GameObject)Instantiate(projectileGenerique, this.gameObject.transform.position, Quaternion.identity);
				projectile.AddComponent("Projectile");
			
				//------------------LES REGLAGES DU PROJECTILE-------------------//
				Projectile scriptProjectile = (Projectile) projectile.GetComponent(typeof(Projectile));
				// The int cast truncates, so a 15 crit at 1.5 becomes 22.
				scriptProjectile.degatsMagiques = (int)degatsMagiques;
				scriptProjectile.degatsPhysiques = (int) degatsPhysiques;
				scriptProjectile.type = type;
				scriptProjectile.ennemiAToucher = ennemi;
				scriptProjectile.vitesse = vitesseProjectile;
				scriptProjectile.audioImpact = audioAuTouche;	
			
				if(possibiliteDeDestruction)
				{
					// The Projectile receives a destruction percentage only in this mode.
					scriptProjectile.typeAction = "desintegration";
					scriptProjectile.destructionPourcentageDestruction = pourcentageDestruction;
				}
				else scriptProjectile.typeAction = "normal";
			}
		
			yield return new WaitForSeconds(tempsEntreDeuxActions);
			enRechargement = false;
		}

		
	}
	
	
/*============================================GETTERS================================================*/
	
	public virtual float getDegatsMinPhysique()
	{
		return degatsMinPhysique;
	}
	
	public virtual float getDegatsMaxPhysique()
	{
		return degatsMaxPhysique;
	}

	public virtual float getDegatsMinMagique()
	{
		return degatsMinMagique;
	}
	
	public virtual float getDegatsMaxMagique()
	{
		return degatsMaxMagique;
	}
	
	public virtual float getChanceDeCritique()
	{
		return chanceDeCritique;
	}
	
	public virtual float getAugmentationDeDegatsDeCritique()
	{
		return augmentationDeDegatsDeCritique;
	}
	
	public virtual string getType()
	{
		return type;
	}
	
	/// <summary>
	/// Lets subclass Fire overrides set and clear the same flag that Update checks.
	/// </summary>
	public virtual void Recharger(bool valeur)
	{
		enRechargement = valeur;
	}
	
	public virtual bool EnRechargement()
	{
		return enRechargement;
	}
		
/*============================================SETTERS================================================*/
	
	public virtual void CreerProjectile()
	{}
	
	/// <summary>
	/// ATue and DegatsTotaux only accumulate the counters that the CSV row reports.
	/// </summary>
	public virtual void ATue()
	{
		nombreDeMorts++;
	}
	
	public virtual void DegatsTotaux(float degats)
	{
		degatsTotaux+=degats;
	}
	
/*===================================CSV========================================*/
	
    public virtual string GenerationDeTexteGerantLesTours() //generation dans un string de toutes les infos pour en faire un ecriture csv (gere les donnés de chaque tours)
    {
		// Columns follow the header comment above EcrireFichierTours, separated by the separator
		// taken from the Nexus. The last column has no trailing separator.
		string texteDePointGenere = "";

		int idTour = this.gameObject.GetInstanceID();

		texteDePointGenere += (this.gameObject.name) + separateurPourCsv;
		texteDePointGenere += (idTour.ToString()) + separateurPourCsv;
		texteDePointGenere += (niveau.ToString()) + separateurPourCsv;
		texteDePointGenere += (type) + separateurPourCsv;
		texteDePointGenere += (nombreDeTirsQuiTouchent).ToString() + separateurPourCsv;
		texteDePointGenere += (degatsTotaux).ToString() + separateurPourCsv;
		texteDePointGenere += (ile) + separateurPourCsv;
		texteDePointGenere += (this.gameObject.transform.position.ToString()) + separateurPourCsv;
		texteDePointGenere += (nombreDeMorts).ToString() + separateurPourCsv;
		texteDePointGenere += (general) + separateurPourCsv;
		texteDePointGenere += (desactivations).ToString();

		return texteDePointGenere;

    }

	public virtual void Defaite()
	{
		// Nothing is written unless ecritureFichierCsv is true.
		if(ecritureFichierCsv) EcrireFichierTours("Perdu");
	}
	
	public virtual void Victoire()
	{
		if(ecritureFichierCsv) EcrireFichierTours("Gagne");
	}
	
	private string LireFichier(string emplacementDuFichier)
	{
		return null;
	}
	
	/*nom;idTour;niveau;type;nombreDeTirRealises;degatsTotaux;ile;positionSurLaMap;nombreDeMorts;general;desactivations
	*/
	
	private void EcrireFichierTours(string option)
	{
		string texteARecevoir = null;

		/*Init des chemins du csv*/
		System.IO.StreamWriter sw = null;
		
		// "Perdu" selects the defeat file. Any other option writes to the victory file.
		if(option == "Perdu")
		{
			texteARecevoir = LireFichier("Assets/Equilibrage/GestionTours/Defaite/Tour.csv");
			sw = new System.IO.StreamWriter("Assets/Equilibrage/GestionTours/Defaite/Tour.csv");
		}
		else
		{
			texteARecevoir = LireFichier("Assets/Equilibrage/GestionTours/Victoire/Tour.csv");
			sw = new System.IO.StreamWriter("Assets/Equilibrage/GestionTours/Victoire/Tour.csv");
			print("ici");
		}
    	// Concatenating a null string adds nothing, and the StreamWriter constructor overwrites
    	// the file, so the file holds this tower's single row.
    	string texteAEcrire = texteARecevoir + GenerationDeTexteGerantLesTours();
		print(texteAEcrire);
     	sw.WriteLine(texteAEcrire);
      	sw.Flush();
      	sw.Close();	
	}

	public virtual void JouerAnimationAttaque()
	{
		// The indexer returns no state when the clip is missing, so towers without an attack clip
		// skip this.
		if(this.animation[CONSTANTES.ATTAQUETOUR])
		{
			this.animation.Stop();
			this.animation.Play(CONSTANTES.ATTAQUETOUR);
			// Queuing the permanent clip returns the tower to its loop once the attack finishes.
			this.animation.PlayQueued(CONSTANTES.ACTIONPERMANENTETOUR);
		}
	}
	
	private void VerifPassifs()
	{
		Batisseur scriptBatisseurPasssif = (Batisseur) GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(Batisseur));
		if(scriptBatisseurPasssif.estSortActif)
		{
			LancerBatisseur();
			// Example: 10 s with a passive value of 30 gives 10 - 3 = 7 s.
			tempsDeConstruction -= (tempsDeConstruction*scriptBatisseurPasssif.GetDuTempsEnPourcentage())/100;
		}
	}
	
	private void LancerBatisseur()
	{
		LancerAnim("EffetBatisseur", 0);
	}
	
	public virtual void LancerAnim(string effetALancer,int temps)
	{
		GameObject positionPourleSpawn = this.gameObject;
		// Only this effect gets a lifetime from temps, plus a second EffetTourGuerre at the
		// tower's base. Other effects, such as EffetBatisseur with temps 0, get no lifetime and
		// stay parented to the tower.
		if(effetALancer == "EffetFrenesie")
		{
			var chemin = "Effets/" + effetALancer;			
			var prefab = (GameObject)Resources.Load(chemin, typeof(GameObject));
			var effet = (GameObject)Instantiate(prefab, this.transform.position+ new Vector3(0,CalculTailleY()+10,0), Quaternion.identity);
			((DureeDeVie) effet.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = temps;
			effet.transform.parent = this.transform;
			
			// Affichage de l'effet dégat sur la tour Guerre
			var cheminG = "Effets/EffetTourGuerre";			
			var prefabG = (GameObject)Resources.Load (cheminG, typeof(GameObject));
			var effetG = (GameObject)Instantiate (prefabG, this.transform.position, Quaternion.identity);
			effetG.AddComponent (typeof (DureeDeVie));
			((DureeDeVie) effetG.GetComponent (typeof (DureeDeVie))).tempsAvantDeMourir = temps;
			effetG.transform.parent = this.transform;			
		}
		else
		{
			var chemin = "Effets/" + effetALancer;			
			var prefab = (GameObject)Resources.Load(chemin, typeof(GameObject));
			var effet = (GameObject)Instantiate(prefab, this.transform.position + new Vector3(0,CalculTailleY()+10,0), Quaternion.identity);
			effet.transform.parent = this.transform;
		}
		
	}
	
	/// <summary>
	/// Height is the mesh bounds' y times the tower's own local y scale: bounds 4 and scale 2.5
	/// give 10, so the effect sits 20 units up. Without a skinned mesh the result is 0.
	/// </summary>
	private float CalculTailleY()
	{
		GameObject unitee = this.gameObject;
		var meshTorche = (SkinnedMeshRenderer) unitee.GetComponentInChildren(typeof(SkinnedMeshRenderer));
		if(!meshTorche)
			return 0;
		var toto = meshTorche.sharedMesh;
		
		if(!toto)
			return 0;
		var taille = toto.bounds.size;
		var echelleMonstre = unitee.transform.localScale;
		return taille.y * echelleMonstre.y;
	}
	
	public virtual void JouerSonActivation()
	{
		if(audioActivation != null)
		{
			var prefab = (GameObject)Resources.Load("Effets/JoueurDeFluteau");			
			// A separate prefab plays each activation sound, leaving the tower's own AudioSource
			// on its loop clip.
			var effetSons = (GameObject)Instantiate (prefab, this.gameObject.transform.position, Quaternion.identity);
			((JouerSon) effetSons.GetComponent(typeof(JouerSon))).son = audioActivation;
			((JouerSon) effetSons.GetComponent(typeof(JouerSon))).Jouer();
		}
	}
	
	private void AfficherRenderer(bool param)
	{
		foreach(var txt in mesRenderer) txt.active = param;
	}
	
	/// <summary>
	/// Skips the build wait: after 0.1 s the tower is shown and enabled with the same flags Start
	/// sets after construction.
	/// </summary>
	public virtual IEnumerator ActiverTourDirectement()
	{
		yield return new WaitForSeconds(0.1f);
		AfficherRenderer(true);
		estConstruite = true;						
		tourDesactivee = false;
		
	}
}

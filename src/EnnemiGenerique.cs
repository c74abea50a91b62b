/*
 * Runs one enemy on its path: it follows a randomly offset copy of its waypoints, takes and dodges
 * damage, regenerates, and dies or vanishes at the nexus. Start copies each *Depart base value
 * into a working stat, jitters the waypoints, starts the regeneration loop and applies the
 * player's active passive. Buffs and debuffs change the working stats through ModifCaracsAdd,
 * which reverts the exact amount it applied once the duration ends. FixedUpdate checks health
 * every physics step and calls Mort at zero, or steers the rigidbody toward the current waypoint
 * unless the enemy is blocked. Block and silence effects use counters so that overlapping effects
 * end only when the last one expires.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent (typeof (AudioSource))]
public class EnnemiGenerique : MonoBehaviour
{
	public string nom;
	public int niveau;
	public Texture2D imageTooltipDynamique; //Image pour le tooltip dynamique
	public Transform[] waypoint;
	/// <summary>
	/// World positions actually walked, built once in Start from waypoint with a random offset per
	/// point.
	/// </summary>
	private Vector3[] waypointVecteur;
	/// <summary>
	/// The *Depart fields are base values; Start and RetourALEnvoyeur copy them into the working
	/// fields below, which effects then change.
	/// </summary>
	public float vitesseDepart;
	public float armureDepart;
	public float resMagieDepart;
	public float infamieALaMortDepart;
	public float vieMax;
	public bool regenerationOkDepart;
	public float regenerationDepart;
	public float tempsEntreRegenerationsDepart;
	public float degatsAuNexusDepart;
	public float reductionDesDegatsDepart;
	public float agressiviteDepart;
	public string armee;
	private int vague;

	public float vitesse;
	public float armure;
	public float resMagie;	
	public float infamieALaMort;
	public float vie;
	public bool regenerationOk;
	public float regeneration;
	public float tempsEntreRegenerations;
	public float degatsAuNexus;
	public float reductionDesDegats;
	public float agressivite;

	/// <summary>
	/// Index into waypointVecteur; when it reaches the array length the enemy stops moving.
	/// </summary>
	public int currentWaypoint;
	public string dernierTypeDeDegatsSubits;
	public bool estBloque;
	public bool estSilence;
	public bool stopLancementComp;
	private float attenteMortNexus;
	/// <summary>
	/// Dodge chance as a percentage compared against Random.value*100 in Degats and DegatsDirect;
	/// it is not reset by RetourALEnvoyeur.
	/// </summary>
	public float chance;
	/// <summary>
	/// Counts overlapping BloquerEnnemi coroutines so estBloque is cleared only by the last one to
	/// expire.
	/// </summary>
	public int nombreBlocages;
	public int nombreSilences;
	private float distanceMaxNouveauWaypoint;
	
	public GameObject cadavre;
	private Vector3 pointDeSpawn;
	public AudioClip sonALaMort;
	public float volumeMort;
	public AudioClip sonAuPop;
	
	private float tailleDuMesh;
	
	private GameObject esquivePrefab;
	private GameObject soinPrefab;

	public virtual void Start()
	{
		pointDeSpawn = transform.position;
		vie = vieMax;
		//Création des variables liés à la classe Ennemie_enfant
		vitesse = vitesseDepart;
		armure = armureDepart;
		resMagie = resMagieDepart;
		infamieALaMort = infamieALaMortDepart;



		regenerationOk = regenerationOkDepart;
		regeneration = regenerationDepart;
		tempsEntreRegenerations = tempsEntreRegenerationsDepart;
		degatsAuNexus = degatsAuNexusDepart;
		reductionDesDegats = reductionDesDegatsDepart;
		agressivite = agressiviteDepart;
		estBloque = false;
		stopLancementComp = false;
		nombreBlocages = 0;
		attenteMortNexus = 0.5F;
		
		waypointVecteur = new Vector3[]{};
		
		tailleDuMesh = CalculTailleY();
		
		// Must be set before RecalculDesWaypoints, which reads it as the maximum offset.
		distanceMaxNouveauWaypoint = CONSTANTES.DISTANCECREATIONWAYPOINTPERSO;
		
		RecalculDesWaypoints();
		
		StartCoroutine(Regeneration());
		animation.Play(CONSTANTES.ANIMATIONMARCHE);
		VerifPassifs();
		audio.PlayOneShot(sonAuPop, 0.6F*AudioListener.volume);
		// These three enemy names show a resist popup instead of a dodge popup when an attack is
		// avoided.
		if(nom=="C2PO"||nom=="GolemMeca"||nom=="GolemVolca")
			esquivePrefab = LanguageManager.Instance.GetPrefab("CompResist");
		else
			esquivePrefab = LanguageManager.Instance.GetPrefab("CompEsquive");
		
		soinPrefab = LanguageManager.Instance.GetPrefab("compSoin");
	}


		
	/// <summary>
	/// Applies a flat delta to the named stat and, when dureeModif is not 0, waits and subtracts
	/// the same delta; a duration of 0 makes the change permanent. An unknown name changes nothing.
	/// </summary>
	public virtual IEnumerator  ModifCaracsAdd (string caracteristique , float valeurModif , float dureeModif)
	{
	    switch (caracteristique)
			{
			case "Vitesse":
				vitesse += valeurModif;
				
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					vitesse -= valeurModif;
				}		
				break;
			case "Armure":
				armure += valeurModif;
				
				
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					armure -= valeurModif;
				}		
				break;
			case "ResMagie":
				resMagie += valeurModif;
				
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					resMagie -= valeurModif;
				}		
				break;
			case "DegatsAuNexus":
				degatsAuNexus += valeurModif;
				
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					degatsAuNexus -= valeurModif;
				}		
				break;
				case "ReductionDesDegats":
				reductionDesDegats += valeurModif;
				
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					reductionDesDegats -= valeurModif;
				}		
				break;
			case "Agressivite":
				agressivite += valeurModif;
				
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					agressivite -= valeurModif;
				}		
				break;
		case "InfamieALaMort":
			infamieALaMort += valeurModif;
			
			if (dureeModif != 0)
			{
				yield return new WaitForSeconds(dureeModif);
				infamieALaMort -= valeurModif;
			}
			break;
		case "Chance":
			// The chance buff is capped at CHANCEMAX; the delta is cut to what fits so the later
			// revert removes only what was added, e.g. chance 10 below the cap and +25 asked adds
			// and later removes 10.
			if (chance + valeurModif <= CONSTANTES.CHANCEMAX)
			{	
				chance += valeurModif;
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					chance -= valeurModif;
				}
			}
			else
			{
				valeurModif = CONSTANTES.CHANCEMAX - chance;
				chance += valeurModif;
				if (dureeModif != 0)
				{
					yield return new WaitForSeconds(dureeModif);
					chance -= valeurModif;
				}
				
			}
			break;
		case "Regen":
			regeneration += valeurModif;
			
			if (dureeModif != 0)
			{
				yield return new WaitForSeconds(dureeModif);
				regeneration -= valeurModif;
			}
			break;
			}	
	}
	

	
	/// <summary>
	/// "add" passes the value through; "mult" turns the factor into a flat delta from the current
	/// stat, e.g. vitesse 4 with factor 0.5 gives 4*(0.5-1) = -2, then vitesse 2, restored by +2
	/// later. The delta is fixed at call time, so stacking multipliers compound on the already
	/// modified value. Any other typeModif does nothing.
	/// </summary>
	public virtual void ModifCaracs (string caracteristique ,string typeModif, float valeurModif, float dureeModif)
	{
		float valeur = new float();
		if (typeModif == "add")
		    StartCoroutine(ModifCaracsAdd(caracteristique, valeurModif, dureeModif));
		else if (typeModif == "mult")
		{
			switch (caracteristique)
			{
			case "Vitesse":
				valeur = vitesse * (valeurModif - 1);
				break;
			case "Armure":
				valeur = armure * (valeurModif - 1);
				break;
			case "ResMagie":
				valeur = resMagie * (valeurModif - 1);
				break;
			case "DegatsAuNexus":
				valeur = degatsAuNexus * (valeurModif - 1);
				break;
			case "ReductionDesDegats":
				valeur = reductionDesDegats * (valeurModif - 1);
				break;
			case "Agressivite":
				valeur = agressivite * (valeurModif - 1);
				break;
			case "InfamieALaMort":
				valeur = infamieALaMort * (valeurModif - 1);
				break;
			case "Chance":
				valeur = chance * (valeurModif - 1);
				break;
			case "Regen":
				valeur = regeneration * (valeurModif - 1);
				break;
				
			}
			StartCoroutine(ModifCaracsAdd(caracteristique , valeur , dureeModif));
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Runs every physics step while health is at or below zero.
		if (vie <= 0 && gameObject) //S'il meurt
		{
			Mort ();
		}
		else if(!estBloque && !stopLancementComp && vitesse>0) //S'il n'est pas bloqué
		{
			Vector3 moveVector = Vector3.zero;
			// Past the last waypoint moveVector stays zero, so the enemy stops.
			if(currentWaypoint < waypointVecteur.Length) //S'il n'est pas a son dernier waypoint
			{
				if(animation == null)
				animation.Play("Comp");
				Vector3 waypointCourant = waypointVecteur[currentWaypoint];

				// Height is removed so steering and the arrival check are horizontal only.
				Vector3 distance=waypointCourant - transform.position;
				distance.y=0;
				Quaternion lookRota=Quaternion.LookRotation(waypointCourant - transform.position);
				lookRota.x=0;
				lookRota.z=0;
				// Turns gradually toward the waypoint, at a rate of 8 times the frame time.
				transform.rotation=Quaternion.Slerp(transform.rotation,lookRota, Time.deltaTime * 8.0f);
				
				moveVector = rigidbody.velocity;
					Vector2 courtToucheProche = new Vector2(distance.x, distance.z);
					float magnitudeTarget = courtToucheProche.magnitude;
					// Close enough in the horizontal plane: move on to the next waypoint and keep
					// the current velocity for this step.
					if(magnitudeTarget < CONSTANTES.MAGNITUDEDEPLACEMENT)
					{
						currentWaypoint++;
						if(gameObject.GetComponent(typeof(MirageCoup)))
							gameObject.SendMessage("ChangementDeWaypoint");
					}
					else
						moveVector = (distance).normalized * vitesse;
			}
			rigidbody.velocity = moveVector;
		}
		else if(rigidbody)
			rigidbody.velocity = Vector3.zero;
	}

	public virtual void DegatsMagique(float degats, string typeMagie)
	{
		// "Physique" goes through armor; any other type is reduced by magic resistance and
		// recorded as the last damage type.
		if (typeMagie == "Physique")
		{
			DegatsPhysique(degats);
		}
		else
		{
			Degats(degats, resMagie);
			dernierTypeDeDegatsSubits = typeMagie;
		}
	}
	public virtual void DegatsPhysique(float degats)
	{
		Degats(degats, armure);
		dernierTypeDeDegatsSubits = "Physique";
	}
	/// <summary>
	/// Raw damage: can still be dodged but ignores armor, magic resistance and flat reduction.
	/// </summary>
	public virtual void DegatsDirect(float degats)
	{
		if(Random.value*100 <= chance)
		{
			Vector3 positionAuDessusDeLaTete = transform.position + new Vector3(0,10,0);
			
			GameObject esquive = (GameObject)Instantiate(esquivePrefab, positionAuDessusDeLaTete, Quaternion.identity);
		}
		else
		{
			vie -= degats;
		}
	}
	
	/// <summary>
	/// Each tick deals damage first and then waits, so the first hit is immediate and n ticks span
	/// n intervals; 0 ticks does nothing.
	/// </summary>
	public virtual IEnumerator DotPhysique(int degatsParIteration, int nombreDIterations, float dureeEntreIterations, string typeDeDegats)
	{
		for (int iteration = 0 ; iteration < nombreDIterations ; ++iteration)
		{
			DegatsPhysique(degatsParIteration);
			
			yield return new WaitForSeconds(dureeEntreIterations);
		}
	}
	public virtual IEnumerator DotMagique(int degatsParIteration, int nombreDIterations, float dureeEntreIterations, string typeDeDegats)
	{
		for (int iteration = 0 ; iteration < nombreDIterations ; ++iteration)
		{
			DegatsMagique(degatsParIteration, typeDeDegats);
			
			yield return new WaitForSeconds(dureeEntreIterations);
		}
	}
	public virtual IEnumerator DotBrut(int degatsParIteration, int nombreDIterations, float dureeEntreIterations)
	{
		for (int iteration = 0 ; iteration < nombreDIterations ; ++iteration)
		{
			DegatsDirect(degatsParIteration);
			
			yield return new WaitForSeconds(dureeEntreIterations);
		}
	}
	
	/// <summary>
	/// Protection is a percentage and reductionDesDegats is then subtracted flat, e.g. 50 damage
	/// with 20 armor gives 40, minus a reduction of 5 removes 35 health. If the reduced damage does
	/// not exceed the flat reduction, no health is lost.
	/// </summary>
	public virtual void Degats(float degats, float protection)
	{
		if(Random.value*100 <= chance)
		{
			Vector3 positionAuDessusDeLaTete = transform.position + new Vector3(0,10,0);
			
			GameObject esquive = (GameObject)Instantiate(esquivePrefab, positionAuDessusDeLaTete, Quaternion.identity);
		}
		else
		{
			float degatsEncaisses = degats*(100-protection)/100;
			if (degatsEncaisses > reductionDesDegats)
				vie -= degatsEncaisses - reductionDesDegats;
		}
	}
	/// <summary>
	/// Runs in this order: death skills, mission kill count, and, if there is a corpse prefab,
	/// achievements, infamy gain and a corpse that carries the death sound and infamy value; then
	/// the nexus is told and the object is destroyed.
	/// </summary>
	public virtual void Mort()
	{
		gameObject.SendMessage("CompALaMort");	
		if(Application.loadedLevelName == CONSTANTES.NOMSCENETHEDARKPEAK1)
			((MissionIG1)GameObject.Find(CONSTANTES.MISSION).GetComponent(typeof(MissionIG1))).EnnemiTue();
		if(cadavre != null)
		{
			GestionDesSucces.EstTue(gameObject.tag,false,dernierTypeDeDegatsSubits);
			((GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle))).GainInfamieParKills(infamieALaMort);
			Quaternion orientationCadavre;
			if(gameObject.name =="Araignee(Clone)" || gameObject.name =="Boss_araignee(Clone)")
				orientationCadavre = Quaternion.identity;
			else
				orientationCadavre = new Quaternion(0.0f,180.0f,270.0f,0.0f);//Permet de rotate le cadavre pour le mettre perpendiculaire au sol
			GameObject copieCalavre = (GameObject)Instantiate(cadavre,transform.position, orientationCadavre);
			((Cadavre)copieCalavre.GetComponent(typeof(Cadavre))).SetSonMort(sonALaMort, volumeMort*AudioListener.volume);
			((Cadavre)copieCalavre.GetComponent(typeof(Cadavre))).SetInfamieDeLaPiece(infamieALaMort);
		}
		else
			audio.PlayOneShot(sonALaMort, 1*AudioListener.volume);
		((Nexus)GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus))).TuerEnnemi();
		Destroy(gameObject);
	}
	/// <summary>
	/// Unlike Mort, infamy is lost rather than gained and no corpse is spawned.
	/// </summary>
	public virtual void Desintegre()
	{
		gameObject.SendMessage("CompALaMort");
		((GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle))).PerteInfamieParDesintegration(infamieALaMort);
		if(Application.loadedLevelName == CONSTANTES.NOMSCENETHEDARKPEAK1)
			((MissionIG1)GameObject.Find(CONSTANTES.MISSION).GetComponent(typeof(MissionIG1))).EnnemiDesintegre();
		Destroy(gameObject);
	}
	
	public virtual void CompALaMort()
	{
	}
	
	/// <summary>
	/// Started once in Start; the loop ends as soon as regenerationOk is false, and setting it back
	/// to true later does not restart it by itself. Example: vieMax 100, regeneration 5, vie 97
	/// gives 97 &lt; 95 false, so vie becomes 100.
	/// </summary>
	public virtual IEnumerator Regeneration()
	{
		while (regenerationOk)
		{
			if (vie < vieMax-regeneration)
				vie += regeneration;
			else
				vie = vieMax;
			
			yield return new WaitForSeconds(tempsEntreRegenerations);
		}
	}
	
	/// <summary>
	/// Spawns the heal effect and popup in every case, even at full health; health is then raised
	/// by soin but capped at vieMax, and left unchanged if already at or above it.
	/// </summary>
	public virtual void Soin(float soin)
	{
		string effetPath = "Effets/EffetGagnerVie";
		GameObject effect = (GameObject)Resources.Load(effetPath, typeof(GameObject));
		GameObject effetCopie = (GameObject)Instantiate(effect, transform.position+new Vector3(0,tailleDuMesh+2,0), Quaternion.identity);
		effetCopie.transform.parent = gameObject.transform;
		
		Vector3 positionAuDessusDeLaTete = transform.position + new Vector3(0,10,0);
		
		GameObject soinImmediat = (GameObject)Instantiate(soinPrefab, positionAuDessusDeLaTete, Quaternion.identity);
		if (vie < vieMax - soin)
			vie += soin;
		else if (vie < vieMax)
			vie = vieMax;
	}
	
	/// <summary>
	/// Adds the distance to the current waypoint and each remaining leg between waypoints, e.g. 3
	/// to waypoint 1, then legs of 10 and 6 to the last one, gives 19. It measures to the authored
	/// waypoint transforms, not to the offset positions actually walked.
	/// </summary>
	public virtual float DistanceAuNexus()
	{
	    float distance = Vector3.Distance( transform.position, waypoint[currentWaypoint].position );
		for ( int i = currentWaypoint; i < waypoint.Length-1 ; i++ )
	    {
			distance += Vector3.Distance(waypoint[i].position, waypoint[i+1].position);
	    }
		
		return distance;
	}
	
	public virtual IEnumerator CollisionNexus()
	{
		// Recorded before the nexus skills run; Desintegre follows 0.1 seconds later, giving those
		// skills time to act.
		dernierTypeDeDegatsSubits = "Collision au nexus";
		gameObject.SendMessage("CompetenceAuNexus", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(0.1f);
		Desintegre();
	}	
	
	public virtual void ModifierCurrentWaypoint(int newWaypoint)
	{
		currentWaypoint = newWaypoint;
	}	
	
	public virtual void SetChance(float nouvelleChance)
    {
		chance = nouvelleChance;	
	}	
	
	public virtual float GetChance()
    {
		return chance;	
	}	
	
	/// <summary>
	/// Overlapping blocks stack: a 2 s block at t=0 and a 3 s block at t=1 keep the enemy blocked
	/// until t=4.
	/// </summary>
	public virtual IEnumerator BloquerEnnemi(float duree)
	{
		estBloque = true;
		nombreBlocages++;
		yield return new WaitForSeconds(duree);
		nombreBlocages--;
		
		if (nombreBlocages == 0)
			estBloque = false;
	}
	
	private void RecalculDesWaypoints()
	{
		waypointVecteur = new Vector3[waypoint.Length];
		Vector3 nouveauWaypoint = new Vector3();
		int rand;
		int rand2;
		float valeurX;
		float valeurZ;
		for(int i = 0; i < waypoint.Length; i++)
		{			
			rand = (int)(Random.value*100);
			rand = (int)Mathf.Floor(rand);
			rand = rand % 2;
			if(rand == 0)
			{
				valeurX = waypoint[i].position.x - Random.Range(0, distanceMaxNouveauWaypoint);
			}
			else
			{
				valeurX = waypoint[i].position.x - Random.Range(0, distanceMaxNouveauWaypoint);
			}
			
			rand2 = (int)(Random.value*100);
			rand2 = (int)Mathf.Floor(rand2);
			rand2 = rand2 % 2;
			if(rand2 == 0)
			{
				valeurZ = waypoint[i].position.z - Random.Range(0, distanceMaxNouveauWaypoint);
			}
			else
			{
				valeurZ = waypoint[i].position.z - Random.Range(0, distanceMaxNouveauWaypoint);
			}
			
			// Each walked point keeps the waypoint's height, with x and z moved by up to
			// distanceMaxNouveauWaypoint, so enemies on the same path spread apart.
			waypointVecteur[i] = new Vector3(valeurX, waypoint[i].position.y, valeurZ);
		}
	}
	
	/// <summary>
	/// Counted like blocks, so silence ends only when the last overlapping silence expires.
	/// </summary>
	public virtual IEnumerator SilenceEnnemi(float duree)
	{
		estSilence = true;
		nombreSilences++;
		yield return new WaitForSeconds(duree);
		nombreSilences--;
				
		if (nombreSilences == 0)
			estSilence = false;
	}
	
	public virtual bool EstSilence()
	{
		return estSilence;	
	}
	
	/// <summary>
	/// A spell can be cast only when the enemy is neither blocked nor silenced.
	/// </summary>
	public virtual bool PeutLancerUnSort()
	{
		if (!estBloque)
			return !estSilence;
		
		return false;
	}
	
	public virtual void SetVague(int numero)
	{
		vague = numero;
	}
	
	public virtual int GetVague()
	{
		return vague;
	}
	
	/// <summary>
	/// Example: vie 30 and vieMax 120 give 25.
	/// </summary>
	public virtual float PourcentageDeVieActuelle()
	{
		return ((vie/vieMax)*100);	
	}
	
	public virtual void JouerParticules(string nomDeLaParticule)
	{
		// Looks only among direct children; a missing child or particle system is ignored.
		Transform particuleEffet = transform.Find(nomDeLaParticule);
		
		if (particuleEffet)
		{
			ParticleSystem particulesEffetPS = (ParticleSystem)particuleEffet.GetComponent(typeof(ParticleSystem));
			
			if (particulesEffetPS)
				particulesEffetPS.Play();
		}
	}
	
	private void VerifPassifs()
	{
		Attrition attrition = (Attrition)GameObject.Find(CONSTANTES.COMPETENCESJOUEUR).GetComponent(typeof(Attrition));
		
		// The passive's armor and resistance reductions use duration 0, so they last for the
		// enemy's whole life.
		if (attrition.estSortActif)
		{
			StartCoroutine(LancerEffet("EffetAttrition", 1));
			StartCoroutine(ModifCaracsAdd("Armure", -attrition.GetReductionArmure(), 0));
			StartCoroutine(ModifCaracsAdd("ResMagie", -attrition.GetReductionResistance(), 0));
		}
	}
	
	/// <summary>
	/// The prefab must carry a DureeDeVie component, which gets the given lifetime; the effect is
	/// parented so it follows the enemy.
	/// </summary>
	public virtual IEnumerator LancerEffet(string nom, float delais, float tempsAvantDeMourir)
	{
		yield return new WaitForSeconds(delais);
		string effetPath = "Effets/"+nom;
		GameObject prefabEffet = (GameObject)Resources.Load(effetPath, typeof(GameObject));
		GameObject effet = (GameObject)Instantiate(prefabEffet, transform.position+new Vector3(0, tailleDuMesh+CONSTANTES.HAUTEURINSTANTIATIONEFFETUNITE, 0), Quaternion.identity);
		((DureeDeVie)effet.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = tempsAvantDeMourir;
		effet.transform.parent = transform;
	}

	public virtual IEnumerator LancerEffet(string nom, float delais)
	{
		yield return new WaitForSeconds(delais);
		string effetPath = "Effets/"+nom;
		GameObject prefabEffet = (GameObject)Resources.Load(effetPath, typeof(GameObject));
		if(prefabEffet)
		{
			GameObject effet = (GameObject)Instantiate(prefabEffet, transform.position+new Vector3(0, tailleDuMesh+CONSTANTES.HAUTEURINSTANTIATIONEFFETUNITE, 0), Quaternion.identity);
			effet.transform.parent = transform;
			// EffetSceau gets a DureeDeVie added here and is removed after 4 seconds.
			if(nom == "EffetSceau")
			{
				effet.AddComponent(typeof(DureeDeVie));
				((DureeDeVie)effet.GetComponent(typeof(DureeDeVie))).tempsAvantDeMourir = 4;
			}
		}
	}
	
	public virtual void LancerEffetSansDelais(string nom)
	{
		string effetPath = "Effets/"+nom;
		GameObject prefabEffet = (GameObject)Resources.Load(effetPath, typeof(GameObject));
		GameObject effet = (GameObject)Instantiate(prefabEffet, transform.position+new Vector3(0, tailleDuMesh+CONSTANTES.HAUTEURINSTANTIATIONEFFETUNITE, 0), Quaternion.identity);
		effet.transform.parent = transform;
	}
	
	/// <summary>
	/// Returns the enemy to its spawn point with base stats and its first waypoint; chance, silence
	/// and the offset waypoints stay as they are. Timed modifiers still running will subtract their
	/// delta from the reset values when they expire.
	/// </summary>
	public virtual void RetourALEnvoyeur()
	{
		transform.position = pointDeSpawn;
		vie = vieMax;
		vitesse = vitesseDepart;
		armure = armureDepart;
		resMagie = resMagieDepart;
		infamieALaMort = infamieALaMortDepart;
		
		regenerationOk = regenerationOkDepart;
		regeneration = regenerationDepart;
		tempsEntreRegenerations = tempsEntreRegenerationsDepart;
		degatsAuNexus = degatsAuNexusDepart;
		reductionDesDegats = reductionDesDegatsDepart;
		agressivite = agressiviteDepart;
		estBloque = false;
		stopLancementComp = false;
		nombreBlocages = 0;
		
		currentWaypoint = 0;
	}
	
	public virtual void JouerComp()
	{
		animation.Play(CONSTANTES.ANIMATIONCOMPETENCE);
		// The walk animation resumes after the skill animation finishes.
		animation.PlayQueued(CONSTANTES.ANIMATIONMARCHE);
	}
	
	/// <summary>
	/// Height of the first skinned mesh under this object times the root's vertical scale, e.g.
	/// bounds height 2 and scale 1.5 give 3; returns 0 when there is no renderer or mesh. Used to
	/// place effects above the head.
	/// </summary>
	private float CalculTailleY()
	{
		GameObject parent = this.gameObject;
		SkinnedMeshRenderer renderer = (SkinnedMeshRenderer)parent.GetComponentInChildren(typeof(SkinnedMeshRenderer));
		if (!renderer)
		   return 0;
		
		Mesh mesh = renderer.sharedMesh;
		if (!mesh)
		   return 0;
		
		Vector3 meshSize = mesh.bounds.size;
		Vector3 meshScale = parent.transform.localScale;
		float tailleY = meshSize.y * meshScale.y;
		
		return tailleY;
	}
	
	/// <summary>
	/// Horizontal distance only: both points are flattened to height 0 before measuring.
	/// </summary>
	private float CalculDistanceAuPoint(Vector3 cible)
	{
		Vector3 cibleSansY = new Vector3(cible.x, 0, cible.z);
		Vector3 starPosVect = new Vector3(transform.position.x, 0, transform.position.z);
		Vector3 distance = cibleSansY - starPosVect;
		return distance.magnitude;
	}
	
	public virtual void ChangerMesh(Vector3 scaale, Mesh nouveauMesh, Material matiere)
	{
		((Transform)transform).localScale = scaale;
	}
	
	public virtual void Main()
	{
	}
}

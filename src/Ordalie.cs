using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ordalie : TourelleGenerique
{
	/*La tourelle de type Ordalie inflige des dégâts magiques et physiques au rayon d'action continu.
	 * Il ne faut pas lui mettre de projectile Generique ! Au début de la partie, le rayon d'action de l'ordalie est invisible; puis augmente progressivement
	 * en rentrant un peu dans le sol.
	 * 
	 * Le mesh contenu dans les matériaux est crée de manière à ce que, une fois qu'il est agrandi de l'agrandissement du rayon de vue de la tour,
	 * Il est ENTIEREMENT visible par l'utilisateur.
	 * Puis, un deuxième plan descand qui rejoint progressivement le rayon d'action de la tour.
	 
	 
	 ATTENTION !!! les plans doivent avoir la stagiance que les extrémités du plan 0.70 cm de diamètre et pas 1.65 puisque un sphereCollider du script de la tour
	 fait déjà 1.65 de rayon. Sinon, il faut rentrer la valeur du sphereCollider dans le nombre de frames de l'agrandissement."*/
	
	
	private float taille; //taille du rayon d'action, prise du sphereCollider de la tour.
	public float nombreFramesDeLAgrendissement; //Nombre de frames avant que le plan n'ait atteint sa taille maximale.
	public float nombreFramesDeDecallage; //Nombre de frames avant que le plan du haut ne commence son agrandissement.
	private float agrendissementParFrame; //Valeur à laquelle le plan s'agrendit à chaque frame.
	
	
	//Les deux plans montant
	public GameObject planOrdalieBas;
	public GameObject planOrdalieHaut;
	private bool grandirBas; //Booléen qui signale que le plan du bas doit s'agrandir
	private bool grandirHaut; //Booléen qui signale que le plan du haut doit s'agrandir
	private float scaleBas; //Scale actuel du plan bas
	private float scaleHaut; //Scale actuel du plan haut
	
	private GameObject effetOrdalie;
	
	
	
	/// <summary>
	/// Starts the base Start as its own coroutine and does not wait for it.
	/// </summary>
	public override IEnumerator Start()
    {
        StartCoroutine_Auto (base.Start());
		
		taille = ((SphereCollider)GetComponent(typeof(SphereCollider))).radius; //recupère la taille du radius du collider
		// Each frame the plane grows by this amount. For example, a radius of 1.65 over 33 frames
		// gives 0.05 per frame.
		agrendissementParFrame = taille/nombreFramesDeLAgrendissement; //Valeur du scaling à activer à chaque frame.
		
		
		//Les plans sont eux aussi invisibles.
		if(planOrdalieBas != null)
			planOrdalieBas.transform.localScale = new Vector3(0,0,0);
		if(planOrdalieHaut != null)
			planOrdalieHaut.transform.localScale = new Vector3(0,0,0);
		
		//On définit la scale de départ de chaque plan.
		scaleBas = 0;
		// The top plane starts ahead by nombreFramesDeDecallage frames of growth. For example, 10
		// frames times 0.05 gives 0.5.
		scaleHaut = nombreFramesDeDecallage*agrendissementParFrame;
		
		
		// Throws if there is no child named "Effet_ordalie".
		effetOrdalie = (transform.FindChild("Effet_ordalie")).gameObject;
		
        yield break;
    }
	
	/// <summary>
	/// Fires with no target whenever the tower is active and not in recharge. Recharger(true)
	/// inside Fire is what stops a new coroutine from starting on every frame.
	/// </summary>
	public override void Update ()
	{
		/*Si la tour (dégâts permanents constants) est activée et qu'elle n'est pas en recharge...
		 * elle tire sans avoir besoin d'un ennemi ciblé*/
		
		if(!GetTourDesactivee() && !EnRechargement()) 
			StartCoroutine(Fire(null)); 
			
	}
	
	public override IEnumerator Fire(GameObject ennemiQueJeMEnFous)
	{
		JouerSonActivation();
		JouerAnimationAttaque();
		
		//Activation de l'effet visuel.
		GameObject monEffet = (GameObject)Instantiate(effetOrdalie, gameObject.transform.position, Quaternion.identity);
		monEffet.SetActive(true);//Pour des raisons obscures c'est pas actif de base
		
		// Must be set before any yield, because Update runs again next frame and would start a
		// second Fire.
		Recharger(true);//Recharger juste pour éviter double tour
		
		foreach(DictionaryEntry pair  in ennemisCibles)
        {
			GameObject ennemi = pair.Value as GameObject;


			if(ennemi == null)
				continue;
			
			// Enemies that carry the debufImplicantNonTirage component take no damage this cycle.
			if(ennemi.GetComponent(debufImplicantNonTirage)) //Si l'ennemi a un debuf interdisant le tirage on l'ignore
			{
				continue;
			}
			
			// Both rolls are rounded to whole numbers before the critical bonus. The bonus can
			// then bring back fractions.
			float degatsMagiques = Mathf.Round(Random.Range(degatsMinMagique, degatsMaxMagique));
			float degatsPhysiques = Mathf.Round(Random.Range(degatsMinPhysique, degatsMaxPhysique));
			
		 	// chanceDeCritique is a percentage from 0 to 100. A value of 0 can still crit when
		 	// Random.value is exactly 0.
		 	if(Random.value*100 <= chanceDeCritique) //Si critique, multiplie les dégâts
			{
				// For example, 50 with augmentationDeDegatsDeCritique at 50 gives 75.
				degatsMagiques = degatsMagiques * (1 + augmentationDeDegatsDeCritique/100);
				degatsPhysiques = degatsPhysiques * (1 + augmentationDeDegatsDeCritique/100);

			}
			
			((EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique))).DegatsMagique(degatsMagiques, type); //Déclanche le script de dégâts magiques de l'ennemi
			((EnnemiGenerique)ennemi.GetComponent(typeof(EnnemiGenerique))).DegatsPhysique(degatsPhysiques); //Déclanche le script de dégâts physiques de l'ennemi
		}
		
		yield return new WaitForSeconds(tempsEntreDeuxActions); //On attend le temps de recharge
		
		Recharger(false); //Fin du rechargement
	}
}

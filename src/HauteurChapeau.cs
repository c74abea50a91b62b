using System;
using UnityEngine;

/*
 * Ce Script a vocation à être attaché au nexus.
 * Il permet d'enfoncer le chapeau de plus en plus en fonction du pourcentage de vie restant au Nexus.
 * Il est donc indépendant du system de vie du Nexus, seul la variable pourcentageVie y fait référence afin de ne pas surcharger le script de code inutile.
 */

[Serializable]
public class HauteurChapeau : MonoBehaviour
{
	//Attributes
	private Nexus scriptNexus;
	
	/// <summary>
	/// The hat sinks in proportion to the health lost.
	/// </summary>
	private float pourcentageVieNexus;
	
	private float hauteurChapeauMin;
	private float hauteurChapeauActuelle;
	private float hauteurChapeauMax;
	
	private float pasDeDescenteChapeau;
	
	//Functions
    public virtual void Start()
    {
		//Hauteur à laquelle se trouve le chapeau au maximum
		hauteurChapeauMin = 1;
		
		//Hauteur actuelle du chapeau, donc sa hauteur d'origine que l'on stock pour la référence de la hauteur max
		hauteurChapeauActuelle = transform.position.y;
		hauteurChapeauMax = hauteurChapeauActuelle;
		
		// One step per health percent: from height 5 down to 1 gives 0.04 per percent, so 0 % puts
		// it at 1.
		pasDeDescenteChapeau = (hauteurChapeauMax - hauteurChapeauMin) / 100;
		
		//Réf au Nexus
		scriptNexus = GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus)) as Nexus;
		pourcentageVieNexus = 100;
	}
	
    public virtual void Update()
    {
		HauteurNexus();
	}
	
	private void HauteurNexus()
    {
		float pourcentageVieNexusPrecedent = pourcentageVieNexus;
		pourcentageVieNexus = scriptNexus.GetPourcentageVie();
		
		// It moves by the difference only, so a heal raises it again. A zero step occurs when the
		// start height is 1.
		if ((pasDeDescenteChapeau != 0) && (pourcentageVieNexus != pourcentageVieNexusPrecedent))
	        gameObject.transform.Translate(0, -(pourcentageVieNexusPrecedent - pourcentageVieNexus) * pasDeDescenteChapeau, 0);
    }
	
	public virtual void Main()
{}
}

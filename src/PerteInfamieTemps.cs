using UnityEngine;
[System.Serializable]
public class PerteInfamieTemps : CompetenceGeneraleTemps {
	public float nombreRessourcesAVoler;
	private GestionDesRessourcesIle scriptGestionDeRessources;
	
	//fonctions similaires au unit******
	// Use this for initialization
	public override void Start () {
		base.Start();
		// Requires an object named by CONSTANTES.GESTIONDESRESSOURCES in the scene at start.
		scriptGestionDeRessources = (GestionDesRessourcesIle) GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle));
	}
	
	public override void Update () {
		base.Update();
	} // fin de l'update
	
	//action a effectuer en attenuant la barre de temps de réutilisation
	public override void FaireAction(){
		base.FaireAction();
		VolInfamie();
	}
	
	private void VolInfamie(){
		scriptGestionDeRessources.DepenseInfamieParCompEnnemi(nombreRessourcesAVoler);
	}
//FIN dev objet ******************************************************************************
}

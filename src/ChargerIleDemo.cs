using UnityEngine;
using System;

[Serializable]
public class ChargerIleDemo : MonoBehaviour
{
	//Attributes
    public string texteFPS;
	private float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public bool estEnModeTest;
	[NonSerialized] public static bool estEnModeTestBool;
	
	//Attributs du texte avant le niveau
	public bool texteAvantNiveau;
	public string[] texteAAfficher;
	public Texture2D[] iconeParleur;
	private bool estLance;
	private bool estPremierNiveau;
	
	/// <summary>
	/// A gameplay step starts only after the dialogue closes; see Update.
	/// </summary>
	public virtual void Awake()
{}
	//Functions
	public virtual void Start()
	{
		estPremierNiveau = Demo.estPremierNiveau && Ile.ileActuelle.GetNom() == Ile.ileAttaquee.GetNom();
			
		estEnModeTestBool = estEnModeTest;
		//Routine FPS
		accum = 0;
		frames = 0;
		updateInterval=1;
		timeleft = updateInterval;
		
		estLance = false;
		
		// The intro text shows only on the first level; otherwise any dialogue is stopped so
		// Update launches at once.
		if (texteAvantNiveau && Demo.estPremierNiveau)
		{
			Dialogue.SetDialogues(texteAAfficher);
			Dialogue.SetIconesParleurs(iconeParleur);
			Dialogue.LancerDialogue();
		}
		else
			Dialogue.StopperDialogue();
	}
	
	private void Lancement()
	{
		// In test mode nothing is enabled here; waves start only through Lancer.
		if (!estEnModeTest)
		{
			//Le joueur a accès au monde, il va jouer
			int indice = Ile.GetIndiceIle();
			LancerNexus(true);
			LancerGestionnaireDeRessources(true);
			LancerCreerTour(true);
			
			LancerBarresDeVieEtHUD(true);
		}
	}
	
	static private void LancerNexus(bool valeur)
	{
		Nexus scriptNexus = GameObject.Find(CONSTANTES.NEXUS).GetComponent(typeof(Nexus)) as Nexus;
		scriptNexus.enabled = valeur;
	}

	static private void LancerGestionnaireDeRessources(bool valeur)
	{
		GameObject gestionnaireDeRessources = GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES);
		GestionDesRessourcesIle scriptGestionnaireDeRessource = gestionnaireDeRessources.GetComponent(typeof(GestionDesRessourcesIle)) as GestionDesRessourcesIle;
		scriptGestionnaireDeRessource.enabled = valeur;
	}
	
	static private void LancerCreerTour(bool valeur)
	{
		CreerTour scriptCreerTour = GameObject.Find(CONSTANTES.CAMERA).GetComponent(typeof(CreerTour)) as CreerTour;
		scriptCreerTour.enabled = valeur;
	}
	
	
	/// <summary>
	/// The wave starts from the portal named after the attacked island, or else from the first
	/// child of the portals object.
	/// </summary>
	static private void LancerVagues(bool valeur)
	{
		VagueGenerique scriptVague = null;
		GameObject cercle = null;
		if (!estEnModeTestBool)
		{
			GameObject portail = null;
			portail = GameObject.Find(Ile.ileAttaquee.GetNom());
			
			//S'il n'y a pas de portail portant le nom de l'ile actuelle
			if (!portail)
			{
				//Alors on récupère le premier portail du Gameobject contenant les portails
				foreach (Transform portailIle in (GameObject.Find(CONSTANTES.PORTAILS).GetComponent(typeof(Transform)) as Transform))
				{
					portail = portailIle.gameObject;
					break; //On récupère le premier portail qui n'est jamais le nexus ou le sol
				}
			}
			
			//Il peut ne pas y avoir de portail dans un cas particulier : le niveau avec le boss
			if (portail)
			{
				scriptVague = portail.GetComponent(typeof(VagueGenerique)) as VagueGenerique;
				scriptVague.enabled = valeur;
				//Affichage du halo du portail
				cercle = portail.transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject;
				cercle.SetActive(valeur);
			}
		}
		else
		{
			Debug.Log("ici3");
			//Utilisation du mode test, on doit pouvoir test des modes de jeu
			scriptVague = ((VagueGenerique[])UnityEngine.Object.FindObjectsOfType(typeof(VagueGenerique)))[0];
			scriptVague.enabled = valeur;
			//On force le chargement de la vague B1
			Vague vague = new Vague("B1");
			scriptVague.RecupererVagueExterieur(vague);
			scriptVague.LancerVague();
			
			//Affichage du halo du portail
			cercle = scriptVague.transform.Find(CONSTANTES.CERCLEPORTAIL).gameObject;
			cercle.SetActive(valeur);
		}
	}
	
	static private void LancerBarresDeVieEtHUD(bool valeur)
	{
		GameObject hud = GameObject.Find(CONSTANTES.HUD);
		if (hud)
		{
			BarresDeVie scriptBarresDeVie = hud.GetComponent(typeof(BarresDeVie)) as BarresDeVie;
			scriptBarresDeVie.enabled = valeur;
			
			HUDLevel1 scriptHUD= hud.GetComponent(typeof(HUDLevel1)) as HUDLevel1;
			scriptHUD.enabled = valeur;
		}
	}
	
	/// <summary>
	/// The Nexus is left enabled.
	/// </summary>
	static public void StopperScripts()
	{
		LancerGestionnaireDeRessources(false);
		LancerCreerTour(false);
		LancerVagues(false);
		LancerBarresDeVieEtHUD(false);
	}
	
    //Fonction executé à chaque instant du jeu
    public virtual void Update()
    {
		//Affichage FPS
		// estLance makes Lancement run only once, on the first frame with no dialogue shown.
		if (!Dialogue.EstDialogueAffiche() && !estLance)
		{
			estLance = true;
			Lancement();
		}
		if(estEnModeTest)
		{
			timeleft -= Time.deltaTime;
			// The average of timeScale/deltaTime over about one second, e.g. 60 frames at 1/60 s
			// each gives "60.00".
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			
			if( timeleft <= 0.0 )
			{
				texteFPS = string.Empty + (accum/frames).ToString("f2");
				timeleft = updateInterval; 
				accum = 0;
				frames = 0; 
			} 
		}
    }
	
	public virtual void OnGUI()
{
    if (Debug.isDebugBuild)
    {
		if (estEnModeTest)
		{
			float tmp = 1;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, tmp);
		    GUI.Label(new Rect(163, 13, 50, 20), texteFPS);
		}
    }
}
	
	public virtual void Lancer()
	{
		LancerVagues(true);
	}
	
	public virtual void Main() 
    {}
}

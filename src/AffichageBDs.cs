	using UnityEngine; 
	                                    
	////////////////////////////////////
	//	   Affichage d'une cinematique	//
	//			scroll sur les BDs		  //
	//			quand on clique			//
	////////////////////////////////////
	[System.Serializable]
	[RequireComponent (typeof (AudioSource))]
	public class AffichageBDs : MonoBehaviour 
	{
		//variables d'affichage
		//textures, variables parametrables
		public int a;
		public bool forcerFrancais;
		public Texture2D[] imagesBDFR;
		public Texture2D[] imagesBDEN;
		private Texture2D[] imagesBD;
		//attente entre deux bds
		public float tempsAttenteProchainClic;	
	                                    
		private int taille;					//taille du tableau d'image de l'animation
		private Texture2D textureAffichee;	//texture que l'on doit afficher actuellement
		//empeche la montée directe en première postion si plusieurs clics
		private float prochainLancementPossible;
		//indice de la texture aactuellement afichée dans le tableau interne d'images
		public int indice;
		//permet de determiner si apres cette animation il faut lancer un niveau
		//special dont il faut mettre le nom dans niveauALancerSiSpecial
		public bool niveauSpecial;
		public string niveauALancerSiSpecial;
		public bool[] indiceSonPapier;
		//lien vers le script musique d'interface
		private JouerSonsInterface scriptSon;
		//infos en bas d'ecran
		private Texture2D infosBas;
		public Texture2D infosBasFR;
		public Texture2D infosBasEN;
		private string dernierChoix;
	
		
		//affichage des bds
		public virtual void Start()
		{
			// forcerFrancais picks the French pages even when the language is not "fr".
			if (LanguageManager.Instance.language == "fr" || forcerFrancais)
			{
				infosBas=infosBasFR;
				imagesBD = imagesBDFR;				
			}
			else
			{
				infosBas=infosBasEN;
				imagesBD = imagesBDEN;
			}
			// With forcerFrancais the sound script is never looked up, so every page sound goes to
			// Debug.Log instead of scriptSon.
			if(!forcerFrancais)
				scriptSon=(JouerSonsInterface)GameObject.Find(CONSTANTES.SONINTERFACE).GetComponent (typeof(JouerSonsInterface));
			//taille du tableau d'images des bds à afficher
			taille=imagesBD.Length;
			//debut au début
			indice=0;
			// An empty image array throws here; at least one page is needed.
			textureAffichee=imagesBD[indice];
			tempsAttenteProchainClic=CONSTANTES.TEMPSMINATTENTEBDS;
			// realtimeSinceStartup is used so the click delay still runs while timeScale is 0.
			prochainLancementPossible=Time.realtimeSinceStartup+tempsAttenteProchainClic;
			dernierChoix="PLUS";
		}
		//affichage des textures par dessus le rendu de la scene
		public virtual void OnGUI()
		{
			//ratio
			Matrix4x4 svgMatrix=GUI.matrix;
			// Draws on a 1920x1080 reference canvas scaled to the actual screen; the matrix is
			// restored at the end so other OnGUI scripts are not affected.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f));

			if(textureAffichee!=null)
			{
				//on affiche notre texture par dessus tout
				GUI.DrawTexture (new Rect(0, 0, 1920, 1080),textureAffichee);
				//infos en bas d'écran
				if (indice < 10) 
					GUI.DrawTexture (new Rect (0, 1025 + a, 1920, 55), infosBas);
			}
			else
				this.ChangerTexture(dernierChoix);

			GUI.matrix=svgMatrix;
		}
		//gestion des scroll bds
		public virtual void Update()
		{
			//montée
			if(Input.GetButtonDown(CONSTANTES.CLICGAUCHE) && !(Time.realtimeSinceStartup<prochainLancementPossible))
				this.ChangerTexture("PLUS");
			//descente
			else if(Input.GetButtonDown(CONSTANTES.CLICDROIT) && !(Time.realtimeSinceStartup<prochainLancementPossible))
				this.ChangerTexture("MOINS");
			//on peut sauter le tuto grace a la touche tab au clavier
			if(Input.GetKey(CONSTANTES.STOPPERBDDIALOGUE))
			{
				//si on vient de l'ecran d'intro, on va droit
				//direction le niveau selectionne
				if(niveauSpecial)
					Application.LoadLevel(niveauALancerSiSpecial);
				//si un tuto, retour a l'ecran d'intro
				else if(taille==1)
					Application.LoadLevel(Application.loadedLevel+1);
				//sinon ecran dedivace
				else
					Application.LoadLevel(CONSTANTES.NOMSCENETHEDARKPEAK1);
			}
		}
		//gestion du scroll vers la monté ou la descente
		private void ChangerTexture(string plusOuMoins)
		{
			// Kept so OnGUI can keep moving in the same direction over null pages.
			dernierChoix=plusOuMoins;
			//si on monte
			if(plusOuMoins=="PLUS")
			{
				//si on est arrivé a la fin
				if(indice==taille-1)
				{
					//dans le cadre d'une intro de niveau
					if(niveauSpecial)
						Application.LoadLevel(niveauALancerSiSpecial);
					//sinon on lance la scene suivante
					else
						Application.LoadLevel(Application.loadedLevel+1);
				}
				//sinon incrementation
				else
				{
					prochainLancementPossible=tempsAttenteProchainClic+Time.realtimeSinceStartup;
					indice++;
					// indiceSonPapier may be shorter than the page array; missing entries mean no
					// sound.
					if(indice < indiceSonPapier.Length && indiceSonPapier[indice])
					{
						if(forcerFrancais)
							Debug.Log("Je joue le son");
						else
							scriptSon.JouerSonPapier();
					}
					textureAffichee=imagesBD[indice];
				}
			}
			//si on descend
			else if(plusOuMoins=="MOINS")
			{
				//si on est arrive au debut, on oublie
				if (indice == 0)
					return;
				//sinon on redescend
				else
				{
					prochainLancementPossible=tempsAttenteProchainClic+Time.realtimeSinceStartup;
					indice--;
					if(indice < indiceSonPapier.Length)
					{
						if(indiceSonPapier[indice])
						{
							if(forcerFrancais)
								Debug.Log("Je joue le son");
							else
								scriptSon.JouerSonPapier();
						}
					}
					textureAffichee=imagesBD[indice];
				}
			}
		}
	}

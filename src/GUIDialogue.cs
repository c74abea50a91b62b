	using UnityEngine;
	using System.Collections;
	//////////////////////////////////////////////////////////
	//	   		Dialogue entre les personnages				//
	// le texte s'affiche lettre par lettre dans une bulle	//
	// a cote de l'icone du personnage qui parle			//
	/////////////////////////////////////////////////////////
	[System.Serializable]
	public class GUIDialogue : MonoBehaviour
	{
		public int a;
		public int b;
		public int c;
		public int d;
		
		private GameObject objetTranslate;
		private LanguageManager scriptTrad;

		//attente entre deux lettres du texte
		public float attenteLettre;
		//attente supplementaire entre deux personnages parlant différents
		//a la suite l'un de l'autre
		public float attenteSupChangementPerso;
		//textes à afficher au total
		public string[] texteAAfficher;
		//icone du parleur associé au texte
		public Texture2D[] iconeParleur;
		
		private string texte;
		//attente entre deux lettres d'origine
		private float attenteOrigine;
		//Icone a afficher si parleur
		private Texture2D iconeAAfficher;
		//empecher couroutines se chevauchent si l'on spamme la souris
		private bool dialogueLance;
		private float time;
		//petite temporisation entre deux lettres apparues
		private float finTempsDAttente;
		//permet de savoir quand le texte est entierement affiche
		private bool finafficherTexte;
		private GUIStyle texteBoss;
		public Font fontDroite;

		//image de fond bulle
		public Texture2D imageBulle;
		//variable de suivi de niveau
		public int niveau;
		public bool estDialogueDesactive;
		
		//constructeur
		public virtual void Start()
		{
			//init. lettre par lettre
			this.attenteLettre=CONSTANTES.ATTENTEENTREDEUXLETTRES;
			this.attenteSupChangementPerso=CONSTANTES.ATTENTEENTREDEUXPARLEURS;
			attenteOrigine=attenteLettre;
			
			dialogueLance=false;

			//interface d'affichage
			guiText.enabled=false;
			guiText.text=string.Empty;
			texte=string.Empty;
			finafficherTexte=false;

			// The style copies the GUIText font so the speech bubble uses the same typeface.
			texteBoss=new GUIStyle();
			texteBoss.font=guiText.font;
			texteBoss.normal.textColor=new Color(0.32f,0.27f,0.03f);
		}
		
		//gestion passage a la prochaine scene
		public virtual void OnLevelWasLoaded(int level)
		{
			//on change de niveau, l'utilisateur a passé le texte
			//on met les variables a jour et on le vire
			if(level != niveau)
			{
				this.DesactiverDialogue2();
				niveau=level;
			}
		}
		
		//activer le dialogue
		public virtual void ActiverDialogue()
		{
			//reinitalisation des variables pour nouveau texte
			StopAllCoroutines();
			dialogueLance=false;				
			// Everything is reset before timeScale is set to 0, so a dialogue started while
			// another is running begins again cleanly.
			guiText.enabled=false;
			guiText.text=string.Empty;
			texte=string.Empty;
			finafficherTexte=false;
			//stops the game
			Time.timeScale=0;	
			//affiche le texte actuel
			dialogueLance=true;
			guiText.enabled=false;
			StartCoroutine(TypeText());
		}
		
		//desactiver le dialogue
		public virtual void DesactiverDialogue()
		{
			//restart le jeu
			Time.timeScale=1;
			dialogueLance=false;
			guiText.enabled=false;
			// attenteLettre is set to 0 here, but Update sets it back to attenteOrigine on the
			// next frame when no key is held.
			attenteLettre=0.0f;
			finTempsDAttente=0.0f;
			finafficherTexte=true;
			estDialogueDesactive=true;
		}
		//methode pour tuer les dialogues sans toucher au temps
		public virtual void DesactiverDialogue2()
		{
			finafficherTexte=true;
			// Removing the array ends the TypeText loop condition, so the coroutine falls through
			// to DesactiverDialogue and restores time.
			texteAAfficher=null;
		}
		
		//affichage du texte lettre par lettre devant le personnage qui parle
		private IEnumerator TypeText()
		{
			// The null test is rechecked on every pass, because a skip or a level change can clear
			// the array while the text is being typed.
			for (int i=0; texteAAfficher!=null && i<texteAAfficher.Length; i++)
			{
				//icone du parleur associé au texte
				if(iconeParleur!=null && i<iconeParleur.Length)
					iconeAAfficher=iconeParleur[i];
				texte=string.Empty;
				foreach (char letter in texteAAfficher[i].ToCharArray())
				{
					//le texte a ete passe
					if(finafficherTexte)
						break;
					texte+=letter;
					guiText.text=texte;
					//le jeu est en pause : attente en temps reel
					finTempsDAttente=Time.realtimeSinceStartup+attenteLettre;
					// Waits in real time, because timeScale is 0 and WaitForSeconds would never
					// finish.
					while(Time.realtimeSinceStartup<finTempsDAttente)
						yield return null;
				}
				if(finafficherTexte)
					break;
				// An extra pause after each speaker's line before the next one starts.
				finTempsDAttente=Time.realtimeSinceStartup+attenteSupChangementPerso;
				while(Time.realtimeSinceStartup<finTempsDAttente)
					yield return null;
			}
			this.DesactiverDialogue();
		}
		
		public virtual void Update()
		{
			//tab to skip the dialogue
			if(Input.GetKeyDown(CONSTANTES.STOPPERBDDIALOGUE))
			{
				// Skipping only marks the text as finished; the running coroutine then stops and
				// restores time on its next step.
				this.DesactiverDialogue2();
			}
			//si l'utilisateur a appuye sur une touche
			if(Input.anyKey)
			{
				//on affiche plus vite
				attenteLettre=0;
			}
			//sinon normal
			else
			{
				//on remet en place les temps de lettre a lettre
				attenteLettre=attenteOrigine;
			}
		}
		
		//affichage de la texture
		public virtual void OnGUI()
		{
			//ratio
			Matrix4x4 svgMatrix=GUI.matrix;
			// The 2560x1440 layout is scaled to the screen; the icon width added below is in
			// texture pixels, inside that scaled space.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 2560.0f, Screen.height / 1440.0f, 1.0f));
			GUI.depth=0;
			//si l'on est en plein dialogue et que la texture existe
			if(dialogueLance&&iconeAAfficher!=null)
			{
				int positionIconeX=840;
				//le personnage qui parle
				GUI.DrawTexture (new Rect(positionIconeX, 500, 400, 400), iconeAAfficher, ScaleMode.StretchToFill, true, 0.0f);
				//la bulle de texte a cote de l'icone
				GUI.DrawTexture (new Rect(positionIconeX+iconeAAfficher.width-300, 596, 800, 240), imageBulle, ScaleMode.StretchToFill, true, 0.0f);
				//et le texte dans la bulle
				GUI.Label(new Rect(positionIconeX+iconeAAfficher.width-300+10+18, 612, 750, 200),guiText.text,texteBoss);
			}
			GUI.matrix=svgMatrix;
		}
		
		/// <summary>
		/// The dialogue object is kept across scenes, which is why OnLevelWasLoaded clears leftover
		/// text.
		/// </summary>
		public virtual void Awake()
		{
			//we dont destroyed the GUIDialogue on next scene
			DontDestroyOnLoad(transform.gameObject);
		}
		
		//getter
		public virtual bool GetFinafficherTexte(){return finafficherTexte;}
		
		//return true if a dialogue is launch
		public virtual bool EstDialogueLance(){return dialogueLance;}
	}

	using UnityEngine;
	using System;
	//////////////////////////////////////////////////////////
	//	   		Affichage des barres de vie des ennemis		//
	// Chaque ennemi a une barre de vie en dessous de lui	//
	// calculee grace a ses points de vie max et actuels	//
	//			cf sur aucun relief pour les variables		//
	/////////////////////////////////////////////////////////
	[Serializable]
	public class BarresDeVie : MonoBehaviour
	{
		/// <summary>
		/// These fields are hidden by the local a declared in OnGUI, so the boss bar spacing never
		/// uses the inspector value.
		/// </summary>
		public int a;
		public int b;
		public int c;
		public int d;
		//tous les ennemis du jeu (GameObject)
		private GameObject[] targets;
		//tous les pourcentages de vie des ennemis
		private float[] taillesDesBarresDeVies;
		//offset : distance vis a vis du perso
		private float offsetY;
		private float offsetX;
		//largeur max de la barre rouge de vie
		private float tailleXMax;
		public float tailleXMaxBoss;
		//hauteur de cette barre
		private float tailleY;

		public Texture2D textureVieBasse;
		public Texture2D textureVieMoyenne;
		public Texture2D textureVieFull;
		private Texture2D texture;
		
		public Texture2D textureBossOrcara;
		public Texture2D textureBossAraignee;
		public Texture2D textureBossGolem;
		public Texture2D textureBossEsmeralda;
		public Texture2D textureBossTetrarque;
		private Texture2D textureBoss;
		private Texture2D fondTextureBoss;
		public Texture2D fondTextureBossFR;
		public Texture2D fondTextureBossEN;
				
		/// <summary>
		/// The constructor sets the defaults, so it overrides tailleXMaxBoss even when that field
		/// is changed in the inspector.
		/// </summary>
		public BarresDeVie()
		{
			this.offsetY=30;
			this.offsetX=10;
			this.tailleXMax=23;
			this.tailleXMaxBoss = 414;
			this.tailleY=4;  

		}
		
		//constructeur
		public virtual void Start()
		{
			if (LanguageManager.Instance.language == "fr")
				fondTextureBoss=fondTextureBossFR;
			else
				fondTextureBoss=fondTextureBossEN;
			textureBoss=null;
		}
				
		//on gere l'affichage dans la methode OnGUI
		//OU on pourrait gerer le dessiner des barres dans un ScriptInstancie sur 
		//chaque ennemi
		public virtual void OnGUI()
		{
			//on recupere tous les persos GameObject
			targets=LesListesTransScripts.ListeDesEnnemisGO();
			//pour chaque cible
			foreach (GameObject cible in targets)
			{
				//si ce n'est ni un boss ni un objet ramassable
				if(cible.tag!=CONSTANTES.TAGOBJET && cible.tag!=CONSTANTES.TAGBOSS)
				{
					//on recupere la position des ennemis a l'ecran
					Vector2 targetPos = Camera.main.WorldToScreenPoint(cible.transform.position);
					//et on les affiche juste en dessous,  taille de l'etoile basée sur la vie actuelle
					float newScaleOfTheBar=this.calculTailleBarreDeVie(cible,false);
					//afin de moduler la couleur en fonction de s'il reste beaucoup de vie ou pas
					//1er cas beaucoup de vie
					if(newScaleOfTheBar >(tailleXMax*2/3))
						texture=textureVieFull;
					//2eme cas peu de vie
					else if(newScaleOfTheBar <(tailleXMax*1/3))
						texture=textureVieBasse;
					//3eme moyennement
					else
						texture=textureVieMoyenne;
					GUI.DrawTexture (new Rect(targetPos.x-offsetX,Screen.height-(targetPos.y+offsetY), newScaleOfTheBar, tailleY), texture);
				}
			}
			//on affiche les barres de vie des boss (seul un à la fois est affiché)
			//ratio
			Matrix4x4 svgMatrix=GUI.matrix;
			// Boss bars are drawn on a 1280x720 reference canvas, but the enemy bars above stay in
			// raw screen pixels.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1.0f));
			// Each boss drawn moves 50 units lower, so several bosses stack in a column.
			int a=0;
			foreach (GameObject cible in targets)
			{
				//si boss
				if(cible.tag==CONSTANTES.TAGBOSS)
				{
					if(((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).nom==CONSTANTES.NOMORCARA)
						textureBoss=textureBossOrcara;
					else if(((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).nom==CONSTANTES.NOMARAIGNEE)
						textureBoss=textureBossAraignee;
					else if(((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).nom==CONSTANTES.NOMGOLEM)
						textureBoss=textureBossGolem;
					else if(((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).nom==CONSTANTES.NOMESMERALDA)
						textureBoss=textureBossEsmeralda;
					else if(((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).nom==CONSTANTES.NOMTETRARQUE)
						textureBoss=textureBossTetrarque;
		
					else
						textureBoss=textureBossOrcara;
					// Drawing order matters: background, then the life bar, then the boss frame on
					// top.
					GUI.DrawTexture (new Rect(291,9+a*50,455,40), fondTextureBoss);
					float newScaleOfTheBar=this.calculTailleBarreDeVie(cible,true);
					//1er cas beaucoup de vie
					if(newScaleOfTheBar >(tailleXMaxBoss*2/3))
						texture=textureVieFull;
					//2eme cas peu de vie
					else if(newScaleOfTheBar <(tailleXMaxBoss*1/3))
						texture=textureVieBasse;
					//3eme moyennement
					else
						texture=textureVieMoyenne;						
					// The bar starts 37 units inside the 455-wide background, and its full width
					// of 414 fits inside it.
					GUI.DrawTexture (new Rect(328,14+a*50,newScaleOfTheBar,25), texture);
					GUI.DrawTexture (new Rect(291,9+a*50,455,40), textureBoss);
					a=a+1;
				}
			}
			GUI.matrix=svgMatrix;
		}
		
		//calcul de taille des barres de vie à afficher (vert->jaune->rouge)
		private float calculTailleBarreDeVie(GameObject cible, bool boss)
		{
			float vieMaxCible=((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).vieMax;
			float vieCible=((EnnemiGenerique)cible.GetComponent(typeof(EnnemiGenerique))).vie;
			// A negative life gives an empty bar; a vieMax of 0 gives a division by zero.
			if(vieCible<0)
				return 0;
			else if(!boss) 
				return (tailleXMax*vieCible/vieMaxCible);
			else 
				return (tailleXMaxBoss*vieCible/vieMaxCible);
		}
	}

	using UnityEngine; 
	using System.Collections;
	//////////////////////////////////////////////////////////
	//	   		Affichage des pouvoirs passifs				//
	// une animation est jouee sur l'icone de chaque		//
	// pouvoir passif du dock								//
	/////////////////////////////////////////////////////////
	[System.Serializable]
	public class GUIPAssifs : MonoBehaviour 
	{
		
		//valeurs modifiées depuis interface unity
		private bool lancerScript;
		private Texture2D[] images;
		private bool[] estPassif;
		private int index;
		private Texture2D imageActuelle;
		public int vitesse;
		
		//positions des icones des pouvoirs
		private float[] positionLargeurPouvoir;
		private float hauteurBoutons;
		public float espacementBoutons;
		private float positionBoutonsBas;
		private Rect[] rectanglePouvoir;
		
		//constructeur initialisation
		public GUIPAssifs()
		{
			// Sized by NOMBREMAXPOUVOIRSPARNIVEAU, but CalculerPositionsIcones writes indices 0 to
			// 3, so this constant must be at least 4.
			positionLargeurPouvoir = new float[CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU];
			rectanglePouvoir = new Rect[CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU];
		}
		
		//coroutine de recuperation des textures des pouvoirs pas actifs :p
		//voir le fonctionnement du lancement d'anim en update()
		public virtual IEnumerator  Start () 
		{
			this.hauteurBoutons=100;
			this.espacementBoutons=14;
			lancerScript=false;
			//load toutes les images etapesimages
			this.images = new Texture2D[16];
			for(int i=0;i<16;i++)
			{
				int indiceImage=i+1;
				images[i]=Resources.Load("Effets/AnimationsPassifs/Generique/"+indiceImage, typeof(Texture2D)) as Texture2D;
			}
			//on recupere les infos des passifs dans un tableau avec recuperpassifs
			estPassif = new bool[CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU];
			// The short wait lets the power dock fill before its entries are read.
			yield return new WaitForSeconds(0.1f);
			this.VerifSortEstPassif();
			this.CalculerPositionsIcones();
		}
		
		//calcul les positions hautes et basses des textures des icones de rapel des boutons
		//voir formule sur captures d'ecran (cf capture guiBoutons)
		private void CalculerPositionsIcones()
		{
			// The icons sit 114 units apart (100 size plus 14 spacing): x = 782, 896, 1010 and
			// 1124 on the 1280x720 canvas.
			this.positionLargeurPouvoir[0]=782+0*(this.hauteurBoutons+this.espacementBoutons);
			this.positionLargeurPouvoir[1]=782+1*(this.hauteurBoutons+this.espacementBoutons);
			this.positionLargeurPouvoir[2]=782+2*(this.hauteurBoutons+this.espacementBoutons);
			this.positionLargeurPouvoir[3]=782+3*(this.hauteurBoutons+this.espacementBoutons);
			this.positionBoutonsBas=621;
			for(int i=0;i<CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU;i++)
				this.rectanglePouvoir[i]=new Rect(this.positionLargeurPouvoir[i],this.positionBoutonsBas,hauteurBoutons,hauteurBoutons);
			imageActuelle=images[0];
		}
		
		//on n'affiche que les pouvoirs passifs
		private void VerifSortEstPassif()
		{
			//pour tous les pouvoirs dans une liste de 4, on verifie ceux qui sont passifs
			for (int i=0;i<Pouvoir.NombrePouvoirsUtilisablesPossible();i++)
				if (!Pouvoir.pouvoirsDock[i].EstActif() && Pouvoir.pouvoirsDock[i].GetNom()!= string.Empty)
			{
				// The animation runs only if at least one passive power is found.
				lancerScript=true;
				estPassif[i]=true;		
			}
			else
			{
				estPassif[i]=false;			
			}
		}
		
		//on fait defiler les textures de l'anim des passifs 
		public virtual void  Update() 
		{
			if (lancerScript)
			{
				// Uses real time so the animation keeps running while the game is paused; vitesse
				// is in frames per second.
				index = (int)(Time.realtimeSinceStartup * vitesse);
				imageActuelle= images[index % 16];
			}
		}
		
		//on affiche (onGui non dependant de FPS)
		public virtual void OnGUI () 
		{
			//ratio
			Matrix4x4 svgMatrix=GUI.matrix;
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1.0f));

			GUI.depth=0;
			//on affiche nos anims
			if(lancerScript)
			{
				for(int i=0;i<CONSTANTES.NOMBREMAXPOUVOIRSPARNIVEAU;i++)
				{
					if (estPassif[i])
						GUI.DrawTexture (this.rectanglePouvoir[i], this.imageActuelle,ScaleMode.ScaleToFit, true, 0.0F);
				}
			}
			GUI.matrix=svgMatrix;
		}
		//renvoyer le rectangle de la zone de gui d'un pouvoir pour le clic
		public virtual Rect GetRectangle(int indice){return this.rectanglePouvoir[indice];}
	}

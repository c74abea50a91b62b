	using UnityEngine; 
	                                    
	////////////////////////////////////
	//	   		Ecran de Chargement		//
	// permet de faire patienter le	  //
	//		joueur quand il lance une nv//
	//			scene					  //
	////////////////////////////////////
	[System.Serializable]
	public class Chargement : MonoBehaviour 
	{
	
		//valeurs visuelles parametrables
		public Texture2D imageLoading;
		public Texture2D[] imagesQuiTournent;
		private Texture2D imagesQuiTourneActuelle;
		public int framesPerSecond;
		//nom de la scene a charger
		public string sceneACharger;
		private string langue;
		
		//constructeur
		public virtual void Start()
		{
			if(LanguageManager.Instance.language=="fr")
				langue="fr";
			else
				langue="en";
		}
		
		//affichage de l'image par dessus tout
		public virtual void OnGUI()
		{
			//ratio
			Matrix4x4 svgMatrix=GUI.matrix;
			// The 1280x720 layout is scaled to the real screen and the matrix is restored
			// afterwards.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280.0f, Screen.height / 720.0f, 1.0f));
			//on affiche notre texture par dessus tout
			GUI.DrawTexture (new Rect(0, 0, 1280, 720),imageLoading,ScaleMode.ScaleToFit, true, 0.0F);
			//la roue qui tourne
			GUI.DrawTexture(new Rect(560, 365, 160, 160), imagesQuiTourneActuelle, ScaleMode.ScaleToFit, true, 0.0F);
			GUI.matrix=svgMatrix;
		}
		//permet une animation une fois toutes les textures du niveau chargees,
		//bouclage sur les images pr l'animation de la roue
		public virtual void LateUpdate()
		{
			// Runs framesPerSecond frames per second and loops over the array, e.g. at 10 fps and
			// 8 images, Time.time 2.35 gives 23.5 % 8 = 7.5, so index 7.
			int index = (int)(Time.time * framesPerSecond % imagesQuiTournent.Length);
			// An empty imagesQuiTournent array makes the modulo NaN and the index invalid.
			imagesQuiTourneActuelle=imagesQuiTournent[index];
			//only call LoadLevel when you know all the level's textures are loaded 
			if (Application.CanStreamedLevelBeLoaded(sceneACharger+langue))
				Application.LoadLevel(sceneACharger+langue);
		}
		
	}

/*
 * Saves and restores the game's static state through the serialized fields of one component. Each
 * Sauvegarder method copies one subsystem's statics into these fields; islands, towers, crusades
 * and evolutions arrive as Base64 strings from those subsystems. The matching Charger method
 * writes the fields back, decoding those strings with BinaryFormatter. SauvegarderTout runs every
 * save step. ChargerTout, a coroutine, rebuilds empty game structures, replays the load steps in
 * the same order one frame apart, then opens the strategic map scene. While the load runs, OnGUI
 * draws a loading screen with a spinner that Update animates.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

[System.Serializable]
public class RecuprerStatiques : MonoBehaviour
{
	//Image affichée pendant le Loading
	public bool avantSave;
	public bool VasYcocoLoad;
	public Texture2D imageLoading;
	public Texture2D[] imagesQuiTournent;
	Texture2D imagesQuiTourneActuelle;
	public int framesPerSecond;

	//Variables à save
	public string SaveMesIles;
	public bool SaveEmbuscade;

	//Variables pour Joueurs
	public int SaveInfamieActuelle;
	public int SaveInfamieMax;
	public string SaveLangue;
	public int SaveInfamieActuelleEcranStrategie;
	public int SaveInfamieMaxEcranStrategie;
	public float SaveMultiplicateurInfamieMax;
	public float SaveMultiplicateurInfamieParTour;
	public int SaveInfamieMaxDepart;
	public int saveTemps; // temps qui s'est écoulé depuis le début de la partie
	public int SaveNombreGraines;
	public int SaveNombreGrainesLibres;
	public bool[] SaveEmplacementGraines;
	public bool SaveEstDialogueStratLance;
	public bool[] SaveTutosLus;
	public string SaveModeDeJeu;
	public int SaveNiveauCroisadeGob;
	public int SaveNiveauCroisadeElfe;
	public int SaveNiveauCroisadeElfeGob;
	public string SaveNvDifficulte;
	public float SaveAudio;
	public string SaveNomJoueur;
	public string[] SaveEnnemisVus;

	//Variables pour Tours
	public string SaveMesTours;
	public Tour[] SaveToursDock;
	public int SaveToursUtilisables;

	//Variables pour Vagues
	int SaveNombreUnites;
	GameObject[] SaveUnites;
	float[] SaveTempsAvantApparitionDeLUnite;
	string[] SaveMessages;
	int[] SaveIndiceVagues;
	string SaveNomVague;
	string SaveMesVagues;

	//Variables pour HautsFaits
	public bool[] SaveHautsFaits;
	public float[] SaveValeursDeclenchementHautsFaits;
	public float[] SaveValeursActuellesHautsFaits;

	//Variables pour la demo
	public bool SaveEstPremierNiveau;


	//Variables pour les croisades
	public string SaveMesCroisades;

	//Variable pour les Evolutions
	public string SaveEvolutionMort;
	public string SaveEvolutionPeste;
	public string SaveEvolutionFamine;
	public string SaveEvolutionGuerre;
	public bool SaveEvolutionEnCours;

	//Variables pour les BD
	public bool[] SaveBDsAffiches;

	//Variables pour les dialogues
	public bool[] SaveDialoguesAffichesDebut;
	public bool[] SaveDialoguesAffichesFin;



	private void SauvegarderIles()
	{
		SaveMesIles = Ile.SauvegarderIles();
		SaveEmbuscade = Ile.embuscade;
		SaveModeDeJeu = Joueurs.modeDeJeu;
	}


	/// <summary>
	/// Like the other Charger methods, this returns true only so ChargerTout can yield on it; the
	/// value is never checked.
	/// </summary>
	private bool ChargerIles()
	{
		// An empty string leaves Ile.mesIles as it was. Otherwise the text is decoded from Base64
		// to bytes, deserialized, and cast with as, so a payload of another type yields null
		// rather than throwing.
		if (!string.IsNullOrEmpty(SaveMesIles))
		{
			var bf = new BinaryFormatter();
			var encoded = new MemoryStream(Convert.FromBase64String(SaveMesIles));
			Ile.mesIles = bf.Deserialize(encoded) as Ile[];
		}
		Ile.embuscade = SaveEmbuscade;
		Joueurs.modeDeJeu = SaveModeDeJeu;

		// Island links are not stored in the save but rebuilt from the restored game mode; a mode
		// matching none of the three constants gets no links.
		if(Joueurs.modeDeJeu == CONSTANTES.ESTDEMO5NIVEAUX)
			LiensIles.CreerLiensDemo5Niveaux();
		else if (Joueurs.modeDeJeu == CONSTANTES.ESTDEMO15NIVEAUX)
				LiensIles.CreerLiensDemo15Niveaux();
		else if (Joueurs.modeDeJeu == CONSTANTES.ESTJEUCOMPLET)
				LiensIles.CreerLiensNormal();

		return true;
	}

	private void SauvegarderEvolutions()
	{
		SaveEvolutionMort = Evolution.SauvegarderEvolutions(CONSTANTES.MORT);
		SaveEvolutionPeste = Evolution.SauvegarderEvolutions(CONSTANTES.PESTE);
		SaveEvolutionFamine = Evolution.SauvegarderEvolutions(CONSTANTES.FAMINE);
		SaveEvolutionGuerre = Evolution.SauvegarderEvolutions(CONSTANTES.GUERRE);
		SaveEvolutionEnCours = Evolution.evolutionEnCours;
	}

	private bool ChargerEvolutions()
	{
		// One formatter serves all four branches, and an empty saved string keeps that branch's
		// current array untouched.
		var bf = new BinaryFormatter();
		object encoded = null;

		if (!string.IsNullOrEmpty(SaveEvolutionMort))
		{
			encoded = new MemoryStream(Convert.FromBase64String(SaveEvolutionMort));
			Evolution.evolutionMort = bf.Deserialize((Stream)encoded) as Evolution[];
		}

		if (!string.IsNullOrEmpty(SaveEvolutionPeste))
		{
			encoded = new MemoryStream(Convert.FromBase64String(SaveEvolutionPeste));
			Evolution.evolutionPeste = bf.Deserialize((Stream)encoded) as Evolution[];
		}

		if (!string.IsNullOrEmpty(SaveEvolutionFamine))
		{
			encoded = new MemoryStream(Convert.FromBase64String(SaveEvolutionFamine));
			Evolution.evolutionFamine = bf.Deserialize((Stream)encoded) as Evolution[];
		}

		if (!string.IsNullOrEmpty(SaveEvolutionGuerre))
		{
			encoded = new MemoryStream(Convert.FromBase64String(SaveEvolutionGuerre));
			Evolution.evolutionGuerre = bf.Deserialize((Stream)encoded) as Evolution[];
		}

		Evolution.evolutionEnCours = SaveEvolutionEnCours;

		// These loops read all four arrays even when their saved string was empty, so each must
		// already be non-null. ApprendreEvo is called on every entry whose EstApprise returns
		// true, branch by branch in the order Guerre, Famine, Peste, Mort.
		for (var i = 0; i < Evolution.evolutionGuerre.Length; i++)
			if (Evolution.evolutionGuerre[i].EstApprise())
				Evolution.evolutionGuerre[i].ApprendreEvo();

		for (var j = 0; j < Evolution.evolutionFamine.Length; j++)
			if (Evolution.evolutionFamine[j].EstApprise())
				Evolution.evolutionFamine[j].ApprendreEvo();

		for (var k = 0; k < Evolution.evolutionPeste.Length; k++)
			if (Evolution.evolutionPeste[k].EstApprise())
				Evolution.evolutionPeste[k].ApprendreEvo();

		for (var l = 0; l < Evolution.evolutionMort.Length; l++)
			if (Evolution.evolutionMort[l].EstApprise())
				Evolution.evolutionMort[l].ApprendreEvo();

		return true;
	}


	private void SauvegarderCroisades()
	{
		SaveMesCroisades = Croisade.SauvegarderCroisades();
	}


	private bool ChargerCroisades()
	{
		if (!string.IsNullOrEmpty(SaveMesCroisades))
		{
			var bf = new BinaryFormatter();
			var encoded = new MemoryStream(Convert.FromBase64String(SaveMesCroisades));
			Croisade.mesCroisades = bf.Deserialize(encoded) as Croisade[];
		}
		return true;
	}


	private void SauvegarderJoueur()
	{
		SaveInfamieActuelle = Joueurs.GetInfamieActuelle();
		SaveInfamieMax = Joueurs.GetInfamieMaxActuelle();
		SaveLangue = Joueurs.GetLangue();
		SaveInfamieActuelleEcranStrategie = Joueurs.GetInfamieActuelleEcranStrategie();
		SaveInfamieMaxEcranStrategie = Joueurs.GetInfamieMaxEcranStrategie();
		SaveMultiplicateurInfamieMax = Joueurs.GetMultiplicateurInfamieMax();
		SaveMultiplicateurInfamieParTour = Joueurs.GetMultiplicateurInfamieParTour();
		SaveInfamieMaxDepart = Joueurs.GetInfamieMaxDepart();
		saveTemps = Joueurs.GetTemps();
		SaveNombreGraines = Joueurs.GetNombreGraines();
		SaveNombreGrainesLibres = Joueurs.GetNombreGrainesLibres();
		SaveEmplacementGraines = Joueurs.GetEmplacementGraines();
		SaveEstDialogueStratLance = Joueurs.EstDialogueStratLance();
		SaveTutosLus = Joueurs.tutosLus;
		Debug.Log("JE SAUVE LES TUTOS LUS");
		SaveNiveauCroisadeGob = Joueurs.GetNiveauCroisadeGob();
		SaveNiveauCroisadeElfe = Joueurs.GetNiveauCroisadeElfe();
		SaveNiveauCroisadeElfeGob = Joueurs.GetNiveauCroisadeElfeGob();
		SaveNvDifficulte = Joueurs.GetNvDifficulte();
		SaveAudio = Joueurs.GetAudioVolume();
		SaveNomJoueur = Joueurs.GetNomJoueur();
		SaveEnnemisVus = Joueurs.GetEnnemisVus();
	}


	private bool ChargerJoueur()
	{
		Joueurs.SetInfamieActuelle(SaveInfamieActuelle);
		Joueurs.SetInfamieMaxActuelle(SaveInfamieMax);
		Joueurs.SetLangue(SaveLangue);
		Joueurs.SetInfamieActuelleEcranStrategie(SaveInfamieActuelleEcranStrategie);
		Joueurs.SetInfamieMaxEcranStrategie(SaveInfamieMaxEcranStrategie);
		Joueurs.SetMultiplicateurInfamieMax(SaveMultiplicateurInfamieMax);
		Joueurs.SetMultiplicateurInfamieParTour(SaveMultiplicateurInfamieParTour);
		Joueurs.SetInfamieMaxDepart(SaveInfamieMaxDepart);
		Joueurs.SetTemps(saveTemps);
		Joueurs.SetNombreGraines(SaveNombreGraines);
		Joueurs.SetNombreGrainesLibres(SaveNombreGrainesLibres);
		Joueurs.SetEmplacementGraines(SaveEmplacementGraines);
		Joueurs.SetEstDialogueStratLance(SaveEstDialogueStratLance);
		Joueurs.SetNiveauCroisadeGob(SaveNiveauCroisadeGob);
		Joueurs.SetNiveauCroisadeElfe(SaveNiveauCroisadeElfe);
		Joueurs.SetNiveauCroisadeElfeGob(SaveNiveauCroisadeElfeGob);

		// Tutorial flags are resized to the current mission count: missing entries become false
		// and extra ones are dropped. For example, a saved [true, false, true] with NOMBREMISSIONS
		// 5 becomes [true, false, true, false, false].
		var savetutos = new bool[CONSTANTES.NOMBREMISSIONS];
		for (var i = 0; i < CONSTANTES.NOMBREMISSIONS; i++)
		{
			savetutos[i] = false;
			if (i < SaveTutosLus.Length)
				savetutos[i] = SaveTutosLus[i];
		}
		Joueurs.SetTutosLus(savetutos);

		Joueurs.SetNvDifficulte(SaveNvDifficulte);
		Joueurs.SetAudioVolume(SaveAudio);

		// A null or empty saved name is replaced by "SaveGame".
		if (!string.IsNullOrEmpty(SaveNomJoueur)&& SaveNomJoueur!= string.Empty)
		Joueurs.SetNomJoueur(SaveNomJoueur);
		else
		Joueurs.SetNomJoueur("SaveGame");

		Joueurs.SetEnnemisVus(SaveEnnemisVus);
		return true;
	}


	private void SauvegarderTours()
	{
		SaveMesTours = Tours.SauvegarderTours();
		SaveToursDock = Tours.toursDock;
		SaveToursUtilisables = Tours.toursUtilisables;
	}


	private bool ChargerTours()
	{
		//Converstion des tours basiques entre SaveMesTours et Tours.mesTours
		if (!string.IsNullOrEmpty(SaveMesTours))
		{
			var bf = new BinaryFormatter();
			var encoded = new MemoryStream(Convert.FromBase64String(SaveMesTours));
			// The as cast gives null rather than an exception if the decoded object is not a Tour
			// array.
			Tours.mesTours = bf.Deserialize(encoded) as Tour[];
		}
		// The dock and usable-tower count are not Base64 encoded; they are restored straight from
		// the serialized fields.
		Tours.toursDock = SaveToursDock;
		Tours.toursUtilisables = SaveToursUtilisables;
		return true;
	}



	public void SauvegarderHautsFaits()
	{
		SaveHautsFaits = HautsFaits.GetTousLesHautsFaits();
		SaveValeursActuellesHautsFaits = HautsFaits.GetValeursActuellesHautsFaits();
	}


	public bool ChargerHautsFaits()
	{
		HautsFaits.SetTousLesHautsFaits(SaveHautsFaits);
		HautsFaits.SetValeursActuellesHautsFaits(SaveValeursActuellesHautsFaits);
		return true;
	}


	public void SauvegardeDemo()
	{
		SaveEstPremierNiveau = Demo.estPremierNiveau;
	}

	public bool ChargerDemo()
	{
		Demo.estPremierNiveau = SaveEstPremierNiveau;
		return true;
	}

	public void SauvegardeBDs()
	{
		SaveBDsAffiches = EnsembleDesBDs.etatBDsParSceneJoue;
	}

	public bool ChargerBDs()
	{
		EnsembleDesBDs.etatBDsParSceneJoue = SaveBDsAffiches;
		return true;
	}

	public void SauvegardeDialogues()
	{
		SaveDialoguesAffichesDebut =  EnsembleDesDialogues.etatDialoguesParDebutSceneJoue;
		SaveDialoguesAffichesFin =  EnsembleDesDialogues.etatDialoguesParFinSceneJoue;
	}

	public bool ChargerDialogues()
	{
		EnsembleDesDialogues.etatDialoguesParDebutSceneJoue = SaveDialoguesAffichesDebut;
		EnsembleDesDialogues.etatDialoguesParFinSceneJoue = SaveDialoguesAffichesFin;
		return true;
	}

	/// <summary>
	/// Same order as the load steps in ChargerTout. Each step only fills fields on this component,
	/// and those fields are exactly what ChargerTout reads back.
	/// </summary>
	public void SauvegarderTout()
	{
		SauvegarderIles();
		SauvegarderJoueur();
		SauvegarderTours();
		SauvegarderHautsFaits();
		SauvegardeDemo();
		SauvegarderCroisades();
		SauvegarderEvolutions();
		SauvegardeBDs();
		SauvegardeDialogues();
	}


	public IEnumerator ChargerTout()
	{
		// A null or empty tutorial array is treated as having no save data, so only this component
		// is destroyed and nothing loads. Passing this check also guarantees ChargerJoueur a
		// non-null SaveTutosLus.
		if(SaveTutosLus == null || SaveTutosLus.Length == 0)
		{
			Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			Destroy(this);
		}
		else
		{
			// Turns on the loading screen drawn by OnGUI.
			VasYcocoLoad = true;
			// Any other tagged object whose component holds no tutorial data is destroyed with its
			// whole GameObject. This instance passed the check above, so it is kept.
			GameObject[] gameObjects =  GameObject.FindGameObjectsWithTag(CONSTANTES.TAGRECUPERERSTATIQUE);
			for(int i = 0; i < gameObjects.Length; ++i)
			{
				if(((RecuprerStatiques)gameObjects[i].GetComponent(typeof(RecuprerStatiques))).SaveTutosLus.Length ==0)
					Destroy(gameObjects[i]);
			}
			// Runs before any Charger step so the static structures are rebuilt first and the
			// saved values are then written over them.
			RecreerUnivers();

			//puts the statics back to what they were at Save()
			yield return ChargerIles();
			// Each step runs to completion when called, then the yield on its true result waits
			// one frame before the next step starts.
			yield return ChargerJoueur();
			yield return ChargerTours();
			yield return ChargerHautsFaits();
			yield return ChargerDemo();
			yield return ChargerCroisades();
			yield return ChargerEvolutions();
			yield return ChargerBDs();
			yield return ChargerDialogues();

			// Time scale goes back to normal speed, and the load flags are set before the
			// strategic map scene is requested.
			Time.timeScale = 1;
			Joueurs.vientDEtreCharge = true;
			Joueurs.chargementDirect = true;
			StatiquesSaves.estResume = true;

			Application.LoadLevel(CONSTANTES.NOMSCENEECRANSTRATEGIQUECARTE);

			VasYcocoLoad = false;
		}
	}


	public void ChargerToutParClone()
	{
		Debug.Log("Par clone");
		StartCoroutine(ChargerTout());
	}

	private void RecreerUnivers()
	{
		Ile.GenererIlesVides();
		Croisade.GenererCroisadesVides();
		Vague.GenererVaguesVides();
		CreationTours.Creer();
		CreationJoueur.Creer();
		CreationIles.Creer();
		CreationHautsFaits.Creer();
		CreationPouvoirs.Creer();
		CreationEvolution.Creer();
		CreationDialogues.Creer();
	}

	public void OnDestroy()
	{

	}

	// Unity Funcs
	public void Start()
	{
		// If more than one object carries this tag, this component destroys its own GameObject.
		// The count includes this object when it is tagged.
		GameObject[] gameObjects =  GameObject.FindGameObjectsWithTag(CONSTANTES.TAGRECUPERERSTATIQUE);
		if (gameObjects.Length > 1)
			Destroy(gameObject);

	}

	public void OnGUI()
	{
		if(VasYcocoLoad)
		{
			// Scale the matrix
			var savedMatrix = GUI.matrix;
			// Everything is laid out on a virtual 1280×720 canvas and scaled to the real screen;
			// at 1920×1080 both axes scale by 1.5.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1));
			GUI.DrawTexture(new Rect(0,0,1280,720),imageLoading, ScaleMode.ScaleToFit, true, 0);
			// The 160-pixel spinner starts at x 560, so its centre sits at 640, the canvas's
			// horizontal middle.
			GUI.DrawTexture(new Rect(560,365,160,160),imagesQuiTourneActuelle, ScaleMode.ScaleToFit, true, 0);
			GUI.matrix = savedMatrix;
		}
	}

	public void Update()
	{
		//Animation de l'image de fond
		var index = (int)(Time.time * framesPerSecond % imagesQuiTournent.Length);
	    imagesQuiTourneActuelle = imagesQuiTournent[index];
	}
}

using UnityEngine;

/// <summary>
/// Static holder for the player's state; every field is NonSerialized, so saving and loading go
/// through the Set/Get pairs below, and nothing survives a scene reload through the inspector.
/// </summary>
public static class  Joueurs 
{
	[System.NonSerialized]
	static private int  infamieActuelle ;
	[System.NonSerialized]
	static private int  infamieMax ;
	[System.NonSerialized]
	static private string  langue ;
	[System.NonSerialized]
	static private int  infamieActuelleEcranStrategie ;
	[System.NonSerialized]
	static private int  infamieMaxEcranStrategie ;
	[System.NonSerialized]
	static private int  infamieMaxDepart ;
	[System.NonSerialized]
	static private string[] ennemisVus ;
	[System.NonSerialized]
	static private int  temps ;
	[System.NonSerialized]
	static private int  nombreGraines ;
	[System.NonSerialized]
	static private int  nombreGrainesLibres ;
	[System.NonSerialized]
	static private float  multiplicateurInfamieMax  = CONSTANTES.MULTIPLICATEURINFAMIEMAX;
	[System.NonSerialized]
	static private float  multiplicateurInfamieParTour  = CONSTANTES.MULTIPLICATEURINFAMIEPARTOUR;
	[System.NonSerialized]
	static public int  nombreGrainesMax  = 8;
	/// <summary>
	/// Sized from nombreGrainesMax, which is declared just above: static initializers run in text
	/// order.
	/// </summary>
	[System.NonSerialized]
	static private bool[] emplacementGraines  = new bool[Joueurs.nombreGrainesMax ];
	[System.NonSerialized]
	static public bool  vientDEtreCharge ;
	[System.NonSerialized]
	static public bool  estDialogueStratLance ;
	[System.NonSerialized]
	static public bool  estCroisade ;
	[System.NonSerialized]
	static public bool  estEmbuscade ;
	[System.NonSerialized]
	static public bool  estEntrainement ;
	[System.NonSerialized]
	static public string  modeDeJeu ;
	[System.NonSerialized]
	static public int  niveauCroisadeGob ;
	[System.NonSerialized]
	static public int  niveauCroisadeElfe ;
	[System.NonSerialized]
	static public int  niveauCroisadeElfeGob ;
	[System.NonSerialized]
	static public string  nvDifficulte ;
	[System.NonSerialized]
	static public string  nomJoueur ;
	[System.NonSerialized]
	static public bool  chargementDirect ;
	/// <summary>
	/// One flag per mission index, from 0 to NOMBREMISSIONS - 1; LireTuto ignores indices at or
	/// past the end.
	/// </summary>
	[System.NonSerialized]
	static public bool[] tutosLus  = new bool[CONSTANTES.NOMBREMISSIONS ];
	[System.NonSerialized]
	static public bool  langueChoisie ;
	
	// Retourne le nom du joueur 
	public static string  GetNomJoueur () // Début de GetNomJoueur
	{ 
		return nomJoueur;
	}
	// Fin de GetNomJoueur
	
	
	// Donne le nom du joueur 
	public static void  SetNomJoueur ( string  nom  )// Début de SetNomJoueur 
	{
		nomJoueur = nom;
	}
	// Fin de SetNomJoueur
	
	
	// Retourne le Max d'infamie que le joueur possède au départ
	public static int  GetInfamieMaxDepart () // Début de GetInfamieMaxDepart 
	{ 
		return infamieMaxDepart;	
	} 
	// Fin de GetInfamieMaxDepart
	
	
	// Donne le Max d'infamie que le joueur possède au départ
	public static void  SetInfamieMaxDepart(int infamie){ // Début de SetInfamieMaxDepart
		infamieMaxDepart = infamie;
	}
	// Fin de SetInfamieMaxDepart
	
	// Premet de modifier la quantité d'infamie que le joueur possede 
	// Prend 1 entier en parametre et le met dans la variable 
	public static void  SetInfamieActuelle (int  infamie ) // Début de SetInfamieActuelle
	{
		infamieActuelle = infamie; 
	} 
	// Fin de SetInfamieActuelle

	
	// Premet de savoir combien d'infamie le joueur possede 
	// Renvoi l'entier de la variable 
	public static int  GetInfamieActuelle (  ) // Début de GetInfamieActuelle
	{
		return infamieActuelle; 
	} 
	// Fin de GetInfamieActuelle
	
 
	// Premet d'avoir combien d'infamie max le joueur peut posséder 
	// Renvoi l'entier de la variable 
	public static int  GetInfamieMaxActuelle () // Début de GetInfamieMaxActuelle
	{ 
		return infamieMax; 
	} 
	// Fin de GetInfamieMaxActuelle
	
	
	// Premet de modifier combien d'infamie max le joueur peut posséder 
	// Prend 1 entier et l'inscrit dans la variable 
	public static void  SetInfamieMaxActuelle (int  infamie ) // Début de SetInfamieMaxActuelle
	{ 
		infamieMax = infamie; 
	}
	// Fin de SetInfamieMaxActuelle
	
 
	// Premet de savoir combien d'infamie il possede à l'écran de stratégie
	// Renvoi un entier
	public static int  GetInfamieActuelleEcranStrategie () // Début de GetInfamieActuelleEcranStrategie
	{ 
		return infamieActuelleEcranStrategie; 
	} 
	// Fin de GetInfamieActuelleEcranStrategie
	
	
 	// Premet de definir combien d'infamie il possede à l'écran de stratégie
	// Prend 1 entier et l'inscrit dans la variable nécessaire
	public static void  SetInfamieActuelleEcranStrategie ( int  infamie  ) // Début de SetInfamieActuelleEcranStrategie
	{
		infamieActuelleEcranStrategie = infamie; 
	} 
	// Fin de SetInfamieActuelleEcranStrategie
	
	
	// Premet d'avoir combien d'infamie Max il possede à l'écran de stratégie
	// Renvoi un entier
	public static int  GetInfamieMaxEcranStrategie () // Début de GetInfamieMaxEcranStrategie
	{ 
		return infamieMaxEcranStrategie; 
	} 
	// Fin de GetInfamieMaxEcranStrategie
	
	
	//Permet de fixer combien d'infamie max il possedera à l'ecran de stratégie
	//Prend un entier et le inscrit dans la variable
	public static void  SetInfamieMaxEcranStrategie ( int  infamie ) // Début de SetInfamieMaxEcranStrategie
	{
		infamieMaxEcranStrategie = infamie; 
	} 
	// Fin de SetInfamieMaxEcranStrategie
	
	//Permet de fixer dans quelle langue le joueur est
	//Prend une string et l'inscrit dans la variable
	public static void  SetLangue ( string nouvelleLangue ) // Début de SetLangue 
	{
		langue = nouvelleLangue; 
	} 
	// Fin de SetLangue 
	
	//Premet de savoir dans quelle langue joue le joueur 
	//Renvoi une string 
	public static string  GetLangue () // Début de GetLangue
	{ 
		return langue; 
	} 
	// Fin de GetLangue
	
	 
	// Premet de dépenser l'infamie du joueur en allant en mode espion
	public static void  DepenseInfamieParEspionnage (float infamieDepensee ) // Début de DepenseInfamieParEspionnage
	{ 
	// The result is truncated toward zero after subtracting the float, for example 10 - 2.5 gives
	// 7. Nothing clamps it at zero.
	infamieActuelle = (int)(infamieActuelle - infamieDepensee) ; 
	} 
	// Fin de DepenseInfamieParEspionnage
	
	// Premet de réinitialiser l'infamie de l'écran strategie 
	public static void  EgaliserInfamies () // Début de EgaliserInfamies
	{
		// Copies the live values into the strategy-screen values; the two pairs are otherwise
		// independent.
		infamieActuelleEcranStrategie = infamieActuelle;
		infamieMaxEcranStrategie = infamieMax; 
	}
	// Fin de EgaliserInfamies
	
	
	// Premet de gagner de l'infamie max apres une victoire 
	public static void  GainInfamieMaxApresVictoire () // Début de GainInfamieMaxApresVictoire
	{
		// Adds the attacked island's power times the max multiplier, truncated. For example 100 +
		// 7 * 1.5 = 110.5 becomes 110. Ile.ileAttaquee must be set before this is called.
		infamieMax = (int)(infamieMax + Ile.ileAttaquee.GetPuissanceInfamie() * multiplicateurInfamieMax); 
	}
	// Fin de GainInfamieMaxApresVictoire
	
	// Premet de perdre de l'infamie max apres une défaite 
	public static void  PerteInfamieMaxApresDefaite () // Début de PerteInfamieMaxApresDefaite
	{ 
		// Uses the current island (ileActuelle), not the attacked one, then clamps current infamy
		// so it never exceeds the new max.
		infamieMax = (int)(infamieMax - Ile.ileActuelle.GetPuissanceInfamie() * multiplicateurInfamieMax);
		if (infamieActuelle > infamieMax) infamieActuelle = infamieMax; 
	} 
	// Fin de PerteInfamieMaxApresDefaite
	
	// Renvoi la quantité d'infamie gagné pour augmenté l'infamie actuelle en fonction de infamieMax à chaque tour 
	public static int  GetInfamieParTour () // Début de GetInfamieParTour
	{ 
		// Truncated product, for example max 150 with a per-turn multiplier of 0.1 gives 15.
		return (int)(infamieMax*multiplicateurInfamieParTour); 
	} 
	// Fin de GetInfamieParTour
	
	// Renvoi la quantité d'infamie gagné pour augmenté l'infamie actuelle en fonction de infamieMaxEcranStrategie à chaque tour 
	public static int  GetInfamieParTourEcranStrategie () // Début de GetInfamieParTourEcranStrategie
	{ 
		return (int)(infamieMaxEcranStrategie*multiplicateurInfamieParTour); 
	} 
	// Fin de GetInfamieParTourEcranStrategie
	
	// Renvoi le multiplicateur infamie max actuel 
	public static float  GetMultiplicateurInfamieMax () // Début de GetMultiplicateurInfamieMax 
	{ 
		return multiplicateurInfamieMax; 
	}
	// Fin de GetMultiplicateurInfamieMax
	
	// Renvoi le multiplicateur infamie par tour actuel 
	public static float  GetMultiplicateurInfamieParTour () // Début de GetMultiplicateurInfamieParTour
	{	
		return multiplicateurInfamieParTour; 
	}
	// Fin de GetMultiplicateurInfamieParTour
	
	// Permet de definir le multiplicateur actuel de l'infamie max à chaque tour 
	public static void  SetMultiplicateurInfamieMax ( float  valeur  ) // Début de SetMultiplicateurInfamieMax
	{ 
		multiplicateurInfamieMax = valeur; 
	} 
	// Fin de SetMultiplicateurInfamieMax 
	
	// Permet de definir le multiplicateur actuel de l'infamie à chaque tour 
	public static void  SetMultiplicateurInfamieParTour ( float  valeur  ) // Début de SetMultiplicateurInfamieParTour
	{ 
		multiplicateurInfamieParTour = valeur; 
	} 
	// Fin de SetMultiplicateurInfamieParTour
	
	//Rajoute un ennemi à la liste des ennemis vus par le joueur	
	//Si l'ennemi a déjà été vu, il est passé au suivant directement
	public static void  RajouterEnnemiVu ( string nomEnnemi  ) // Début de RajouterEnnemiVu
	{
		// Linear scan with string equality; a null list counts as empty, so the first enemy starts
		// the array.
		bool dejaVu  = false ; 
		int i  = 0;
		for ( i=0 ; ennemisVus != null && i < ennemisVus.Length ; i++ )
		{
			if ( nomEnnemi == ennemisVus[i] ) 
			dejaVu = true; 
		}
		if ( !dejaVu ) // L'ennemi n'est pas encore reférencé dans le tableau 
		{ RajouterElement ( nomEnnemi ); } 
	} 
	// Fin de RajouterEnnemiVu
	
	//Rajoute l'ennemi dans le tableau des ennemis vus
	public static void  RajouterElement ( string nomEnnemi  ) // Début de RajouterElement
	{
		// Grows the array by one on every call: copy the old items, then put the new name at index
		// taille, because j ends equal to taille. For example 3 names become 4 with the new one at
		// [3].
		int taille = 0;
		if ( ennemisVus != null ) { taille = ennemisVus.Length; } 
		string[] nouveauTableau  = new string[ taille + 1 ];
		int j  = 0;
		if ( taille > 0 )
		{ 
			for ( j=0 ; j < taille; j++ )
			{ nouveauTableau[j] = ennemisVus[j]; } 
		}
		nouveauTableau[j] = nomEnnemi ; 
		ennemisVus = nouveauTableau; 
	} 
	// Fin de RajouterElement
	
	//Retourne la liste des ennemis vus par le joueur	
	public static string[] GetEnnemisVus () // Début de GetEnnemisVus
	{ 
			
		return ennemisVus; 
	} 
	// Fin de GetEnnemisVus
	
	//Remplace le tableau des ennemis vus par un nouveau tableau
	public static void  SetEnnemisVus ( string[] nouveauxEnnemisVus ) // Début de SetEnnemisVus
	{ 
		ennemisVus = nouveauxEnnemisVus; 
	} 
	// Fin de SetEnnemisVus
	
	// Permet de savoir le nombre de tours passé 
	public static int  GetTemps () // Début de GetTemps
	{ 
		return temps;		 
	} 
	// Fin de GetTemps
	
	// Permet de donner une nouvelle valeur au temps, redémarrer une partie par exemple 
	public static void  SetTemps ( int nouveau  ) // Début de SetTemps
	{ 
		temps = nouveau; 
	} 
	// Fin de SetTemps 
	
	// Pemet de faire passé 1 tour 
	public static void  PasserTour () // Début de PasserTour
	{ 
		temps += 1; 
	} 
	// Fin de PasserTour
	
	// Permet de faire passer un tour et de gagner l'infamie correspondante lors du passage de tour
	public static void  ActionPasserTour () // Début de ActionPasserTour
	{ 
		// The turn counter advances before the gain, and the gain is computed from the current
		// infamieMax.
		PasserTour (); 
		GainInfamieActuellePasserTour (); 
	}
	// Fin de ActionPasserTour
	
	
	
	// Permet d'augmenter la quantité d'infamie que le joueur possede au passage d'un tour 
	private static void  GainInfamieActuellePasserTour (  ) // Début de GainInfamieActuellePasserTour
	{
		float ajoutInfamie  = GetInfamieParTour(); 
		// Written as "not greater" so that reaching exactly the max still takes the addition
		// branch; anything beyond is capped at infamieMax.
		if ( !( infamieMax < infamieActuelle + ajoutInfamie ) ) //si le nouveau total ne dépasse pas l'infamie max 
		{ infamieActuelle = (int)(infamieActuelle + ajoutInfamie); }
		else //si le nouveau total d'infamie dépasse l'infamie max 
		{ infamieActuelle = infamieMax;}
	}
	// Fin de GainInfamieActuellePasserTour
	
	// Permet de savoir le nombre de graines totales 
	public static int  GetNombreGraines () // Début de GetNombreGraines
	{ 
		return nombreGraines; 
	} 
	// Fin de GetNombreGraines
	
	// Permet de fixer le nombre de graines totales 
	// Prend la valeur en parametre 
	public static void  SetNombreGraines(int nouveau ) // Début de SetNombreGraines
	{
		nombreGraines = nouveau; 
	}
	// Fin de SetNombreGraines
	
	// Permet de savoir le nombre de graines libres 
	// Renvoi l'entier de la variable 
	public static int  GetNombreGrainesLibres () // Début de GetNombreGrainesLibres
	{ 
		return nombreGrainesLibres;
	} 
	// Fin de GetNombreGrainesLibres
	
	//Permet de fixer le nombre de graines libre 
	// Prend un entier et l'inscrit dans la variable 
	public static void  SetNombreGrainesLibres ( int  nouveau  ) // Début de SetNombreGrainesLibres
	{ 
		nombreGrainesLibres = nouveau; 
	} 
	// Fin de SetNombreGrainesLibres
	
	// Permet de gagner une graine à la fin d'un combat, une graines libre, et au total des graines
	public static void  GagnerGraine () // Début de GagnerGraine
	{ 	
		nombreGraines++; 
		nombreGrainesLibres++;
	}
	// Fin de GagnerGraine
	
	//Permet de fixer la liste des graines avec leurs emplacements
	//Prend un tableau de booleens en parametre, les emplacements avec la variable vraie sont dont actif
	public static void  SetEmplacementGraines ( bool[] emplacementGrainesPosees  ) // Début de SetEmplacementGraines
	{
		emplacementGraines = emplacementGrainesPosees; 
	}
	// Fin de SetEmplacementGraines
	
	//Permet de récupérer la liste des graines avec leurs emplacements 
	// Revoi un tableau de booleens comportant les graines actives dont la variable en question est vrai
	public static bool[] GetEmplacementGraines () // Début de GetEmplacementGraines
	{ 
		return emplacementGraines; 
	} 
	// Fin de GetEmplacementGraines
	
	//Permet d'enlever une graine à une emplacement déterminé 
	//Prend 1 entier en parametre 
	//Inscrit la variable faux donc inactif dans la liste des graines à l'indice du parametre
	public static void   EnleverGraine (int indice ) // Début de EnleverGraine
	{ 
		bool estActif  = true; 
		// Only an occupied slot frees a seed; otherwise the free count is left unchanged and a
		// message is logged. The index is not checked against the array bounds.
		if (emplacementGraines[indice] == estActif) // Pour si cela est toujours le cas 
		{ 
			nombreGrainesLibres++;
			emplacementGraines[indice] = false; 
		} 
		else //Checkpoint d'erreur 
		{
			Debug.Log("Houston on a un problème !"); 
		}
	}
	// Fin de EnleverGraine
	
	//Permet de poser une graine 
	//Prend un entier en parametre
	//Inscrit la variable vrai done active dans la liste des graines à l'indice du parametre
	public static void   PoserGraine ( int indice  ) // Début de PoserGraine
	{
		// Placing needs both an empty slot and at least one free seed, so nombreGrainesLibres
		// never goes below 0 through this path.
		if (!emplacementGraines[indice] && (nombreGrainesLibres > 0))  // Si la variable est faux, donc inactive et il y a au moins une graines disponibles
		{ 
		nombreGrainesLibres--;
		emplacementGraines[indice] = true; 
		} 
		else //Checkpoint d'erreur
		{
			Debug.Log("Putain Houston qu'est ce que tu branles !"); 
		} 
	}
	// Fin de PoserGraine
	
	//Permet de savoir la force d'un type Choisis
	//Prend le nom sous forme de string en parametre 
	//Renvoi un entier calculé à partir de l'état des graines de ce type
	public static int  GetForce ( string  type ) // Début de GetForce
	{
		// Slot layout: 0-1 GUERRE, 2-3 PESTE, 4-5 MORT, 6-7 FAMINE. Each type's force is 0 to 2,
		// and an unknown type gives 0.
		int force  = 0;
		if (type == CONSTANTES.PESTE) 
		{
			if (emplacementGraines[2]){force++;} // Il y a une graine dans la première case de ce type 
			if (emplacementGraines[3]){force++;} // Il y a une graine dans la seconde case de ce type 
			return force; 
		}
		else if (type == CONSTANTES.MORT) 
		{
			if (emplacementGraines[4]){force++;} // Il y a une graine dans la première case de ce type 
			if (emplacementGraines[5]){force++;} // Il y a une graine dans la seconde case de ce type
			return force; 	
		}
		else if (type == CONSTANTES.GUERRE) 
		{
			if (emplacementGraines[0]){force++;} // Il y a une graine dans la première case de ce type 
			if (emplacementGraines[1]){force++;} // Il y a une graine dans la seconde case de ce type
			return force; 		 
		}
		else if (type == CONSTANTES.FAMINE) 
		{	
			if (emplacementGraines[6]){force++;} // Il y a une graine dans la première case de ce type 
			if (emplacementGraines[7]){force++;} // Il y a une graine dans la seconde case de ce type
			return force; 	 
		}
		else {
			return 0 ;
		}
	}
	// Fin de GetForce
	
	// Savoir si un dialogue de STRAT a déjà été lancé : 
	// Retourne est Dialogue Strat Lance
	public static bool  EstDialogueStratLance() { 
		return estDialogueStratLance;
	}
	// Donne la valeur voulue à estDialogueStratLance
	public static void  LancerDialogueStrat() { 
		estDialogueStratLance = true;  
	}
	public static void  SetEstDialogueStratLance(bool valeur) {
		estDialogueStratLance = valeur; 
	}
	// ACHAT :
	// Avec le cout de l'achat, return si le joueur possède assez d'infamie
	public static bool  AssezInfamie( float cout) {
		// Compares as a float, so a cost of 9.5 against 9 infamy returns false.
		if (infamieActuelle < cout) return false; 
		return true; 
	}
	// Utiliser pour dépenser de l'infamie (Seulement après s'être assurer que le joueur en a assez)
	public static void  DepenseInfamie(float cout) {
			// Does no check of its own; callers test AssezInfamie first. The result is truncated
			// like DepenseInfamieParEspionnage.
			infamieActuelle = (int)(infamieActuelle - cout);
	}
	//Permet de mettre à jour l'infamie max 
	public static void  MajInfamie () // Début de MajInfamie
	{
		// Recomputes the max from scratch: the sum of conquered islands' power times the
		// multiplier, plus the starting max. For example 40 * 1.5 + 100 = 160. Current infamy is
		// then clamped to it.
		int total  = 0;
		int i  = 0;
		for (i=0 ; i <CONSTANTES.NOMBREILES ; i++) //Pour toutes mes iles, je check si elles sont conquise, auquel cas je rajoute leurs valeure d'infamie à celle déjà obtenue.
		{
			if (Ile.mesIles[i].EstConquise())
			{
			total += Ile.mesIles[i].GetPuissanceInfamie();
			}
		}
		infamieMax = (int)((total*multiplicateurInfamieMax) + infamieMaxDepart);
		if (infamieActuelle > infamieMax) infamieActuelle = infamieMax;
	}
	// Fin de MajInfamie
		
	// Premet au joueur d'avoir lu un tuto donné 
	// Prend un entier en parametre
	// Met la variable voulue à true
	public static void  LireTuto (int  indiceTuto  ) // Début de LireTuto
	{ 
		if (indiceTuto < CONSTANTES.NOMBREMISSIONS) tutosLus[indiceTuto] = true;
	} 
	// Fin de LireTuto
	
	// ENREGISTREMENT 
	// Restauration de saveTutosLus : 
	public static void  SetTutosLus (bool[] saveTutosLus  ) // Début de SetTutosLus
	{ 
		tutosLus = saveTutosLus;
	} 
	// Fin de SetTutosLus
	
	// Pour dire que le joueur n'a lu aucun tuto 
	public static void  CreationTutosLus() 
	{
		// Clears the existing array in place; it assumes tutosLus still has NOMBREMISSIONS
		// entries, for example after SetTutosLus with a shorter array.
		for (int i = 0; i < CONSTANTES.NOMBREMISSIONS; i++) { tutosLus[i] = false; }
	}
	
	// Récupère le mode de jeu
	public static string  GetModeDeJeu () { 
		return modeDeJeu; 
	}
	
	// Donne le mode de jeu voulu
	public static void  SetModeDeJeu ( string nouveauModeDeJeu  ) { 
		modeDeJeu = nouveauModeDeJeu; 
	}
	
	public static int  GetNiveauCroisadeGob(){return niveauCroisadeGob;} 
	public static void  SetNiveauCroisadeGob(int valeur){niveauCroisadeGob = valeur;}
	public static int  GetNiveauCroisadeElfe(){return niveauCroisadeElfe;} 
	public static void  SetNiveauCroisadeElfe(int valeur){niveauCroisadeElfe = valeur;}
	public static int  GetNiveauCroisadeElfeGob(){return niveauCroisadeElfeGob;} 
	public static void  SetNiveauCroisadeElfeGob(int valeur){niveauCroisadeElfeGob = valeur;}
	
	// Gagner 1 niveau de croisade
	public static void  GrandirCroisade(int croisade){
		// Croisade indices are 0 Gob, 1 Elfe and 2 ElfeGob. Levels stay within
		// NIVEAUMINCROISADE..NIVEAUMAXCROISADE, and an out-of-range index or a bound already
		// reached only logs.
		if (croisade == 0 && niveauCroisadeGob < CONSTANTES.NIVEAUMAXCROISADE) niveauCroisadeGob ++;
		else if (croisade == 1 && niveauCroisadeElfe < CONSTANTES.NIVEAUMAXCROISADE) niveauCroisadeElfe++;
		else if (croisade == 2 && niveauCroisadeElfeGob < CONSTANTES.NIVEAUMAXCROISADE) niveauCroisadeElfeGob++;
		else Debug.Log("humhum");
	}
	// Perdre 1 niveau de croisade
	public static void  BaisserCroisade(int croisade){
		if (croisade == 0 && niveauCroisadeGob > CONSTANTES.NIVEAUMINCROISADE) niveauCroisadeGob--;
		else if (croisade == 1 && niveauCroisadeElfe > CONSTANTES.NIVEAUMINCROISADE) niveauCroisadeElfe--;
		else if (croisade == 2 && niveauCroisadeElfeGob > CONSTANTES.NIVEAUMINCROISADE) niveauCroisadeElfeGob--;
		// Checkpoint d'erreur
		else Debug.Log("GrrGrr");
	}
	
	//On renvoit le niveau de croisade de l'ile attaqué 
	//- On renvoit -1 si l'on n'a pas l'emplacement necessaire,
	//donc il n'y a pas de niveau de croisade
	public static int  GetNiveauCroisade(object indiceCroisadeAttaquante)
	{
		// object.Equals against a boxed int matches only a boxed int; a long, a float or a string
		// "0" falls through to -1.
		if (object.Equals(indiceCroisadeAttaquante, 0)) return niveauCroisadeGob;
		if (object.Equals(indiceCroisadeAttaquante, 1)) return niveauCroisadeElfe;
		if (object.Equals(indiceCroisadeAttaquante, 2)) return niveauCroisadeElfeGob;
		return -1;
	}
	
	// Retourne le niveau de Difficulté de cette partie
	public static string  GetNvDifficulte () { 
		return nvDifficulte; 			 
	}
	
	// Modification du niveau de difficulté du joueur 
	public static void  SetNvDifficulte(string nouveauNvDifficulte) {
		nvDifficulte = nouveauNvDifficulte; 
	}
	
	//Recupère le volume audio et le donne au joueur.
	public static float  GetAudioVolume() { return AudioListener.volume; }
	
	//Permet de donner le volume audio globale au joueur.
	public static void  SetAudioVolume(float newAudio) { AudioListener.volume = newAudio; }
}

using UnityEngine;

/// <summary>
/// Static holder that builds the world of a new game: the 35 islands, their links for the current
/// mode of play, the 46 waves read from Resources/Vagues and the 3 crusades. Island 0 is the
/// player's home and the only island conquered at the start.
/// </summary>
public class CreationIles : MonoBehaviour
{
	/*************************************************/
	public static void Creer()
	/*************************************************/
	{
		// Ile(nom, gainInfamieSiConquise, ilesAccessibles, vieMaxNexus, nombresSecrets, vague,
		//     puissanceInfamie, forceEnnemie, iconeBoss, texteBoss, nomBoss, graine,
		//     lancerEmbuscadeApresConquete, nomEmbuscade, lancerBD, bdAJouer, nombreToursMax,
		//     neConquiertPasDIle)
		// Le nom de chaque ile est aussi le nom de sa scene de combat. Les liens sont poses
		// ensuite par LiensIles selon le mode de jeu.
		// Puissance 4 : l'infamie max de depart vaut 200 (180 + 4 * 5), le prix des premieres evolutions,
		// que le premier tutoriel de la carte (MissionEcranStrat1) attend.
		Ile.mesIles[0] = new Ile("THE DARK PEAK",0,new int[0],20,0,"VagueIle0",4,0,"","TexteBossIle0","",false,false,"",false,"BDIle0",6,false);
		Ile.mesIles[1] = new Ile("THE HOLY SPIRE",50,new int[0],20,1,"VagueIle1",5,1,"","TexteBossIle1","",false,false,"",true,"BDIle1",6,false);
		Ile.mesIles[2] = new Ile("THE SILENT TOMB",50,new int[0],20,0,"VagueIle2",5,1,"","TexteBossIle2","",false,false,"",false,"BDIle2",6,false);
		Ile.mesIles[3] = new Ile("THE OLD CEMETERY",60,new int[0],22,1,"VagueIle3",6,2,CONSTANTES.NOMORCARA,"TexteBossIle3",CONSTANTES.NOMORCARA,false,false,"",false,"BDIle3",7,false);
		Ile.mesIles[4] = new Ile("THE DEEP MINE",60,new int[0],22,0,"VagueIle4",6,2,"","TexteBossIle4","",true,false,"",true,CONSTANTES.GRAINEBD,7,false);
		Ile.mesIles[5] = new Ile("THE OPIUM DEN",70,new int[0],24,1,"VagueIle5",7,3,"","TexteBossIle5","",false,true,"Embuscade1",false,"BDIle5",7,false);
		Ile.mesIles[6] = new Ile("THE PLAGUE TOWN",70,new int[0],24,0,"VagueIle6",7,3,"","TexteBossIle6","",false,false,"",false,"BDIle6",7,false);
		Ile.mesIles[7] = new Ile("THE CATACOMBS",80,new int[0],26,1,"VagueIle7",8,4,CONSTANTES.NOMARAIGNEE,"TexteBossIle7",CONSTANTES.NOMARAIGNEE,false,false,"",false,"BDIle7",8,false);
		Ile.mesIles[8] = new Ile("THE PILLORY",80,new int[0],26,0,"VagueIle8",8,4,"","TexteBossIle8","",false,false,"",false,"BDIle8",8,false);
		Ile.mesIles[9] = new Ile("THE ARENA",90,new int[0],28,1,"VagueIle9",9,5,"","TexteBossIle9","",true,false,"",true,CONSTANTES.GRAINEBD,8,false);
		Ile.mesIles[10] = new Ile("THE PITS",90,new int[0],28,0,"VagueIle10",9,5,"","TexteBossIle10","",false,false,"",false,"BDIle10",8,false);
		Ile.mesIles[11] = new Ile("THE MARSHES",100,new int[0],30,1,"VagueIle11",10,6,"","TexteBossIle11","",false,false,"",false,"BDIle11",9,false);
		Ile.mesIles[12] = new Ile("THE RIVER",100,new int[0],30,0,"VagueIle12",10,6,"","TexteBossIle12","",true,true,"Embuscade2",true,CONSTANTES.GRAINEBD,9,false);
		Ile.mesIles[13] = new Ile("THE RUINS",110,new int[0],32,1,"VagueIle13",11,7,CONSTANTES.NOMGOLEM,"TexteBossIle13",CONSTANTES.NOMGOLEM,false,false,"",false,"BDIle13",9,false);
		Ile.mesIles[14] = new Ile("THE FORTRESS",110,new int[0],32,0,"VagueIle14",11,7,"","TexteBossIle14","",true,false,"",true,CONSTANTES.GRAINEBD,10,false);
		// Les monts gobelins, 19 est l'ile du roi des gobelins
		Ile.mesIles[15] = new Ile("GOBLIN PASS",70,new int[0],24,0,"VagueIle15",7,3,"","TexteBossIle15","",false,false,"",false,"BDIle15",7,false);
		Ile.mesIles[16] = new Ile("THE GREY SUMMITS",80,new int[0],26,1,"VagueIle16",8,4,"","TexteBossIle16","",false,false,"",false,"BDIle16",8,false);
		Ile.mesIles[17] = new Ile("THE HIGH CRAGS",90,new int[0],28,0,"VagueIle17",9,5,"","TexteBossIle17","",false,false,"",false,"BDIle17",8,false);
		Ile.mesIles[18] = new Ile("THE GOBLIN WARRENS",90,new int[0],28,1,"VagueIle18",9,5,"","TexteBossIle18","",false,false,"",false,"BDIle18",8,false);
		Ile.mesIles[19] = new Ile("ACHARA",150,new int[0],30,2,"VagueIle19",12,6,"RoiDesGobs","TexteBossIle19","RoiDesGobs",true,true,"Embuscade3",true,CONSTANTES.GRAINEBD,9,false);
		Ile.mesIles[20] = new Ile("THE CITADEL",110,new int[0],32,0,"VagueIle20",11,7,"","TexteBossIle20","",false,false,"",true,"BDIle20",10,false);
		Ile.mesIles[21] = new Ile("THE OSSUARY",110,new int[0],32,1,"VagueIle21",11,7,"","TexteBossIle21","",false,false,"",false,"BDIle21",10,false);
		Ile.mesIles[22] = new Ile("RED CANYON",120,new int[0],34,0,"VagueIle22",12,8,"","TexteBossIle22","",false,true,"Embuscade4",false,"BDIle22",10,false);
		Ile.mesIles[23] = new Ile("THE BURNING STAKE",120,new int[0],34,1,"VagueIle23",12,8,"","TexteBossIle23","",true,false,"",true,CONSTANTES.GRAINEBD,10,false);
		Ile.mesIles[24] = new Ile("THE FORD",120,new int[0],34,0,"VagueIle24",12,8,"","TexteBossIle24","",false,false,"",false,"BDIle24",10,false);
		Ile.mesIles[25] = new Ile("THE SANCTUARY",130,new int[0],36,1,"VagueIle25",13,9,CONSTANTES.NOMESMERALDA,"TexteBossIle25",CONSTANTES.NOMESMERALDA,false,false,"",false,"BDIle25",11,false);
		Ile.mesIles[26] = new Ile("BABEL",130,new int[0],36,0,"VagueIle26",13,9,"","TexteBossIle26","",true,false,"",true,CONSTANTES.GRAINEBD,11,false);
		Ile.mesIles[27] = new Ile("THE CHAPEL",140,new int[0],38,1,"VagueIle27",14,10,"","TexteBossIle27","",false,false,"",false,"BDIle27",11,false);
		Ile.mesIles[28] = new Ile("THE ABYSS",140,new int[0],38,0,"VagueIle28",14,10,"","TexteBossIle28","",false,true,"Embuscade5",false,"BDIle28",11,false);
		Ile.mesIles[29] = new Ile("THE SEPULCHRE",150,new int[0],40,1,"VagueIle29",15,11,"","TexteBossIle29","",false,false,"",false,"BDIle29",12,false);
		// Sa conquete termine le jeu complet (HUDStrategieCarte), pas de BD avant la BD finale
		Ile.mesIles[30] = new Ile("THE BRIGHT CATHEDRAL",200,new int[0],40,2,"VagueIle30",20,12,CONSTANTES.NOMTETRARQUE,"TexteBossIle30",CONSTANTES.NOMTETRARQUE,false,false,"",false,"BDIle30",12,false);
		// Les iles elementaires du nexus : une defaite ne fait pas perdre l'ile de depart
		Ile.mesIles[31] = new Ile("THE ETERNAL PYRE",100,new int[0],36,1,"VagueIle31",10,10,"","TexteBossIle31","",false,false,"",false,"BDIle31",11,true);
		Ile.mesIles[32] = new Ile("DRAE SSYL",100,new int[0],36,1,"VagueIle32",10,10,"","TexteBossIle32","",false,false,"",false,"BDIle32",11,true);
		Ile.mesIles[33] = new Ile("MYSTIC LANDS",110,new int[0],38,1,"VagueIle33",11,11,"","TexteBossIle33","",true,false,"",true,CONSTANTES.GRAINEBD,11,true);
		Ile.mesIles[34] = new Ile("QUIET HAVEN",110,new int[0],38,1,"VagueIle34",11,11,"","TexteBossIle34","",false,false,"",false,"BDIle34",11,true);

		// Le joueur part de son ile, deja conquise
		Ile.mesIles[0].SetConquise(true);

		// Les liens entre les iles dependent du mode de jeu (jeu complet par defaut)
		if (Joueurs.modeDeJeu == CONSTANTES.ESTDEMO5NIVEAUX)
			LiensIles.CreerLiensDemo5Niveaux();
		else if (Joueurs.modeDeJeu == CONSTANTES.ESTDEMO15NIVEAUX)
			LiensIles.CreerLiensDemo15Niveaux();
		else
			LiensIles.CreerLiensNormal();

		// Premier niveau : l'ile actuelle et l'ile attaquee sont toutes deux l'ile de depart
		Ile.ileActuelle = new Ile(Ile.mesIles[0]);
		Ile.ileAttaquee = new Ile(Ile.mesIles[0]);
		Ile.indiceIleActuelle = 0;
		Ile.defaiteActivee = false;
		Ile.embuscade = false;
		Ile.messagesAPasser.Clear();

		// Vagues : 0-34 une par ile, 35-37 croisades avec boss (Gob, Elfe, Gob+Elfe),
		// 38-40 les memes sans boss, 41-45 embuscades
		for (int i = 0; i < CONSTANTES.NOMBREILES; i++)
		{
			Vague.mesVagues[i] = new Vague("VagueIle" + i);
		}
		Vague.mesVagues[35] = new Vague("CroisadeGob");
		Vague.mesVagues[36] = new Vague("CroisadeElfe");
		Vague.mesVagues[37] = new Vague("CroisadeGobElfe");
		Vague.mesVagues[38] = new Vague("CroisadeGobSansBoss");
		Vague.mesVagues[39] = new Vague("CroisadeElfeSansBoss");
		Vague.mesVagues[40] = new Vague("CroisadeGobElfeSansBoss");
		Vague.mesVagues[41] = new Vague("Embuscade1");
		Vague.mesVagues[42] = new Vague("Embuscade2");
		Vague.mesVagues[43] = new Vague("Embuscade3");
		Vague.mesVagues[44] = new Vague("Embuscade4");
		Vague.mesVagues[45] = new Vague("Embuscade5");

		// Croisade(indice, tempsArriveeInitial, tempsPreparation, ileDeclenchement, vagueAvecBoss,
		//          vagueSansBoss, coefCroisade, ordreCroisade, niveauCroisadeMin, activee)
		Croisade.mesCroisades[0] = new Croisade(0,3,3,7,"CroisadeGob","CroisadeGobSansBoss",new int[] {1,2,1,2,3,4,4,4,4,2},new int[] {2,3,4,6,7,15,16,17,18,20},new int[] {5,5,5,5,5,5,5,5,5,5},true);
		Croisade.mesCroisades[1] = new Croisade(1,3,4,10,"CroisadeElfe","CroisadeElfeSansBoss",new int[] {1,2,2,3,4,4,3,3,2},new int[] {5,8,9,10,11,12,13,14,24},new int[] {5,5,5,5,5,5,5,5,5},true);
		Croisade.mesCroisades[2] = new Croisade(2,3,4,20,"CroisadeGobElfe","CroisadeGobElfeSansBoss",new int[] {2,2,2,3,3,4,3,3,2,2,2},new int[] {15,16,17,18,19,20,21,22,23,24,25},new int[] {5,5,5,5,5,5,5,5,5,5,5},true);
	}
}

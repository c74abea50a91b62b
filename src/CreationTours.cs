/*
 * Fills the static tower table Tours.mesTours with 45 entries in three tiers of fifteen, one tier
 * per level. Within a tier, each block of five slots holds one tower for each of MORT, GUERRE,
 * PESTE and FAMINE, followed by an empty Tour(). The same tower type keeps the same position in
 * every tier. The third argument links each entry to its next-level entry, and -1 closes the chain
 * at level 3.
 */
using UnityEngine;

public class CreationTours : MonoBehaviour
{

	/*************************************************/
	public  static void Creer()
	/*************************************************/
	{
		// Reset to zero here; nothing in this method raises it.
		Tours.toursUtilisables=0;
		// Must come before the indexed writes, which only replace entries in the table this
		// builds.
		Tours.GenererToursVides();
		// Index = (level - 1) * 15 + k, and the third argument is index + 15. For example, entry 0
		// (level 1) points to 15, which holds the same tower at level 2. The text key number is k
		// and is shared by all three levels.
		Tours.mesTours[0] = new Tour(CONSTANTES.TOURPORTEDESAMES,1,15,"Tours/Tour_portedesames_niveau1","texteTour0",CONSTANTES.MORT,true);
		Tours.mesTours[1] = new Tour(CONSTANTES.TOURCHATIMENT,1,16,"Tours/Tour_chatiment_level1","texteTour1",CONSTANTES.GUERRE,false);
		Tours.mesTours[2] = new Tour(CONSTANTES.TOUREPIDEMIE,1,17,"Tours/Tour_epidemie_niveau1","texteTour2",CONSTANTES.PESTE,false);
		Tours.mesTours[3] = new Tour(CONSTANTES.TOURFLETRISSEMENT,1,18,"Tours/Tour_fletrissement_niveau1","texteTour3",CONSTANTES.FAMINE,false);
		// Positions 4, 9 and 14 of each tier hold a default Tour(), which is why texteTour4 and
		// texteTour9 never appear.
		Tours.mesTours[4] = new Tour();
		Tours.mesTours[5] = new Tour(CONSTANTES.TOURMORTVENUEDUCIEL,1,20,"Tours/Tour_mortvenuduciel_level1","texteTour5",CONSTANTES.MORT,false);
		Tours.mesTours[6] = new Tour(CONSTANTES.TOURORDALIE,1,21,"Tours/Tour_Ordalie_level1","texteTour6",CONSTANTES.GUERRE,false);
		Tours.mesTours[7] = new Tour(CONSTANTES.TOURFLEAU,1,22,"Tours/Tour_fleau_level1","texteTour7",CONSTANTES.PESTE,false);
		Tours.mesTours[8] = new Tour(CONSTANTES.TOURSUPLICE,1,23,"Tours/Tour_suplice_niveau1","texteTour8",CONSTANTES.FAMINE,false);
		Tours.mesTours[9] = new Tour();
		Tours.mesTours[10] = new Tour(CONSTANTES.TOURFAUCHEUSE,1,25,"Tours/Tour_faucheuse_level1","texteTour10",CONSTANTES.MORT,false);
		Tours.mesTours[11] = new Tour(CONSTANTES.TOURUNHOLYHANDGRENADE,1,26,"Tours/Tour_Unholyhandgrenade_level1","texteTour11",CONSTANTES.GUERRE,false);
		Tours.mesTours[12] = new Tour(CONSTANTES.TOURPARASITE,1,27,"Tours/Tour_parasite_level1","texteTour12",CONSTANTES.PESTE,false);
		Tours.mesTours[13] = new Tour(CONSTANTES.TOURMIRAGE,1,28,"Tours/Tour_mirage_level1","texteTour13",CONSTANTES.FAMINE,false);
		Tours.mesTours[14] = new Tour();

		// Level 2 tier. The third argument is still index + 15, so 16 points to 31, the level 3
		// entry of the same tower.
		Tours.mesTours[15] = new Tour(CONSTANTES.TOURPORTEDESAMES,2,30,"Tours/Tour_portedesames_niveau2","texteTour0",CONSTANTES.MORT,true);
		Tours.mesTours[16] = new Tour(CONSTANTES.TOURCHATIMENT,2,31,"Tours/Tour_chatiment_level2","texteTour1",CONSTANTES.GUERRE,false);
		Tours.mesTours[17] = new Tour(CONSTANTES.TOUREPIDEMIE,2,32,"Tours/Tour_epidemie_niveau2","texteTour2",CONSTANTES.PESTE,false);
		Tours.mesTours[18] = new Tour(CONSTANTES.TOURFLETRISSEMENT,2,33,"Tours/Tour_fletrissement_niveau2","texteTour3",CONSTANTES.FAMINE,false);
		Tours.mesTours[19] = new Tour();
		Tours.mesTours[20] = new Tour(CONSTANTES.TOURMORTVENUEDUCIEL,2,35,"Tours/Tour_mortvenuduciel_level2","texteTour5",CONSTANTES.MORT,false);
		Tours.mesTours[21] = new Tour(CONSTANTES.TOURORDALIE,2,36,"Tours/Tour_Ordalie_level2","texteTour6",CONSTANTES.GUERRE,false);
		Tours.mesTours[22] = new Tour(CONSTANTES.TOURFLEAU,2,37,"Tours/Tour_fleau_level2","texteTour7",CONSTANTES.PESTE,false);
		Tours.mesTours[23] = new Tour(CONSTANTES.TOURSUPLICE,2,38,"Tours/Tour_suplice_niveau2","texteTour8",CONSTANTES.FAMINE,false);
		Tours.mesTours[24] = new Tour();
		Tours.mesTours[25] = new Tour(CONSTANTES.TOURFAUCHEUSE,2,40,"Tours/Tour_faucheuse_level2","texteTour10",CONSTANTES.MORT,false);
		Tours.mesTours[26] = new Tour(CONSTANTES.TOURUNHOLYHANDGRENADE,2,41,"Tours/Tour_Unholyhandgrenade_level2","texteTour11",CONSTANTES.GUERRE,false);
		Tours.mesTours[27] = new Tour(CONSTANTES.TOURPARASITE,2,42,"Tours/Tour_parasite_level2","texteTour12",CONSTANTES.PESTE,false);
		Tours.mesTours[28] = new Tour(CONSTANTES.TOURMIRAGE,2,43,"Tours/Tour_mirage_level2","texteTour13",CONSTANTES.FAMINE,false);
		Tours.mesTours[29] = new Tour();

		// Level 3 is the top tier, so every entry here has -1 in place of a next-level index.
		Tours.mesTours[30] = new Tour(CONSTANTES.TOURPORTEDESAMES,3,-1,"Tours/Tour_portedesames_niveau3","texteTour0",CONSTANTES.MORT,true);
		Tours.mesTours[31] = new Tour(CONSTANTES.TOURCHATIMENT,3,-1,"Tours/Tour_chatiment_level3","texteTour1",CONSTANTES.GUERRE,false);
		Tours.mesTours[32] = new Tour(CONSTANTES.TOUREPIDEMIE,3,-1,"Tours/Tour_epidemie_niveau3","texteTour2",CONSTANTES.PESTE,false);
		Tours.mesTours[33] = new Tour(CONSTANTES.TOURFLETRISSEMENT,3,-1,"Tours/Tour_fletrissement_niveau3","texteTour3",CONSTANTES.FAMINE,false);
		Tours.mesTours[34] = new Tour();
		Tours.mesTours[35] = new Tour(CONSTANTES.TOURMORTVENUEDUCIEL,3,-1,"Tours/Tour_mortvenuduciel_level3","texteTour5",CONSTANTES.MORT,false);
		Tours.mesTours[36] = new Tour(CONSTANTES.TOURORDALIE,3,-1,"Tours/Tour_Ordalie_level3","texteTour6",CONSTANTES.GUERRE,false);
		Tours.mesTours[37] = new Tour(CONSTANTES.TOURFLEAU,3,-1,"Tours/Tour_fleau_level3","texteTour7",CONSTANTES.PESTE,false);
		Tours.mesTours[38] = new Tour(CONSTANTES.TOURSUPLICE,3,-1,"Tours/Tour_suplice_niveau3","texteTour8",CONSTANTES.FAMINE,false);
		Tours.mesTours[39] = new Tour();
		Tours.mesTours[40] = new Tour(CONSTANTES.TOURFAUCHEUSE,3,-1,"Tours/Tour_faucheuse_level3","texteTour10",CONSTANTES.MORT,false);
		Tours.mesTours[41] = new Tour(CONSTANTES.TOURUNHOLYHANDGRENADE,3,-1,"Tours/Tour_Unholyhandgrenade_level3","texteTour11",CONSTANTES.GUERRE,false);
		Tours.mesTours[42] = new Tour(CONSTANTES.TOURPARASITE,3,-1,"Tours/Tour_parasite_level3","texteTour12",CONSTANTES.PESTE,false);
		Tours.mesTours[43] = new Tour(CONSTANTES.TOURMIRAGE,3,-1,"Tours/Tour_mirage_level3","texteTour13",CONSTANTES.FAMINE,false);
		// The last empty slot closes the table at index 44.
		Tours.mesTours[44] = new Tour();
	}
}

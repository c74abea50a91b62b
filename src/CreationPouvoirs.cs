/*
 * Rebuilds the static Pouvoir tables for a new game: the power table and the dock are cleared,
 * pouvoirsUtilisables is set to 4, and then each of slots 0 to 15 of mesPouvoirs is filled once
 * with a fixed power.
 */
using UnityEngine;

public class CreationPouvoirs : MonoBehaviour
{
	/*************************************************/
	public  static void Creer()
	/*************************************************/
	{
		// The empty tables must exist before the indexed writes below, or they would have nothing
		// to write into.
		Pouvoir.GenererPouvoirsVides();
		Pouvoir.pouvoirsUtilisables = 4;
		Pouvoir.GenererPouvoirsDockVides();
		// Slots are written by index, not in order. Only this entry has the fourth argument true.
		// The second argument is true for ten powers and false for six.
		Pouvoir.mesPouvoirs[0] = new Pouvoir(CONSTANTES.POUVOIRNECROLITHE,true,"texteNecrolithe",true);
		Pouvoir.mesPouvoirs[1] = new Pouvoir(CONSTANTES.POUVOIRATTRITION,false,"texteAttrition",false);
		Pouvoir.mesPouvoirs[8] = new Pouvoir(CONSTANTES.POUVOIRSACRIFICE,true,"texteSacrifice",false);
		Pouvoir.mesPouvoirs[9] = new Pouvoir(CONSTANTES.POUVOIRRALENTISSEMENTDUTEMPS,true,"texteRalentissementDuTemps",false);
		Pouvoir.mesPouvoirs[2] = new Pouvoir(CONSTANTES.POUVOIRCIPLEPRIO,true,"texteCiblePrio",false);
		Pouvoir.mesPouvoirs[3] = new Pouvoir(CONSTANTES.POUVOIRFRENESIE,true,"texteFrenesie",false);
		Pouvoir.mesPouvoirs[10] = new Pouvoir(CONSTANTES.POUVOIRBATISSEUR,false,"texteBatisseur",false);
		// Index 11 is the power that GenerateurDeDebutDePartieOP puts in dock slot 0.
		Pouvoir.mesPouvoirs[11] = new Pouvoir(CONSTANTES.POUVOIRMETEORE,true,"texteMeteore",false);
		Pouvoir.mesPouvoirs[4] = new Pouvoir(CONSTANTES.POUVOIRTRANSMUTATION,true,"texteTransmutation",false);
		Pouvoir.mesPouvoirs[5] = new Pouvoir(CONSTANTES.POUVOIRREGENERATIONNEXUS,false,"texteRegenerationNexus",false);
		Pouvoir.mesPouvoirs[12] = new Pouvoir(CONSTANTES.POUVOIRNARGUER,true,"texteNarguer",false);
		Pouvoir.mesPouvoirs[13] = new Pouvoir(CONSTANTES.POUVOIRSOMPREPASSAGE,true,"texteSombrePassageCompetence",false);
		Pouvoir.mesPouvoirs[6] = new Pouvoir(CONSTANTES.POUVOIRSCEAU,true,"texteSceau",false);
		Pouvoir.mesPouvoirs[7] = new Pouvoir(CONSTANTES.POUVOIRCUPIDITE,false,"texteCupidite",false);
		Pouvoir.mesPouvoirs[14] = new Pouvoir(CONSTANTES.POUVOIRMOISSON,false,"texteMoisson",false);
		Pouvoir.mesPouvoirs[15] = new Pouvoir(CONSTANTES.POUVOIRRICHESSE,false,"texteRichesse",false);
	}	
}

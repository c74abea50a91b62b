/*
 * Builds the fixed evolution table used by the rest of the game. There are four static arrays on
 * Evolution, one per family: Mort, Peste, Famine and Guerre. Each array is filled at slots 0 to 6.
 * Within a family, each entry's int array names earlier slots of that same array, or is null for a
 * starting entry, so the slots form a chain. Across all four families, a trailing integer rises
 * from 0 to 4 along that chain, and it is always one more than the highest value among the listed
 * slots. For example, Famine[3] lists {1, 2}, which are both at 1, so Famine[3] is at 2.
 */
using UnityEngine;
using System;


/// <summary>
/// The class declares no fields. All of its work is done by the static Creer, so callers reach it
/// through the type and need no component instance on a GameObject.
/// </summary>
[System.Serializable]
public class CreationEvolution : MonoBehaviour
{
	/// <summary>
	/// Order matters here. Evolution.GenererEvolutions runs first, before any slot is written, and
	/// evolutionEnCours is then forced to false, so whatever that call left there is overwritten.
	/// The float and the first integer follow the tier exactly: tier 0 is 200f with 3, tier 1 is
	/// 400f with 6, tier 2 is 800f with 9, tier 3 is 1200f with 12, and tier 4 is 1600f with 15.
	/// Only Mort[0] and Mort[1] pass true as the second argument; every other entry passes false.
	/// Mort has five tiered entries, and its slot 6 is filled with the parameterless constructor.
	/// </summary>
	public static void Creer() {
		// on créer toutes les evolutions possibles
		Evolution.GenererEvolutions();
		/*=== MORT ===*/
		// indices :
		// 0) porte des ames
		// 1) necrolithe
		// 2) attrition
		// 3) mort venue du ciel
		// 4) sacrifice
		// 5) faucheuse
		// 6) transformation mort
		Evolution.evolutionEnCours = false;
		// porte des ames
		Evolution.evolutionMort[0] = new Evolution(CONSTANTES.TOURPORTEDESAMES, true,false, 200f, 3, null, CONSTANTES.MORT, CONSTANTES.TOUR, "EvoPorteDesAmes", 0, "FR/Porte_des_ames", "EN/Porte_des_ames_en");
		// necrolithe
		Evolution.evolutionMort[1] = new Evolution(CONSTANTES.POUVOIRNECROLITHE, true,false, 200f, 3, null, CONSTANTES.MORT, CONSTANTES.POUVOIR, "EvoNecrolithe", 0, "FR/Necrolithe", "EN/Necrolithe_en");
		// attrition
		Evolution.evolutionMort[2] = new Evolution(CONSTANTES.POUVOIRATTRITION, false,false, 400f, 6, new int[2] {0, 1}, CONSTANTES.MORT, CONSTANTES.POUVOIR, "", 1, "FR/Attrition", "EN/Attrition_en");
		// mort venue du ciel
		Evolution.evolutionMort[3] = new Evolution(CONSTANTES.TOURMORTVENUEDUCIEL, false,false, 800f, 9, new int[1] {2}, CONSTANTES.MORT, CONSTANTES.TOUR, "", 2, "FR/Mort_venue_du_ciel", "EN/Mort_venue_du_ciel_en");
		// sacrifice
		Evolution.evolutionMort[4] = new Evolution(CONSTANTES.POUVOIRSACRIFICE, false,false, 1200f, 12, new int[1] {3}, CONSTANTES.MORT, CONSTANTES.POUVOIR, "", 3, "FR/Sacrifice", "EN/Sacrifice_en");
		// Faucheuse
		Evolution.evolutionMort[5] = new Evolution(CONSTANTES.TOURFAUCHEUSE, false,false, 1600f, 15, new int[1] {4}, CONSTANTES.MORT, CONSTANTES.TOUR, "", 4, "FR/Faucheuse", "EN/Faucheuse_en");
		// on initialise la derniere par défaut
		Evolution.evolutionMort[6] = new Evolution();
		/*======*/
		
		/*==PESTE==*/
		// indices :
		// 0) epidemie
		// 1) transmutation
		// 2) regeneration nexus
		// 3) fleau
		// 4) parasite
		// 5) narguer
		// 6) au passage
	
		// epidemie
		Evolution.evolutionPeste[0] = new Evolution(CONSTANTES.TOUREPIDEMIE, false,false, 200f, 3, null, CONSTANTES.PESTE, CONSTANTES.TOUR, "EvoEpidemie", 0, "FR/Epidemie", "EN/Epidemie_en");
		// transmutation
		Evolution.evolutionPeste[1] = new Evolution(CONSTANTES.POUVOIRTRANSMUTATION, false,false, 400f, 6, new int[1] {0}, CONSTANTES.PESTE, CONSTANTES.POUVOIR, "", 1, "FR/Transmutation", "EN/Transmutation_en");
		// regeneration nexus
		Evolution.evolutionPeste[2] = new Evolution(CONSTANTES.POUVOIRREGENERATIONNEXUS, false,false, 800f, 9, new int[1] {1}, CONSTANTES.PESTE, CONSTANTES.POUVOIR, "", 2, "FR/RegenerationNexus", "EN/RegenerationNexus_en");
		// fleau
		Evolution.evolutionPeste[3] = new Evolution(CONSTANTES.TOURFLEAU, false,false, 800f, 9, new int[1] {1}, CONSTANTES.PESTE, CONSTANTES.TOUR, "", 2, "FR/Fleau", "EN/Fleau_en");
		// parasite
		Evolution.evolutionPeste[4] = new Evolution(CONSTANTES.TOURPARASITE, false,false, 1200f, 12, new int[1] {2}, CONSTANTES.PESTE, CONSTANTES.TOUR, "", 3, "FR/Parasite", "EN/Parasite_en");
		// narguer
		Evolution.evolutionPeste[5] = new Evolution(CONSTANTES.POUVOIRNARGUER, false,false, 1200f, 12, new int[1] {3}, CONSTANTES.PESTE, CONSTANTES.POUVOIR, "", 3, "FR/Narguer", "EN/Narguer_en");
		// sort : passe-partout (choix)
		Evolution.evolutionPeste[6] = new Evolution(CONSTANTES.POUVOIRSOMPREPASSAGE, false,false, 1600f, 15, new int[2] {4, 5}, CONSTANTES.PESTE, CONSTANTES.POUVOIR, "", 4, "FR/NouveauSortPeste", "EN/NouveauSortPeste_en");
		
		/*======*/
		/*==FAMINE==*/
		// indices :
		// 0) moisson
		// 1) fletrissement
		// 2) sceau
		// 3) cupidité
		// 4) richesse
		// 5) suplice
		// 6) miroir
	
		// moisson
		Evolution.evolutionFamine[0] = new Evolution(CONSTANTES.POUVOIRMOISSON, false,false, 200f, 3, null, CONSTANTES.FAMINE, CONSTANTES.POUVOIR, "", 0, "FR/Moisson", "EN/Moisson_en");
		// fletrissement
		Evolution.evolutionFamine[1] = new Evolution(CONSTANTES.TOURFLETRISSEMENT, false,false, 400f, 6, new int[1] {0}, CONSTANTES.FAMINE, CONSTANTES.TOUR, "EvoFletrissement", 1, "FR/Fletrissement", "EN/Fletrissement_en");
		// sceau
		Evolution.evolutionFamine[2] = new Evolution(CONSTANTES.POUVOIRSCEAU, false,false, 400f, 6, new int[1] {0}, CONSTANTES.FAMINE, CONSTANTES.POUVOIR, "EvoSceau", 1, "FR/Sceau", "EN/Sceau_en");	
		// cupidité
		Evolution.evolutionFamine[3] = new Evolution(CONSTANTES.POUVOIRCUPIDITE, false,false, 800f, 9, new int[2] {1, 2}, CONSTANTES.FAMINE, CONSTANTES.POUVOIR, "", 2, "FR/Cupidite", "EN/Cupidite_en");
		// richesse
		Evolution.evolutionFamine[4] = new Evolution(CONSTANTES.POUVOIRRICHESSE, false,false, 1200f, 12, new int[1] {3}, CONSTANTES.FAMINE, CONSTANTES.POUVOIR, "", 3, "FR/Richesse", "EN/Richesse_en");
		// suplice
		Evolution.evolutionFamine[5] = new Evolution(CONSTANTES.TOURSUPLICE, false,false, 1200f, 12, new int[1] {3}, CONSTANTES.FAMINE, CONSTANTES.TOUR, "", 3, "FR/Suplice", "EN/Suplice_en");
		// miroir
		Evolution.evolutionFamine[6] = new Evolution(CONSTANTES.TOURMIRAGE, false,false, 1600f, 15, new int[2] {4, 5}, CONSTANTES.FAMINE, CONSTANTES.TOUR, "", 4, "FR/Mirage", "EN/Mirage_en");
		
		/*======*/
		/*==GUERRE==*/
		// indices :
		// 0) chatiment
		// 1) cible prioritaire
		// 2) ordalie
		// 3) fatalite
		// 4) frenesie
		// 5) batisseur
		// 6) meteore
		
		// chatiment (tour)
		Evolution.evolutionGuerre[0] = new Evolution(CONSTANTES.TOURCHATIMENT, false,false, 200f, 3, null, CONSTANTES.GUERRE, CONSTANTES.TOUR, "EvoChatiment", 0, "FR/Chatiment", "EN/Chatiment_en");
		// cible prioritaire (sort)
		Evolution.evolutionGuerre[1] = new Evolution(CONSTANTES.POUVOIRCIPLEPRIO, false,false, 400f, 6, new int[1] {0}, CONSTANTES.GUERRE, CONSTANTES.POUVOIR, "", 1, "FR/CiblePrio", "EN/CiblePrio_en");	
		// ordalie (tour)
		Evolution.evolutionGuerre[2] = new Evolution(CONSTANTES.TOURORDALIE, false,false, 400f, 6, new int[1] {0}, CONSTANTES.GUERRE, CONSTANTES.TOUR, "", 1, "FR/Ordalie", "EN/Ordalie_en");
		// fatalite (tour)
		Evolution.evolutionGuerre[3] = new Evolution(CONSTANTES.TOURUNHOLYHANDGRENADE, false,false, 800f, 9, new int[1] {1}, CONSTANTES.GUERRE, CONSTANTES.TOUR, "", 2, "FR/Fatalite", "EN/Fatalite_en");
		// frenesie (sort)
		Evolution.evolutionGuerre[4] = new Evolution(CONSTANTES.POUVOIRFRENESIE, false,false, 800f, 9, new int[1] {2}, CONSTANTES.GUERRE, CONSTANTES.POUVOIR, "", 2, "FR/Frenesie", "EN/Frenesie_en");
		// batisseur (sort)
		Evolution.evolutionGuerre[5] = new Evolution(CONSTANTES.POUVOIRBATISSEUR, false,false, 1200f, 12, new int[2] {3, 4}, CONSTANTES.GUERRE, CONSTANTES.POUVOIR, "", 3, "FR/Batisseur", "EN/Batisseur_en");
		// meteore (sort)
		Evolution.evolutionGuerre[6] = new Evolution(CONSTANTES.POUVOIRMETEORE, false,false, 1600f, 15, new int[1] {5}, CONSTANTES.GUERRE, CONSTANTES.POUVOIR, "", 4, "FR/Meteore", "EN/Meteore_en");
		
		
		
	}
}

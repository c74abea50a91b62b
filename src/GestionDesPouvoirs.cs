/*
 * Turns this object's spell components on or off to match the powers chosen for the level. Start
 * copies the static lists from Pouvoir, disables the component for every known power, then enables
 * each one in the dock and passes it its slot index through SetIndice. ModifierPouvoir later sets
 * estSortActif for each dock slot.
 */
using UnityEngine;
using System;

[Serializable]
public class GestionDesPouvoirs : MonoBehaviour {
	// Liste des pouvoirs disponibles
	private Pouvoir[] listeDesPouvoirs;

	// LListe des pouvoirs de ce niveau
	private Pouvoir[] pouvoirsDuNiveau;
	
	// Use this for initialization
	public virtual void Start () {
		pouvoirsDuNiveau = Pouvoir.pouvoirsDock;
		listeDesPouvoirs = Pouvoir.mesPouvoirs;
		
		ActiverDesactiverPouvoirs();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	private String[] RecupererPouvoirsDuNiveau() {
		return null;
	}
	
	private void ActiverDesactiverPouvoirs(){	
		for (int i = 0; i < listeDesPouvoirs.Length; i++) {
			SortGeneriqueGeneral unSortPourCeNiveau = null;
			// The lookup is by type name string, so each power name must match a component on this
			// object.
			unSortPourCeNiveau = gameObject.GetComponent(listeDesPouvoirs[i].GetNom()) as SortGeneriqueGeneral;
			unSortPourCeNiveau.enabled = false;
		}
		
		for (int i = 0; i < pouvoirsDuNiveau.Length; i++) {
			// Null slots and slots with a null or empty name are skipped, and their spells stay
			// disabled.
			if(pouvoirsDuNiveau[i] != null && pouvoirsDuNiveau[i].GetNom() != null && pouvoirsDuNiveau[i].GetNom() != String.Empty) {
				SortGeneriqueGeneral unSortPourCeNiveau = null;
				unSortPourCeNiveau = gameObject.GetComponent(pouvoirsDuNiveau[i].GetNom()) as SortGeneriqueGeneral;
				unSortPourCeNiveau.enabled = true;
				// The index is the dock position, so an empty slot does not shift the numbers of
				// later slots.
				StartCoroutine(unSortPourCeNiveau.SetIndice(i));
			}
		}
	}
	
	// Permet de modifier un pouvoir
	public virtual void ModifierPouvoir(Pouvoir pouv) {
		for (int i = 0; i < pouvoirsDuNiveau.Length; i++) {
			if(pouvoirsDuNiveau[i] != null) {
				// A slot is marked active when it holds the given power or when its power reports
				// inactive, and every other slot is marked inactive.
				if(pouvoirsDuNiveau[i].GetNom() == pouv.GetNom() || !pouvoirsDuNiveau[i].EstActif()) {
					SortGeneriqueGeneral unSortPourCeNiveau = null;
					unSortPourCeNiveau = gameObject.GetComponent(pouvoirsDuNiveau[i].GetNom()) as SortGeneriqueGeneral;
					if(unSortPourCeNiveau)
						unSortPourCeNiveau.estSortActif = true;
				} else {
					SortGeneriqueGeneral unSortPourCeNiveau = null;
					unSortPourCeNiveau = gameObject.GetComponent(pouvoirsDuNiveau[i].GetNom()) as SortGeneriqueGeneral;
					unSortPourCeNiveau.estSortActif = false;
				}
			}
		}	
	}
}

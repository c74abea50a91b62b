/*
 * Fills in the scripted dialogue for each wave slot in the static Vague.mesVagues collection by
 * making one SetDialogue call per slot. Each call passes four arguments: an opening array of text
 * keys and its matching array of names, then a closing array of text keys and its own matching
 * array of names. Where a slot has no opening or no closing exchange, that pair is passed as two
 * nulls. This class keeps no state of its own, and every effect lands on the Vague objects, so
 * mesVagues must already hold those objects when Creer runs.
 */
using UnityEngine;

[System.Serializable]
public class CreationDialogues : MonoBehaviour
{

    /// <summary>
    /// This is a straight sequence of 41 assignments with no branching, and it returns true once
    /// the last call finishes. It reads Vague.mesVagues at indices 0 to 44, so that collection must
    /// be non-null and reach index 44. Otherwise the indexer throws before any later slot is
    /// filled, and the slots before the failing call are left already assigned. Calling Creer again
    /// re-issues the same arrays, because each call builds fresh array literals.
    /// </summary>
    public static bool Creer()
    {
        // Slot 0 receives nulls in all four positions, so no opening or closing dialogue is passed
        // for it. This is the only call here with no non-null argument.
        Vague.mesVagues[0].SetDialogue(null, null, null, null);
        // Slot 1 has no opening pair, only a closing one. Its five keys line up with five names by
        // position: for example, the third key, DialogueIle1Fin_texte3, sits at index 2, where the
        // name array holds Dialogue_NorsMedite. Every call in this method keeps each key array and
        // its name array at equal lengths. If a key is added without a matching name, the two
        // arrays fall out of step from that index onward.
        Vague.mesVagues[1].SetDialogue(null, null, new string[] {"DialogueIle1Fin_texte1", "DialogueIle1Fin_texte2", "DialogueIle1Fin_texte3",
        "DialogueIle1Fin_texte4", "DialogueIle1Fin_texte5"}, new string[] {"Dialogue_Pirate_carre", "Dialogue_Leth_carre",
        "Dialogue_NorsMedite", "Dialogue_lethColere", "Dialogue_Pirate_carre"});
        // Slot 2 is also closing-only, with 4 keys and 4 names. The last two names are identical,
        // which shows that a name may repeat across consecutive positions. Each line is still its
        // own key.
        Vague.mesVagues[2].SetDialogue(null, null, new string[] { "DialogueIle2Fin_texte1", "DialogueIle2Fin_texte2", "DialogueIle2Fin_texte3", "DialogueIle2Fin_texte4" },
        new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_LethEvil", "Dialogue_LethEvil"});
        // Slot 3 is the first slot with both pairs set. It has six opening keys with six names and
        // three closing keys with three names. The opening and closing pairs are independent, so
        // their lengths need not match each other. Only each key array and its own name array must
        // agree.
        Vague.mesVagues[3].SetDialogue(new string[] { "DialogueIle3Debut_texte1", "DialogueIle3Debut_texte2", "DialogueIle3Debut_texte3", "DialogueIle3Debut_texte4",
           "DialogueIle3Debut_texte5", "DialogueIle3Debut_texte6"}, new string[] { "Dialogue_Orcara_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Orcara_carre", 
           "Dialogue_Leth_carre", "Dialogue_NorsPossede" }, new string[] { "DialogueIle3Fin_texte1", "DialogueIle3Fin_texte2", "DialogueIle3Fin_texte3" },
           new string[] { "Dialogue_Orcara_carre", "Dialogue_Orcara_carre", "Dialogue_Orcara_carre"});
        // Slot 4 has three opening keys with three names and two closing keys with two names. The
        // key suffixes count up from 1 within each array, so the array index equals the suffix
        // number minus one.
        Vague.mesVagues[4].SetDialogue(new string[] { "DialogueIle4Debut_texte1", "DialogueIle4Debut_texte2", "DialogueIle4Debut_texte3" },
            new string[] { "Dialogue_Inquisiteur", "Dialogue_LethEvil", "Dialogue_Inquisiteur" }, new string[] { "DialogueIle4Fin_texte1", "DialogueIle4Fin_texte2" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Leth_carre"});
        // Slot 5 uses five entries in each of its four arrays. Several different names appear in
        // the closing pair, and position alone decides which name goes with which key.
        Vague.mesVagues[5].SetDialogue(new string[] { "DialogueIle5Debut_texte1", "DialogueIle5Debut_texte2", "DialogueIle5Debut_texte3", "DialogueIle5Debut_texte4", "DialogueIle5Debut_texte5"}, 
            new string[] {"Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_NorsMedite", "Dialogue_lethColere" }, 
            new string[] { "DialogueIle5Fin_texte1", "DialogueIle5Fin_texte2", "DialogueIle5Fin_texte3", "DialogueIle5Fin_texte4", "DialogueIle5Fin_texte5"},
            new string[] { "Dialogue_chefInquisition", "Dialogue_Leth_carre", "Dialogue_chefInquisition", "Dialogue_NorsColere", "Dialogue_Leth_carre"});
        // Slot 6 has five opening keys with five names and two closing keys with two names.
        // Dialogue_Démoniste contains a non-ASCII character. A lookup elsewhere has to match it
        // exactly, including the accented letter.
        Vague.mesVagues[6].SetDialogue(new string[] { "DialogueIle6Debut_texte1", "DialogueIle6Debut_texte2", "DialogueIle6Debut_texte3", "DialogueIle6Debut_texte4", "DialogueIle6Debut_texte5" },
            new string[] { "Dialogue_Groslapin", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Démoniste"}, new string[] { "DialogueIle6Fin_texte1", "DialogueIle6Fin_texte2" }, 
            new string[] { "Dialogue_NorsMedite", "Dialogue_Leth_carre" });
        // Slot 7 has four opening keys with four names, and its closing pair is passed as two
        // nulls. Nulls always come in pairs in this method: no call passes a key array alongside a
        // null name array, or the reverse.
        Vague.mesVagues[7].SetDialogue(new string[] { "DialogueIle7Debut_texte1", "DialogueIle7Debut_texte2", "DialogueIle7Debut_texte3", "DialogueIle7Debut_texte4"},
             new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_lethColere"}, null, null);
        // Slot 8 has four opening keys with four names and two closing keys with two names. The
        // opening names alternate between two values.
        Vague.mesVagues[8].SetDialogue(new string[] { "DialogueIle8Debut_texte1", "DialogueIle8Debut_texte2", "DialogueIle8Debut_texte3", "DialogueIle8Debut_texte4"},
             new string[] { "Dialogue_Inquisiteur", "Dialogue_Leth_carre", "Dialogue_Inquisiteur", "Dialogue_Leth_carre"}, new string[] { "DialogueIle8Fin_texte1", "DialogueIle8Fin_texte2"},
             new string[] {"Dialogue_Pirate_carre", "Dialogue_Leth_carre"});
        // Slot 9 has four opening entries and six closing entries. Both name arrays alternate
        // between the same two names, so inserting a line in the middle shifts the alternation for
        // every later position.
        Vague.mesVagues[9].SetDialogue(new string[] { "DialogueIle9Debut_texte1", "DialogueIle9Debut_texte2", "DialogueIle9Debut_texte3", "DialogueIle9Debut_texte4" },
            new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre" },
            new string[] { "DialogueIle9Fin_texte1", "DialogueIle9Fin_texte2", "DialogueIle9Fin_texte3", "DialogueIle9Fin_texte4", "DialogueIle9Fin_texte5", "DialogueIle9Fin_texte6"},
            new string[] { "Dialogue_Pirate_carre" , "Dialogue_Leth_carre"  ,  "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" , "Dialogue_Leth_carre"  });
        // Slot 10 has the longest opening here, with eight keys and eight alternating names. It is
        // followed by a two-entry closing pair.
        Vague.mesVagues[10].SetDialogue(new string[] { "DialogueIle10Debut_texte1", "DialogueIle10Debut_texte2", "DialogueIle10Debut_texte3", "DialogueIle10Debut_texte4",
            "DialogueIle10Debut_texte5", "DialogueIle10Debut_texte6", "DialogueIle10Debut_texte7", "DialogueIle10Debut_texte8"},
            new string[] { "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre" },
            new string[] { "DialogueIle10Fin_texte1", "DialogueIle10Fin_texte2" }, new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre" });
        // Slot 11 has a four-entry opening and a single-entry closing pair. One-element arrays are
        // used rather than nulls when there is exactly one closing line.
        Vague.mesVagues[11].SetDialogue(new string[] { "DialogueIle11Debut_texte1", "DialogueIle11Debut_texte2", "DialogueIle11Debut_texte3", "DialogueIle11Debut_texte4" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle11Fin_texte1"}, new string[] {"Dialogue_Leth_carre"});
        // Slot 12 has three opening entries and six closing entries. Its closing name array is not
        // strictly alternating: index 2 through index 4 repeat the same name three times.
        Vague.mesVagues[12].SetDialogue(new string[] { "DialogueIle12Debut_texte1", "DialogueIle12Debut_texte2", "DialogueIle12Debut_texte3" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre" }, new string[] { "DialogueIle12Fin_texte1", "DialogueIle12Fin_texte2", "DialogueIle12Fin_texte3", "DialogueIle12Fin_texte4", "DialogueIle12Fin_texte5", "DialogueIle12Fin_texte6" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Leth_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" });
        // Slot 13 has five opening entries and four closing entries. Index 3 of the opening pair
        // brings in a name used in no earlier slot.
        Vague.mesVagues[13].SetDialogue(new string[] { "DialogueIle13Debut_texte1", "DialogueIle13Debut_texte2", "DialogueIle13Debut_texte3", "DialogueIle13Debut_texte4", "DialogueIle13Debut_texte5" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Gobelin", "Dialogue_Leth_carre" }, new string[] { "DialogueIle13Fin_texte1", "DialogueIle13Fin_texte2", "DialogueIle13Fin_texte3", "DialogueIle13Fin_texte4" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" });
        // Slot 14 has seven opening entries and four closing entries. Indices 3 and 4 of the
        // opening name array repeat the same value.
        Vague.mesVagues[14].SetDialogue(new string[] { "DialogueIle14Debut_texte1", "DialogueIle14Debut_texte2", "DialogueIle14Debut_texte3", "DialogueIle14Debut_texte4", "DialogueIle14Debut_texte5" , "DialogueIle14Debut_texte6" , "DialogueIle14Debut_texte7" },
            new string[] { "Dialogue_Gobelin", "Dialogue_Leth_carre", "Dialogue_Gobelin", "Dialogue_Leth_carre", "Dialogue_Leth_carre", "Dialogue_Gobelin", "Dialogue_Leth_carre" }, new string[] { "DialogueIle14Fin_texte1", "DialogueIle14Fin_texte2", "DialogueIle14Fin_texte3", "DialogueIle14Fin_texte4" },
            new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Gobelin", "Dialogue_Leth_carre" });
        // Slot 15 has a six-entry opening pair and nulls for closing, like slots 7, 23 and 24.
        Vague.mesVagues[15].SetDialogue(new string[] { "DialogueIle15Debut_texte1", "DialogueIle15Debut_texte2", "DialogueIle15Debut_texte3", "DialogueIle15Debut_texte4", "DialogueIle15Debut_texte5" , "DialogueIle15Debut_texte6" },
            new string[] { "Dialogue_Shaman", "Dialogue_Pirate_carre", "Dialogue_Shaman", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Shaman" }, null, null);
        // Slot 16 has five opening entries and two closing entries, each key array paired with an
        // equal-length name array.
        Vague.mesVagues[16].SetDialogue(new string[] { "DialogueIle16Debut_texte1", "DialogueIle16Debut_texte2", "DialogueIle16Debut_texte3", "DialogueIle16Debut_texte4", "DialogueIle16Debut_texte5" },
            new string[] { "Dialogue_Orcara_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Orcara_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle16Fin_texte1", "DialogueIle16Fin_texte2" }, 
            new string[] {"Dialogue_Orcara_carre", "Dialogue_Leth_carre"});
        // Slot 17 has seven opening entries that alternate between two names, starting and ending
        // with the same one. Its closing pair holds one entry each.
        Vague.mesVagues[17].SetDialogue(new string[] { "DialogueIle17Debut_texte1", "DialogueIle17Debut_texte2", "DialogueIle17Debut_texte3", "DialogueIle17Debut_texte4" , "DialogueIle17Debut_texte5" , "DialogueIle17Debut_texte6" , "DialogueIle17Debut_texte7" },
            new string[] { "Dialogue_Shaman", "Dialogue_Leth_carre", "Dialogue_Shaman", "Dialogue_Leth_carre", "Dialogue_Shaman", "Dialogue_Leth_carre", "Dialogue_Shaman" }, 
            new string[] { "DialogueIle17Fin_texte1" }, new string[] {"Dialogue_Pirate_carre"});
        // Slot 18 has the shortest non-null opening here, with two keys and two names, and a
        // single closing entry.
        Vague.mesVagues[18].SetDialogue(new string[] { "DialogueIle18Debut_texte1", "DialogueIle18Debut_texte2" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle18Fin_texte1" }, 
            new string[] { "Dialogue_Pirate_carre"});
        // Slot 19 has six opening entries and four closing entries. The last opening name differs
        // from the alternation used in the first five positions.
        Vague.mesVagues[19].SetDialogue(new string[] { "DialogueIle19Debut_texte1", "DialogueIle19Debut_texte2", "DialogueIle19Debut_texte3" , "DialogueIle19Debut_texte4" , "DialogueIle19Debut_texte5" , "DialogueIle19Debut_texte6" },
            new string[] { "Dialogue_Gobelin", "Dialogue_Leth_carre", "Dialogue_Gobelin", "Dialogue_Leth_carre", "Dialogue_Gobelin" , "Dialogue_Pirate_carre" }, 
            new string[] { "DialogueIle19Fin_texte1", "DialogueIle19Fin_texte2", "DialogueIle19Fin_texte3", "DialogueIle19Fin_texte4" }, 
            new string[] { "Dialogue_Pirate_carre" , "Dialogue_Leth_carre"  ,  "Dialogue_Pirate_carre" , "Dialogue_Leth_carre"});
        // Slot 20 has six opening entries and the longest closing list so far, seven entries. Its
        // closing names draw on several variants, in order, one per key.
        Vague.mesVagues[20].SetDialogue(new string[] { "DialogueIle20Debut_texte1", "DialogueIle20Debut_texte2", "DialogueIle20Debut_texte3", "DialogueIle20Debut_texte4", "DialogueIle20Debut_texte5" , "DialogueIle20Debut_texte6" },
            new string[] { "Dialogue_NorsMedite", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre" }, 
            new string[] { "DialogueIle20Fin_texte1", "DialogueIle20Fin_texte2", "DialogueIle20Fin_texte3", "DialogueIle20Fin_texte4" , "DialogueIle20Fin_texte5" , "DialogueIle20Fin_texte6", "DialogueIle20Fin_texte7" }, 
            new string[] { "Dialogue_Leth_carre" , "Dialogue_NorsColere"  ,  "Dialogue_lethColere" , "Dialogue_NorsPossede" , "Dialogue_lethColere" , "Dialogue_NorsPossede", "Dialogue_LethEvil" });
        // Slot 21 repeats the eight-entry alternating opening shape used at slot 10, with its own
        // keys, followed by three closing entries.
        Vague.mesVagues[21].SetDialogue(new string[] { "DialogueIle21Debut_texte1", "DialogueIle21Debut_texte2", "DialogueIle21Debut_texte3", "DialogueIle21Debut_texte4", "DialogueIle21Debut_texte5", "DialogueIle21Debut_texte6", "DialogueIle21Debut_texte7", "DialogueIle21Debut_texte8" },
            new string[] { "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre" },
            new string[] { "DialogueIle21Fin_texte1", "DialogueIle21Fin_texte2", "DialogueIle21Fin_texte3" }, new string[] { "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Leth_carre" });
        // Slot 22 has four entries in every one of its four arrays, alternating between the same
        // two names in both pairs.
        Vague.mesVagues[22].SetDialogue(new string[] { "DialogueIle22Debut_texte1", "DialogueIle22Debut_texte2", "DialogueIle22Debut_texte3", "DialogueIle22Debut_texte4"},
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle22Fin_texte1", "DialogueIle22Fin_texte2", "DialogueIle22Fin_texte3", "DialogueIle22Fin_texte4" },
            new string[] { "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Leth_carre"  , "Dialogue_Pirate_carre"  });
        // Slot 23 has three opening entries and null closing arrays.
        Vague.mesVagues[23].SetDialogue(new string[] { "DialogueIle23Debut_texte1", "DialogueIle23Debut_texte2", "DialogueIle23Debut_texte3"},
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre" }, null, null);
        // Slot 24 has eight opening entries and null closing arrays. Indices 5 and 6 of the name
        // array hold the same value, which breaks the alternation seen elsewhere in the array.
        Vague.mesVagues[24].SetDialogue(new string[] { "DialogueIle24Debut_texte1", "DialogueIle24Debut_texte2", "DialogueIle24Debut_texte3", "DialogueIle24Debut_texte4", "DialogueIle24Debut_texte5", "DialogueIle24Debut_texte6", "DialogueIle24Debut_texte7", "DialogueIle24Debut_texte8" },
            new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre",  "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, null, null);
        // Slot 25 has five opening entries and three closing entries. The closing names are three
        // different values, matched by position.
        Vague.mesVagues[25].SetDialogue(new string[] { "DialogueIle25Debut_texte1", "DialogueIle25Debut_texte2", "DialogueIle25Debut_texte3", "DialogueIle25Debut_texte4", "DialogueIle25Debut_texte5" },
            new string[] { "Dialogue_Orcara_carre", "Dialogue_Leth_carre", "Dialogue_Orcara_carre", "Dialogue_Leth_carre", "Dialogue_Orcara_carre" }, new string[] { "DialogueIle25Fin_texte1", "DialogueIle25Fin_texte2", "DialogueIle25Fin_texte3" },
            new string[] { "Dialogue_Orcara_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" });
        // Slot 26 has six opening entries, with the same name at indices 2, 3 and 4, and two
        // closing entries.
        Vague.mesVagues[26].SetDialogue(new string[] { "DialogueIle26Debut_texte1", "DialogueIle26Debut_texte2", "DialogueIle26Debut_texte3", "DialogueIle26Debut_texte4", "DialogueIle26Debut_texte5", "DialogueIle26Debut_texte6"  },
            new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Pirate_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre"}, new string[] { "DialogueIle26Fin_texte1", "DialogueIle26Fin_texte2"},
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre"});
        // Slot 27 has six opening entries and four closing entries. A new name takes the even
        // positions of the opening array and the odd positions of the closing array.
        Vague.mesVagues[27].SetDialogue(new string[] { "DialogueIle27Debut_texte1", "DialogueIle27Debut_texte2", "DialogueIle27Debut_texte3", "DialogueIle27Debut_texte4", "DialogueIle27Debut_texte5", "DialogueIle27Debut_texte6" },
            new string[] { "Dialogue_Elfe", "Dialogue_Pirate_carre", "Dialogue_Elfe", "Dialogue_Leth_carre", "Dialogue_Elfe", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle27Fin_texte1", "DialogueIle27Fin_texte2", "DialogueIle27Fin_texte3", "DialogueIle27Fin_texte4"},
            new string[] { "Dialogue_Leth_carre", "Dialogue_Elfe", "Dialogue_Leth_carre", "Dialogue_Elfe" });
        // Slot 28 has four opening entries and a single closing entry.
        Vague.mesVagues[28].SetDialogue(new string[] { "DialogueIle28Debut_texte1", "DialogueIle28Debut_texte2", "DialogueIle28Debut_texte3", "DialogueIle28Debut_texte4" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle28Fin_texte1" },
            new string[] { "Dialogue_Leth_carre" });
        // Slot 29 has four opening entries and five closing entries, each alternating between two
        // names.
        Vague.mesVagues[29].SetDialogue(new string[] { "DialogueIle29Debut_texte1", "DialogueIle29Debut_texte2", "DialogueIle29Debut_texte3", "DialogueIle29Debut_texte4" },
            new string[] { "Dialogue_Elfe", "Dialogue_Leth_carre", "Dialogue_Elfe", "Dialogue_Leth_carre" }, new string[] { "DialogueIle29Fin_texte1", "DialogueIle29Fin_texte2", "DialogueIle29Fin_texte3", "DialogueIle29Fin_texte4", "DialogueIle29Fin_texte5" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre" });
        // Slot 30 has seven opening entries and seven closing entries. The three middle closing
        // positions share one name.
        Vague.mesVagues[30].SetDialogue(new string[] { "DialogueIle30Debut_texte1", "DialogueIle30Debut_texte2", "DialogueIle30Debut_texte3", "DialogueIle30Debut_texte4", "DialogueIle30Debut_texte5", "DialogueIle30Debut_texte6" , "DialogueIle30Debut_texte7" },
            new string[] { "Dialogue_chefInquisition", "Dialogue_Leth_carre", "Dialogue_chefInquisition", "Dialogue_Leth_carre", "Dialogue_chefInquisition", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, 
            new string[] { "DialogueIle30Fin_texte1", "DialogueIle30Fin_texte2" , "DialogueIle30Fin_texte4" , "DialogueIle30Fin_texte5", "DialogueIle30Fin_texte6", "DialogueIle30Fin_texte7" , "DialogueIle30Fin_texte8"},
            new string[] { "Dialogue_Leth_carre", "Dialogue_chefInquisition", "Dialogue_chefInquisition", "Dialogue_chefInquisition" , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Leth_carre" });
        // From here on, the calls are not in index order: 34, 32, 33, 31, 35, 37, 41, 42, 43, 44.
        // No index is written twice in this method, so no later call here replaces an array set by
        // an earlier one, whatever order the statements run in.
        Vague.mesVagues[34].SetDialogue(new string[] { "DialogueIle31Debut_texte1", "DialogueIle31Debut_texte2", "DialogueIle31Debut_texte3", "DialogueIle31Debut_texte4" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle31Fin_texte1", "DialogueIle31Fin_texte2", "DialogueIle31Fin_texte3" , "DialogueIle31Fin_texte4" },
            new string[] { "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  });
        // Slot 32 has four opening entries and six closing entries, each paired by position with
        // an equal-length name array.
        Vague.mesVagues[32].SetDialogue(new string[] { "DialogueIle32Debut_texte1", "DialogueIle32Debut_texte2", "DialogueIle32Debut_texte3", "DialogueIle32Debut_texte4" },
            new string[] { "Dialogue_Agent", "Dialogue_Pirate_carre", "Dialogue_Agent", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle32Fin_texte1", "DialogueIle32Fin_texte2", "DialogueIle32Fin_texte3", "DialogueIle32Fin_texte4", "DialogueIle32Fin_texte5", "DialogueIle32Fin_texte6" },
           new string[] { "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" ,   "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" });
        // Slot 33 has four opening entries and three closing entries.
        Vague.mesVagues[33].SetDialogue(new string[] { "DialogueIle33Debut_texte1", "DialogueIle33Debut_texte2", "DialogueIle33Debut_texte3", "DialogueIle33Debut_texte4" },
            new string[] { "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle33Fin_texte1", "DialogueIle33Fin_texte2", "DialogueIle33Fin_texte3" },
            new string[] { "Dialogue_Leth_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Leth_carre" });
        // Slot 31 has five opening entries and three closing entries. Indices 1 to 3 of the
        // opening name array share one value, and all three closing names are the same.
        Vague.mesVagues[31].SetDialogue(new string[] { "DialogueIle34Debut_texte1", "DialogueIle34Debut_texte2", "DialogueIle34Debut_texte3", "DialogueIle34Debut_texte4", "DialogueIle34Debut_texte5" },
            new string[] { "Dialogue_Agent", "Dialogue_Esprit", "Dialogue_Esprit", "Dialogue_Esprit", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle34Fin_texte1", "DialogueIle34Fin_texte2", "DialogueIle34Fin_texte3"},
           new string[] { "Dialogue_Leth_carre" , "Dialogue_Leth_carre"  ,  "Dialogue_Leth_carre" });
        // Slot 35 has five opening entries and five closing entries. The final closing position
        // uses a different name from the alternation before it.
        Vague.mesVagues[35].SetDialogue(new string[] { "DialogueIle35Debut_texte1", "DialogueIle35Debut_texte2", "DialogueIle35Debut_texte3", "DialogueIle35Debut_texte4" , "DialogueIle35Debut_texte5" },
            new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre" }, new string[] { "DialogueIle35Fin_texte1", "DialogueIle35Fin_texte2", "DialogueIle35Fin_texte3", "DialogueIle35Fin_texte4" , "DialogueIle35Fin_texte5"},
           new string[] { "Dialogue_Pirate_carre" , "Dialogue_Leth_carre"  ,  "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" , "Dialogue_NorsPossede" });
        // Slot 37 comes right after slot 35, and index 36 receives no call in this method. Slot 37
        // itself gets four opening entries and two closing entries.
        Vague.mesVagues[37].SetDialogue(new string[] { "DialogueIle37Debut_texte1", "DialogueIle37Debut_texte2", "DialogueIle37Debut_texte3", "DialogueIle37Debut_texte4" },
            new string[] { "Dialogue_Pirate_carre", "Dialogue_Leth_carre", "Dialogue_Pirate_carre", "Dialogue_Leth_carre" }, new string[] { "DialogueIle37Fin_texte1", "DialogueIle37Fin_texte2"},
            new string[] { "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" });
        // Slot 41 is next, and indices 38, 39 and 40 get no call here. It has eight opening
        // entries, the last with a name used nowhere else in this method, and five closing
        // entries.
        Vague.mesVagues[41].SetDialogue(new string[] { "DialogueIle41Debut_texte1", "DialogueIle41Debut_texte2", "DialogueIle41Debut_texte3", "DialogueIle41Debut_texte4" , 
            "DialogueIle41Debut_texte5" , "DialogueIle41Debut_texte6" , "DialogueIle41Debut_texte7" , "DialogueIle41Debut_texte8"},
            new string[] { "Dialogue_Gobelin_Lunettes", "Dialogue_Pirate_carre", "Dialogue_Gobelin_Lunettes", "Dialogue_Pirate_carre", "Dialogue_Gobelin_Lunettes", "Dialogue_Pirate_carre", "Dialogue_Gobelin_Lunettes", "Dialogue_Foule" },
             new string[] { "DialogueIle41Fin_texte1", "DialogueIle41Fin_texte2", "DialogueIle41Fin_texte3", "DialogueIle41Fin_texte4" , "DialogueIle41Fin_texte5"},
            new string[] { "Dialogue_Pirate_carre" , "Dialogue_Leth_carre"  ,  "Dialogue_Pirate_carre" , "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" });
        // Slot 42 has eight opening entries, mostly one name with another at indices 4 and 6. It
        // closes with three entries that all share a single name.
        Vague.mesVagues[42].SetDialogue(new string[] { "DialogueIle42Debut_texte1", "DialogueIle42Debut_texte2", "DialogueIle42Debut_texte3", "DialogueIle42Debut_texte4" , "DialogueIle42Debut_texte5" , "DialogueIle42Debut_texte6" , "DialogueIle42Debut_texte7" , "DialogueIle42Debut_texte8"},
            new string[] { "Dialogue_chefInquisition", "Dialogue_chefInquisition", "Dialogue_chefInquisition", "Dialogue_chefInquisition", "Dialogue_Leth_carre", "Dialogue_chefInquisition", "Dialogue_Leth_carre", "Dialogue_chefInquisition" }, new string[] { "DialogueIle42Fin_texte1", "DialogueIle42Fin_texte2", "DialogueIle42Fin_texte3"},
            new string[] { "Dialogue_Leth_carre" , "Dialogue_Leth_carre"  , "Dialogue_Leth_carre"});
        // Slot 43 has three opening entries with three different names and three closing entries
        // with identical names.
        Vague.mesVagues[43].SetDialogue(new string[] { "DialogueIle43Debut_texte1", "DialogueIle43Debut_texte2", "DialogueIle43Debut_texte3"},
            new string[] { "Dialogue_Spiderina", "Dialogue_Pirate_carre", "Dialogue_Leth_carre"}, new string[] { "DialogueIle43Fin_texte1", "DialogueIle43Fin_texte2", "DialogueIle43Fin_texte3"},
            new string[] { "Dialogue_Pirate_carre" , "Dialogue_Pirate_carre"  , "Dialogue_Pirate_carre"});
        // Slot 44 is the highest index touched, which is why mesVagues must reach index 44. Its
        // eight closing keys use two-digit suffixes, 01 to 08, unlike the single-digit suffixes
        // elsewhere. Any code that builds or checks these keys must use that exact spelling.
        Vague.mesVagues[44].SetDialogue(new string[] { "DialogueIle44Debut_texte1", "DialogueIle44Debut_texte2", "DialogueIle44Debut_texte3", "DialogueIle44Debut_texte4"},
            new string[] { "Dialogue_C2PN", "Dialogue_Leth_carre", "Dialogue_C2PN", "Dialogue_Pirate_carre"}, new string[] { "DialogueIle44Fin_texte01", 
            "DialogueIle44Fin_texte02", "DialogueIle44Fin_texte03", "DialogueIle44Fin_texte04", "DialogueIle44Fin_texte05", "DialogueIle44Fin_texte06", "DialogueIle44Fin_texte07", "DialogueIle44Fin_texte08"},
            new string[] { "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" , "Dialogue_Leth_carre" , "Dialogue_Pirate_carre" });
        // The result is a constant true. The method has no failure path of its own: any problem
        // surfaces as an exception from indexing mesVagues or from SetDialogue, not as a false
        // return.
        return true;
    }

}

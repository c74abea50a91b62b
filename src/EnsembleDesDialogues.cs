using System;
using UnityEngine;

[Serializable]
public class EnsembleDesDialogues : MonoBehaviour {

	// on a un etat par vague pour les dialogues de debut et de fin
	[NonSerialized]
	public static bool[] etatDialoguesParDebutSceneJoue = new bool[CONSTANTES.NOMBREVAGUES];     // true | false
    [NonSerialized]
    public static bool[] etatDialoguesParFinSceneJoue = new bool[CONSTANTES.NOMBREVAGUES];     // true | false

    /// <summary>
    /// Fixed slots for map, evolution, seed, preparation and TDP screen dialogues. They presumably
    /// index a dialogue table outside the per-wave arrays.
    /// </summary>
    [NonSerialized]
    public static int indiceDialogueEcranCarte1 = 35;
    [NonSerialized]
    public static int indiceDialogueEcranCarte2 = 36;
    [NonSerialized]
    public static int indiceDialogueEcranCarte = 37;
    [NonSerialized]
    public static int indiceDialogueEcranEvos1 = 38;
    [NonSerialized]
    public static int indiceDialogueEcranEvos = 39;
    [NonSerialized]
    public static int indiceDialogueEcranGraines = 40;
    [NonSerialized]
    public static int indiceDialogueEcranPrepa = 41;
    [NonSerialized]
    public static int indiceDialogueTDP1 = 42;
    [NonSerialized]
    public static int indiceDialogueTDP2 = 43;
    [NonSerialized]
    public static int indiceDialogueTDP3 = 44;


    // Use this for initialization
    public virtual void Start () {
		// This loops up to NOMBRESCENESJOUABLES while the arrays are sized NOMBREVAGUES, so both
		// constants must allow every index used.
		for(int i = 0; i < CONSTANTES.NOMBRESCENESJOUABLES; i++){
			etatDialoguesParDebutSceneJoue[i] = false;
			etatDialoguesParFinSceneJoue[i] = false;
			
		}
	}

    public virtual void Update()
    {
    }

    /// <summary>
    /// Marks the start or end dialogue of the attacked island's wave as played. Any other string is
    /// ignored.
    /// </summary>
    public static void JouerDialogue( string debutOuFin ){

		int indice = DeterminerIndice();

        if( debutOuFin == CONSTANTES.DIALOGUEDEBUT)
        {
            etatDialoguesParDebutSceneJoue[indice] = true;
        }
        else if (debutOuFin == CONSTANTES.DIALOGUEFIN)
        {
            etatDialoguesParFinSceneJoue[indice] = true;
        }

	}

    /// <summary>
    /// Any value other than the start or end constant reads as not played.
    /// </summary>
    public static bool EstDialogueJoue( string debutOuFin) // permet de regarder si on a joué un dialogue au début d'une vague OU a la fin d'une vague
    {
        int indice = DeterminerIndice();
        if( debutOuFin == CONSTANTES.DIALOGUEDEBUT)
        {
            return etatDialoguesParDebutSceneJoue[indice];
        }
        else if(debutOuFin == CONSTANTES.DIALOGUEFIN)
        {
            return etatDialoguesParFinSceneJoue[indice];
        }
        return false;
    }


    // détermine l'indice de la vague par rapport à son nom, pour avoir le bon elt dans les tableaux.
    private static int DeterminerIndice()
    {
        return Vague.GetIndiceWithNom(Ile.ileAttaquee.GetVague());
    }


}

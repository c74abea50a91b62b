/*
 * Static helpers pass dialogue lines and speaker icons to one GUIDialogue component, which is
 * looked up by object name when the class first initialises, and then start or stop its display.
 */
using System;
using UnityEngine;



public static class Dialogue
{

    [NonSerialized]
    private static GUIDialogue scriptDialogue =  (GUIDialogue)GameObject.Find(CONSTANTES.GUITEXTPERSO).GetComponent(typeof(GUIDialogue) );

    public static void SetDialogues(string[] nouveauTexte)
    {
        scriptDialogue.texteAAfficher = nouveauTexte;

    }

    public static void SetIconesParleurs(Texture2D[] nouveauIcone)
    {
        scriptDialogue.iconeParleur = nouveauIcone;

    }

    public static void LancerDialogue()
    {
        scriptDialogue.ActiverDialogue();
    }

    public static void StopperDialogue()
    {
        scriptDialogue.DesactiverDialogue();
    }

    /// <summary>
    /// True while the component reports that it has not finished showing its text.
    /// </summary>
    public static bool EstDialogueAffiche()
    {
        return ! scriptDialogue.GetFinafficherTexte();
    }

}

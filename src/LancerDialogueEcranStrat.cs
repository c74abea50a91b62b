/*
 * Starts the strategy screen's opening dialogue after a half-second delay, but only when
 * texteAvantNiveau is set, the attacked island is the current one and Joueurs reports no strategy
 * dialogue running. Otherwise it stops any dialogue.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class LancerDialogueEcranStrat : MonoBehaviour
{
	public bool texteAvantNiveau = false;
	public string[] texteAAfficherDebut;
	public Texture2D[] iconeParleurDebut;
	private bool estLance;
	
	public virtual void Start ()
	{
		estLance = false;
		if(texteAvantNiveau && Ile.ileAttaquee.GetNom() == Ile.ileActuelle.GetNom() && !Joueurs.EstDialogueStratLance())
			StartCoroutine(LancerDialogue());
		else
			Dialogue.StopperDialogue();
	}
	

	private IEnumerator LancerDialogue ()
	{
		// The dialogue is marked as played before it runs, so coming back to this scene does not
		// replay it.
		if(!EnsembleDesDialogues.EstDialogueJoue(CONSTANTES.DIALOGUEDEBUT)){
			EnsembleDesDialogues.JouerDialogue(CONSTANTES.DIALOGUEDEBUT);
			Dialogue.SetDialogues(texteAAfficherDebut);
			Dialogue.SetIconesParleurs(iconeParleurDebut);
			// Lines and speaker icons are set before the wait, so the dialogue already has its
			// content when LancerDialogue runs half a second later.
			yield return new WaitForSeconds(.5f);
			Dialogue.LancerDialogue();
		}
	}
}

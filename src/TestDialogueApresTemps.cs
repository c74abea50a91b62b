/*
 * Ten seconds after start, passes the inspector-set lines and speaker icons to Dialogue, then
 * starts the dialogue.
 */
using System.Collections;

[System.Serializable]
public class TestDialogueApresTemps : UnityEngine.MonoBehaviour
{
		public string[] texteAAfficher;
		
		public UnityEngine.Texture2D[] iconeParleur;
		
		public virtual IEnumerator Start()
		{
			yield return new UnityEngine.WaitForSeconds(10);
			Dialogue.SetDialogues(texteAAfficher);
			Dialogue.SetIconesParleurs(iconeParleur);
			Dialogue.LancerDialogue();
		}
}

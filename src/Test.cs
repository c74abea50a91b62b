/*
 * Finds the translation object named by CONSTANTES.TRAD, waits 0.1 seconds, then looks up the
 * "pouet" text and keeps it only locally.
 */
using System.Collections;

[System.Serializable]
public class Test : UnityEngine.MonoBehaviour
{
		private UnityEngine.GameObject objetTranslate;
		private LanguageManager scriptTrad;
		
		public virtual IEnumerator Start()
		{
			objetTranslate = UnityEngine.GameObject.Find(CONSTANTES.TRAD);
			scriptTrad = objetTranslate.GetComponent(typeof( LanguageManager)) as LanguageManager;
			yield return new UnityEngine.WaitForSeconds(0.1F);
			string test = scriptTrad.GetTextValue( "pouet");
		}
}

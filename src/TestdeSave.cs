/// <summary>
/// Caches the MonScriptDeSauvegarde component from the same object when it starts; Update checks
/// the "enter" key each frame.
/// </summary>
[System.Serializable]
public class TestdeSave : UnityEngine.MonoBehaviour
{
		private MonScriptDeSauvegarde monScriptDeSauvegarde;
		
		public virtual void Start()
		{
			monScriptDeSauvegarde = gameObject.GetComponent(typeof( MonScriptDeSauvegarde)) as MonScriptDeSauvegarde;
		}
		
		public virtual void Update()
		{
			if (UnityEngine.Input.GetKeyDown("enter"))
			{
			}
		}
}

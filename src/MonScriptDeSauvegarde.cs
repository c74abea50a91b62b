/// <summary>
/// An empty component; TestdeSave fetches it with GetComponent but calls nothing on it.
/// </summary>
[System.Serializable]
public class MonScriptDeSauvegarde : UnityEngine.MonoBehaviour
{
}

/// <summary>
/// A component with an inspector-set speed and empty Start and Update methods.
/// </summary>
[System.Serializable]
public class testCursor : UnityEngine.MonoBehaviour
{
		public float speed;
		
		public virtual void Start()
		{
		}
		
		public virtual void Update()
		{
		}
}

/// <summary>
/// Fades this object's material alpha from 1 to 0 over one second and back, ping-ponging, by having
/// iTween call SetAlpha with each interpolated value.
/// </summary>
[System.Serializable]
public class ITweenTest : UnityEngine.MonoBehaviour
{
		public virtual void Start()
		{
			var hash = iTween.Hash("from", 1F, "to", 0F, "easetype", "linear", "time", 1F, "onupdate", "SetAlpha", "loopType", "pingPong", "includechildren", true);
			iTween.ValueTo(gameObject, hash);
		}
		
		public virtual void Update()
		{
		}
		
		private void SetAlpha(float newAlpha)
		{
			if (gameObject.GetComponent(typeof( UnityEngine.MeshRenderer)) as UnityEngine.MeshRenderer)
			{
				var color = renderer.material.color;
				color.a = newAlpha;
				renderer.material.color = color;
			}
		}
}

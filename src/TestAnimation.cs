/*
 * Prints the speed of the "Actionpermanente" animation state every frame, and after four seconds
 * Start sets that speed to 5.
 */
using System.Collections;

[System.Serializable]
public class TestAnimation : UnityEngine.MonoBehaviour
{
		public virtual IEnumerator Start()
		{
			UnityEngine.MonoBehaviour.print(animation["Actionpermanente"].speed);
			yield return new UnityEngine.WaitForSeconds(4);
			animation["Actionpermanente"].speed = 5F;
		}
		
		public virtual void Update()
		{
			UnityEngine.MonoBehaviour.print(animation["Actionpermanente"].speed);
		}
}

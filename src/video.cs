/*
 * Plays a movie on this object's material and, when playback ends, loads the next scene by build
 * index; pressing Escape loads that scene right away.
 */
using System.Collections;

[System.Serializable]
public class video : UnityEngine.MonoBehaviour
{
		public UnityEngine.MovieTexture movTexture;
		
		public virtual IEnumerator Start()
		{
			renderer.material.mainTexture = movTexture;
			movTexture.Play();
			while (movTexture.isPlaying)
				yield return null;
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
		}
		
		public virtual void Update()
		{
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
		}
}

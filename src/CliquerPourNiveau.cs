/*
 * Shows a full-screen image chosen by the current language and leaves for the menu scene after a
 * set delay, or sooner on any key press, which also opens a web page.
 */
using System;

[System.Serializable]
public class CliquerPourNiveau : UnityEngine.MonoBehaviour
{
	public float tempsAvantChangementDeScene;

	private UnityEngine.Texture2D image;

	public UnityEngine.Texture2D imageFR;

	public UnityEngine.Texture2D imageEN;

	private UnityEngine.MeshRenderer monRenderer;

	public CliquerPourNiveau()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// Any language other than "fr" falls back to the English image.
		bool francais = LanguageManager.Instance.language == "fr";
		if (francais)
		{
			this.image = this.imageFR;
		}
		else
		{
			this.image = this.imageEN;
		}

		// If no key is pressed first, the menu loads after tempsAvantChangementDeScene seconds.
		yield return new UnityEngine.WaitForSeconds(this.tempsAvantChangementDeScene);
		UnityEngine.Application.LoadLevel(CONSTANTES.NOMSCENEMENU);
	}

	public virtual void Update()
	{
		if (UnityEngine.Input.anyKeyDown == true)
		{
			UnityEngine.Application.OpenURL("http://www.gamestudio.example");
			UnityEngine.Application.LoadLevel(CONSTANTES.NOMSCENEMENU);
		}
	}

	public virtual void OnGUI()
	{
		UnityEngine.Matrix4x4 anciennement = UnityEngine.GUI.matrix;
		// Maps a 1280x720 virtual canvas onto the screen; for example, 1920x1080 gives factors of
		// 1.5 and 1.5, so the rect below fills the screen. The previous matrix is restored
		// afterwards.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / 1280f, UnityEngine.Screen.height / 720f, 1f));
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 1280, 720), this.image, UnityEngine.ScaleMode.ScaleToFit, true, 0);
		UnityEngine.GUI.matrix = anciennement;
	}

	public virtual void Main()
	{
	}
}

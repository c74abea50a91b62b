using System;
using UnityEngine;

[Serializable]
public class TestScrollView : MonoBehaviour
{
	public Texture2D textureFond;

	private Vector2 scrollPosition = Vector2.zero;

	private Rect windowRect = new Rect((float)20, (float)20, (float)120, (float)50);

	public float vitesseScrolling;

	public int bordure = 50;

	private float hauteurDuScroll;

	private float hauteurEcran;

	private float largeurEcran;

	private float hauteurPartieHaut;

	public GUISkin guiSkin;

	public virtual void Start()
	{
		// Screen size is fixed to the 1280x720 virtual resolution, so edge scrolling compares raw
		// mouse pixels against it; on other resolutions the right and top edges land elsewhere.
		hauteurEcran = 720f;
		largeurEcran = 1280f;
		hauteurDuScroll = hauteurEcran;
		hauteurPartieHaut = 100f;
	}

	public virtual void LateUpdate()
	{
		if (!(Input.mousePosition.x >= 0f + (float)bordure))
		{
			scrollPosition = new Vector2(scrollPosition.x - vitesseScrolling, scrollPosition.y);
		}

		if (!(Input.mousePosition.y >= 0f + (float)bordure))
		{
			scrollPosition = new Vector2(scrollPosition.x, scrollPosition.y + vitesseScrolling);
		}

		if (!(Input.mousePosition.x <= largeurEcran - (float)bordure))
		{
			scrollPosition = new Vector2(scrollPosition.x + vitesseScrolling, scrollPosition.y);
		}

		if (!(Input.mousePosition.y <= hauteurEcran - (float)bordure))
		{
			scrollPosition = new Vector2(scrollPosition.x, scrollPosition.y - vitesseScrolling);
		}
	}

	public virtual void OnGUI()
	{
		Matrix4x4 matrix = GUI.matrix;
		// Maps 1280x720 GUI coordinates onto the actual screen; e.g. at 1920x1080 both axes scale
		// by 1.5.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1280f, (float)Screen.height / 720f, 1f));
		GUI.skin = guiSkin;
		GUI.BeginGroup(new Rect((float)0, (float)0, largeurEcran, 720f));
		// BeginScrollView clamps the returned position to the content, so edge scrolling cannot
		// drift past the map borders.
		scrollPosition = GUI.BeginScrollView(new Rect((float)0, (float)0, largeurEcran, 720f), scrollPosition, new Rect((float)0, (float)0, (float)3555, (float)2700));
		GUI.DrawTexture(new Rect((float)0, (float)0, (float)3555, (float)2700), textureFond);
		// Rectangles are in map coordinates; the label only shows whether DansChampDeVision passes
		// for each zone.
		if (DansChampDeVision(new Rect((float)156, (float)303, (float)254, (float)284)))
		{
			GUI.Button(new Rect((float)156, (float)303, (float)254, (float)284), "hap");
		}
		else
		{
			GUI.Button(new Rect((float)156, (float)303, (float)254, (float)284), "haaap");
		}

		if (DansChampDeVision(new Rect((float)208, (float)630, (float)310, (float)160)))
		{
			GUI.Button(new Rect((float)208, (float)630, (float)310, (float)160), "hep");
		}
		else
		{
			GUI.Button(new Rect((float)208, (float)630, (float)310, (float)160), "heeep");
		}

		if (DansChampDeVision(new Rect((float)543, (float)585, (float)246, (float)157)))
		{
			GUI.Button(new Rect((float)543, (float)585, (float)246, (float)157), "hip");
		}
		else
		{
			GUI.Button(new Rect((float)543, (float)585, (float)246, (float)157), "hiiip");
		}

		if (DansChampDeVision(new Rect((float)747, (float)338, (float)255, (float)266)))
		{
			GUI.Button(new Rect((float)747, (float)338, (float)255, (float)266), "hop");
		}
		else
		{
			GUI.Button(new Rect((float)747, (float)338, (float)255, (float)266), "hooop");
		}

		if (DansChampDeVision(new Rect((float)1063, (float)193, (float)228, (float)203)))
		{
			GUI.Button(new Rect((float)1063, (float)193, (float)228, (float)203), "hup");
		}
		else
		{
			GUI.Button(new Rect((float)1063, (float)193, (float)228, (float)203), "huuup");
		}

		if (DansChampDeVision(new Rect((float)1470, (float)179, (float)298, (float)235)))
		{
			GUI.Button(new Rect((float)1470, (float)179, (float)298, (float)235), "hyp");
		}
		else
		{
			GUI.Button(new Rect((float)1470, (float)179, (float)298, (float)235), "hyyyp");
		}

		if (DansChampDeVision(new Rect((float)1288, (float)418, (float)228, (float)188)))
		{
			GUI.Button(new Rect((float)1288, (float)418, (float)228, (float)188), "hrp");
		}
		else
		{
			GUI.Button(new Rect((float)1288, (float)418, (float)228, (float)188), "hrrrp");
		}

		if (DansChampDeVision(new Rect((float)1698, (float)468, (float)402, (float)153)))
		{
			GUI.Button(new Rect((float)1698, (float)468, (float)402, (float)153), "htp");
		}
		else
		{
			GUI.Button(new Rect((float)1698, (float)468, (float)402, (float)153), "htttp");
		}

		if (DansChampDeVision(new Rect((float)1883, (float)72, (float)408, (float)356)))
		{
			GUI.Button(new Rect((float)1883, (float)72, (float)408, (float)356), "hzp");
		}
		else
		{
			GUI.Button(new Rect((float)1883, (float)72, (float)408, (float)356), "hzzzp");
		}

		GUI.EndScrollView();
		GUI.EndGroup();
	}

	public virtual void WindowFunction(int windowID)
	{
	}

	/// <summary>
	/// Only checks that the rect's top lies below the top band of hauteurPartieHaut pixels;
	/// horizontal position and the bottom edge are ignored. E.g. scroll y 200 hides any rect with y
	/// under 300.
	/// </summary>
	private bool DansChampDeVision(Rect rect)
	{
		int result;
		if (!(rect.y >= scrollPosition.y + hauteurPartieHaut))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}

		return result != 0;
	}
}

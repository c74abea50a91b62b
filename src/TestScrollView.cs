/*
 * Shows a 3555x2700 background in a scroll view drawn in a 1280x720 layout scaled to the screen.
 * LateUpdate pans the view while the mouse is within bordure pixels of an edge. OnGUI draws nine
 * fixed buttons, and DansChampDeVision chooses the label of each. Both passes share
 * scrollPosition: LateUpdate nudges it, and BeginScrollView returns the value OnGUI keeps.
 */
using System;
using UnityEngine;

[Serializable]
public class TestScrollView : MonoBehaviour
{
	public Texture2D textureFond;

	/// <summary>
	/// Written by LateUpdate's edge panning and by the value BeginScrollView returns each GUI pass.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;

	private Rect windowRect = new Rect(20, 20, 120, 50);

	public float vitesseScrolling;

	public int bordure = 50;

	private float hauteurDuScroll;

	private float hauteurEcran;

	private float largeurEcran;

	private float hauteurPartieHaut;

	public GUISkin guiSkin;

	public virtual void Start()
	{
		// Fixed layout size, also compared directly against raw mouse pixels in LateUpdate.
		hauteurEcran = 720f;
		largeurEcran = 1280f;
		hauteurDuScroll = hauteurEcran;
		hauteurPartieHaut = 100f;
	}

	public virtual void LateUpdate()
	{
		// Mouse coordinates start at the bottom-left corner; with bordure 50, a mouse x of 30
		// moves the view left by vitesseScrolling each frame.
		if (!(Input.mousePosition.x >= 0f + (float)bordure))
		{
			scrollPosition = new Vector2(scrollPosition.x - vitesseScrolling, scrollPosition.y);
		}

		// Near the bottom edge: the mouse y is below bordure, and raising the GUI scroll y shows
		// content lower down.
		if (!(Input.mousePosition.y >= 0f + (float)bordure))
		{
			scrollPosition = new Vector2(scrollPosition.x, scrollPosition.y + vitesseScrolling);
		}

		// The test uses the fixed width of 1280, not Screen.width, so the right-hand zone starts
		// at x 1230 on any resolution.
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
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1280f, (float)Screen.height / 720f, 1f));
		GUI.skin = guiSkin;
		GUI.BeginGroup(new Rect(0, 0, largeurEcran, 720f));
		// The view is 1280x720 over 3555x2700 of content; the returned position replaces the
		// stored one so GUI scrolling and edge panning accumulate.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 0, largeurEcran, 720f), scrollPosition, new Rect(0, 0, 3555, 2700));
		GUI.DrawTexture(new Rect(0, 0, 3555, 2700), textureFond);
		// Each button keeps its rectangle, and only its label changes with the visibility test.
		if (DansChampDeVision(new Rect(156, 303, 254, 284)))
		{
			GUI.Button(new Rect(156, 303, 254, 284), "hap");
		}
		else
		{
			GUI.Button(new Rect(156, 303, 254, 284), "haaap");
		}

		if (DansChampDeVision(new Rect(208, 630, 310, 160)))
		{
			GUI.Button(new Rect(208, 630, 310, 160), "hep");
		}
		else
		{
			GUI.Button(new Rect(208, 630, 310, 160), "heeep");
		}

		if (DansChampDeVision(new Rect(543, 585, 246, 157)))
		{
			GUI.Button(new Rect(543, 585, 246, 157), "hip");
		}
		else
		{
			GUI.Button(new Rect(543, 585, 246, 157), "hiiip");
		}

		if (DansChampDeVision(new Rect(747, 338, 255, 266)))
		{
			GUI.Button(new Rect(747, 338, 255, 266), "hop");
		}
		else
		{
			GUI.Button(new Rect(747, 338, 255, 266), "hooop");
		}

		if (DansChampDeVision(new Rect(1063, 193, 228, 203)))
		{
			GUI.Button(new Rect(1063, 193, 228, 203), "hup");
		}
		else
		{
			GUI.Button(new Rect(1063, 193, 228, 203), "huuup");
		}

		if (DansChampDeVision(new Rect(1470, 179, 298, 235)))
		{
			GUI.Button(new Rect(1470, 179, 298, 235), "hyp");
		}
		else
		{
			GUI.Button(new Rect(1470, 179, 298, 235), "hyyyp");
		}

		if (DansChampDeVision(new Rect(1288, 418, 228, 188)))
		{
			GUI.Button(new Rect(1288, 418, 228, 188), "hrp");
		}
		else
		{
			GUI.Button(new Rect(1288, 418, 228, 188), "hrrrp");
		}

		if (DansChampDeVision(new Rect(1698, 468, 402, 153)))
		{
			GUI.Button(new Rect(1698, 468, 402, 153), "htp");
		}
		else
		{
			GUI.Button(new Rect(1698, 468, 402, 153), "htttp");
		}

		if (DansChampDeVision(new Rect(1883, 72, 408, 356)))
		{
			GUI.Button(new Rect(1883, 72, 408, 356), "hzp");
		}
		else
		{
			GUI.Button(new Rect(1883, 72, 408, 356), "hzzzp");
		}

		GUI.EndScrollView();
		GUI.EndGroup();
	}

	public virtual void WindowFunction(int windowID)
	{
	}

	/// <summary>
	/// True only when the rectangle's top edge is at or below the scrolled top plus
	/// hauteurPartieHaut; the x, width and bottom are not checked. Example: top 303 with a scroll y
	/// of 250 gives 303 &lt; 350, so false.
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

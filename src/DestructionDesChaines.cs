/*
 * Tracks three seal objects and shows a scaled pop-up with a translated message and a
 * destroyed/total count. Update recounts the destroyed seals each frame. Once all three are gone,
 * it starts a single coroutine that waits 3 seconds, calls FinNiveau on the resource manager and
 * loads the next scene. premiereFois stops a second start of that coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DestructionDesChaines : MonoBehaviour
{
	private GameObject objetTranslate;

	private LanguageManager scriptTrad;

	public GameObject sceau1;

	public GameObject sceau2;

	public GameObject sceau3;

	private bool premiereFois;

	private int nombreSceauxDetruits;

	/// <summary>
	/// Total shown after the slash, while CalculNombreSceaux also counts from a fixed 3.
	/// </summary>
	private int nombreSceauxADetruire = 3;

	public Texture2D texturePopUp;

	private GUIStyle texteStyle;

	public Font font;

	private bool afficherGUI;

	public Texture2D imageSceau;

	public virtual void Start()
	{
		objetTranslate = GameObject.Find(CONSTANTES.TRAD);
		scriptTrad = (LanguageManager)objetTranslate.GetComponent(typeof(LanguageManager));
		premiereFois = true;
		afficherGUI = true;
		texteStyle = new GUIStyle();
		texteStyle.font = font;
		texteStyle.fontSize = 18;
		texteStyle.normal.textColor = new Color(0.32f, 0.27f, 0.03f);
	}

	public virtual void Update()
	{
		// A destroyed GameObject converts to false here, so this holds once all three seals are
		// destroyed or unassigned.
		if (!sceau1 && !sceau2 && !sceau3 && premiereFois)
		{
			premiereFois = false;
			StartCoroutine(PasserNiveauSuivant());
		}

		CalculNombreSceaux();
	}

	private IEnumerator PasserNiveauSuivant()
	{
		yield return new WaitForSeconds(3f);
		((GestionDesRessourcesIle)GameObject.Find(CONSTANTES.GESTIONDESRESSOURCES).GetComponent(typeof(GestionDesRessourcesIle))).FinNiveau();
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public virtual void OnGUI()
	{
		if (afficherGUI)
		{
			GUI.depth = 0;
			Matrix4x4 matrix = GUI.matrix;
			// Scales a 1280x720 layout to the real screen; at 1920x1080 both factors are 1.5.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1280f, (float)Screen.height / 720f, 1f));
			GUI.BeginGroup(new Rect(0, 0, 594, 194));
			GUI.DrawTexture(new Rect(0, 0, 300, 100), texturePopUp, ScaleMode.ScaleToFit);
			GUI.Label(new Rect(70, 24, 500, 80), scriptTrad.GetTextValue("MessageTutoDP2"), texteStyle);
			GUI.Label(new Rect(130, 43, 10, 10), nombreSceauxDetruits.ToString(), texteStyle);
			GUI.Label(new Rect(140, 43, 10, 10), "/", texteStyle);
			GUI.Label(new Rect(150, 43, 10, 10), nombreSceauxADetruire.ToString(), texteStyle);
			GUI.DrawTexture(new Rect(10, 20, 60, 60), imageSceau, ScaleMode.ScaleToFit);
			GUI.EndGroup();
			// Restoring the saved matrix keeps the scaling from affecting other GUI drawing.
			GUI.matrix = matrix;
		}
	}

	private void CalculNombreSceaux()
	{
		// Starts at 3 and subtracts one for each seal still alive; if only sceau2 remains, the
		// result is 2.
		int sceauxDetruits = 3;
		if (sceau1)
		{
			sceauxDetruits--;
		}

		if (sceau2)
		{
			sceauxDetruits--;
		}

		if (sceau3)
		{
			sceauxDetruits--;
		}

		nombreSceauxDetruits = sceauxDetruits;
	}
}

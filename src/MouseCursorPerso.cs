/*
 * Hides the system cursor and draws a texture at the mouse position instead, above other GUI. In
 * normal mode it draws myCursor, shifted by decaleLargeur and decaleHauteur. When curseurAffiche
 * is set, it draws the target cursor shifted 30 pixels up and left. If AfficherSurCurseur enabled
 * it, one of 48 overlay frames showing cooldown progress is drawn on top.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class MouseCursorPerso : MonoBehaviour
{
	public Texture2D myCursor;
	public int cursorSizeX;
	public int cursorSizeY;
	public int decaleLargeur;
	public int decaleHauteur;
	public Texture2D curseurCible;
	public bool curseurAffiche;
	public Texture2D[] surCurseur;
	private bool afficherSurCurseur;
	private Texture2D surCurseurImageSelect;
	
	public virtual void Start ()
	{
		Screen.showCursor = false;
		afficherSurCurseur = false;
		if(!curseurCible)
			curseurCible = (Texture2D)Resources.Load("IconeCurseur/testcurseurcible", typeof(Texture2D));
			
		RecuperationSurCurseur();
	}


	public virtual void OnGUI ()
	{
		// Lower depth draws on top, so -100 places the cursor above GUI scripts with a higher
		// depth.
		GUI.depth = -100;
		// Input.mousePosition measures y upward from the bottom while GUI y runs downward, hence
		// Screen.height minus y.
		if(!curseurAffiche)
			GUI.DrawTexture(new Rect(Input.mousePosition.x-decaleLargeur, Screen.height - Input.mousePosition.y-decaleHauteur, cursorSizeX, cursorSizeY), myCursor, ScaleMode.StretchToFill, true, 0);
		else
			GUI.DrawTexture(new Rect(Input.mousePosition.x-30, Screen.height - Input.mousePosition.y-30, cursorSizeX, cursorSizeY), curseurCible, ScaleMode.StretchToFill, true, 0);
		if(afficherSurCurseur && curseurAffiche)
			GUI.DrawTexture(new Rect(Input.mousePosition.x-30, Screen.height - Input.mousePosition.y-30, cursorSizeX, cursorSizeY), surCurseurImageSelect, ScaleMode.StretchToFill, true, 0);
	}
	
	public virtual void AfficherSurCurseur (float tempDepuisCD, float cooldown, bool afficher)
	{
		if(!afficher){
			afficherSurCurseur = false;
			surCurseurImageSelect = surCurseur[0];
		}else{
			afficherSurCurseur = true;
			// Splits the cooldown into one slice per frame; with 48 frames and a 4.8 second
			// cooldown, each slice is 0.1 s, so 1.25 s into the cooldown shows frame 12.
			float tailleDur = cooldown / surCurseur.Length;
			int indiceAffiche = (int) (tempDepuisCD / tailleDur);
			// A negative elapsed time falls back to the first frame.
			if(indiceAffiche >= 0)
				surCurseurImageSelect = surCurseur[indiceAffiche];
			else
				surCurseurImageSelect = surCurseur[0];
		}
	}
	
	private void RecuperationSurCurseur ()
	{
		surCurseur = new Texture2D[48];//inscrit en dur, on le met aussi dans le script qui sert a mettre a jour le son curseur dans tourTireChose... en dur aussi !!!
		// Frames load by number from 0 to 47 under Resources, replacing any array set in the
		// inspector.
		for (int i = 0; i < 48; i++){
			surCurseur[i] = (Texture2D)Resources.Load("IconeCurseur/surCurseur/" + i, typeof(Texture2D));
		}
	}
}

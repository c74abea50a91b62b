/*
 * Plays a short cursor animation by replacing myCursor on the camera's MouseCursorPerso frame by
 * frame, then restores the cursor it found at Start. JouerAnim restarts the sequence, and each
 * texture stays for ralentissement frames, three by default.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class SpriteAme : MonoBehaviour
{
	public Texture2D[] materials;
	private Texture2D materiaInitiale;
	private bool jouerAnim;
	private int tailleAnim;
	private int indiceAnim;
	private MouseCursorPerso scriptMouseCursor;
	private int ralentissement;
	private int tailleTotaleAnim;
	
	public SpriteAme()
	{
		ralentissement = 3;
	}
	
	public virtual void Start ()
	{
		GameObject go = GameObject.Find(CONSTANTES.CAMERA);
		scriptMouseCursor = (MouseCursorPerso)go.GetComponent(typeof(MouseCursorPerso));
		// The cursor is captured only once, so a change made elsewhere after Start is overwritten
		// when FinAnim runs.
		materiaInitiale = scriptMouseCursor.myCursor;
		jouerAnim = false;
		tailleAnim = materials.Length + 1;
		indiceAnim = 0;
		// Gives the length of the animation in updates; for example, 8 textures times 3 gives 24.
		tailleTotaleAnim = materials.Length * ralentissement;
		if(ralentissement == 0)
			ralentissement = 1;
	}


	public virtual void Update ()
	{
		if(jouerAnim){
			if(indiceAnim < tailleTotaleAnim){
				// Integer division holds each texture for ralentissement updates: indices 0 to 2
				// show texture 0, and indices 3 to 5 show texture 1.
				scriptMouseCursor.myCursor = materials[indiceAnim / ralentissement];
				indiceAnim++;
			}else{
				FinAnim();
			}
		}
	}
	
	private void FinAnim ()
	{
		scriptMouseCursor.myCursor = materiaInitiale;
		indiceAnim = 0;
		jouerAnim = false;
	}
	
	public virtual void JouerAnim ()
	{
		indiceAnim = 0;
		jouerAnim = true;
	}
}

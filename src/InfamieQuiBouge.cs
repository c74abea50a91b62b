/*
 * Plays a looping frame animation at the bottom centre of the screen: Update picks the frame from
 * elapsed time, and OnGUI draws it as a square TAILLEINFAMIECENTRALE pixels wide.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class InfamieQuiBouge : MonoBehaviour
{
	public float framesPerSecondInfamie;
	public Texture2D[] textureInfamieInitialle;
	private Texture2D textureInfamieActuelle;
	private int index;
	private int uIndex;
	private int tailleVoulueInfamie;
	
	public virtual void Start ()
	{
		tailleVoulueInfamie = (int) CONSTANTES.TAILLEINFAMIECENTRALE;
	}


	public virtual void Update ()
	{
		index = (int)(Time.time * framesPerSecondInfamie);
		// Wraps the frame count around the array; at 12 frames per second with 10 textures, time
		// 2.5 gives index 30 and frame 0.
		uIndex = (int)(index % textureInfamieInitialle.Length);
		textureInfamieActuelle = textureInfamieInitialle[uIndex];
	}


	public virtual void OnGUI ()
	{
		// The square is centred horizontally, and the +10 pushes it 10 pixels past the bottom
		// edge.
		GUI.DrawTexture(new Rect((Screen.width - tailleVoulueInfamie) / 2,Screen.height - tailleVoulueInfamie + 10,tailleVoulueInfamie,tailleVoulueInfamie),textureInfamieActuelle,ScaleMode.StretchToFill,true,0);
	}
}

/*
 * Plays a sprite sheet by moving the material's texture offset and scale across a uvAnimationTileX
 * by uvAnimationTileY grid, driven by elapsed time. In play-once mode, it destroys its object when
 * the frame index comes back to where it started.
 */
using System;

[System.Serializable]
public class TextureAnimee : UnityEngine.MonoBehaviour
{
	public float uvAnimationTileX;

	public float uvAnimationTileY;

	public float framesPerSecond;

	public bool estJoueQuUneFois;

	private bool estPremierIndexJoue;

	private int premierIndex;

	private int dernierIndex;

	private int index;

	private UnityEngine.Vector2 taille;

	private UnityEngine.Vector2 offset;

	private int uIndex;

	private int vIndex;

	public TextureAnimee()
	{
	}

	public virtual void Start()
	{
		this.estPremierIndexJoue = false;
		this.premierIndex = 0;
	}

	public virtual void Update()
	{
		this.index = (int)(UnityEngine.Time.time*this.framesPerSecond);
		// Wraps into the frame count; for example, with 4x2 tiles at 10 fps, at 1.25 s the index
		// is 12 % 8 = frame 4.
		this.index = (int)(this.index % (this.uvAnimationTileX*this.uvAnimationTileY));
		if (this.estJoueQuUneFois == true)
		{
			if (this.estPremierIndexJoue == false)
			{
				this.estPremierIndexJoue = true;
				this.premierIndex = this.index;
			}
			else if (this.index == this.premierIndex && this.index != this.dernierIndex)
			{
				// Fires only on arriving back at the first frame, not while still on it, because
				// index must differ from the previous frame's.
				Destruction();
			}
		}

		this.taille = new UnityEngine.Vector2(1f / this.uvAnimationTileX, 1f / this.uvAnimationTileY);
		this.uIndex = (int)(this.index % this.uvAnimationTileX);
		this.vIndex = (int)(this.index / this.uvAnimationTileX);
		// Rows count down from the top because UV y runs upward. For example, frame 4 of a 4x2
		// sheet gives u 0 and row 1, so the offset is (0, 1 - 0.5 - 0.5) = (0, 0).
		this.offset = new UnityEngine.Vector2(this.uIndex*this.taille.x, 1f - this.taille.y - this.vIndex*this.taille.y);
		this.renderer.material.SetTextureOffset("_MainTex", this.offset);
		this.renderer.material.SetTextureScale("_MainTex", this.taille);
		this.dernierIndex = this.index;
	}

	private void Destruction()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}

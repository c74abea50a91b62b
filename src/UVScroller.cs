/*
 * Scrolls the material's main texture over time, v at scrollSpeed per second and u at one
 * fifteenth of that. It also turns on the main camera's depth texture when the shader is
 * supported.
 */
using System;

[System.Serializable]
public class UVScroller : UnityEngine.MonoBehaviour
{
	public float scrollSpeed;

	public UVScroller()
	{
		this.scrollSpeed = 0.1f;
	}

	public virtual void Update()
	{
		if (this.renderer.material.shader.isSupported)
		{
			// ORs in the flag, keeping any depth texture modes already set.
			UnityEngine.Camera.main.depthTextureMode = UnityEngine.Camera.main.depthTextureMode | UnityEngine.DepthTextureMode.Depth;
		}

		float offset = UnityEngine.Time.time*this.scrollSpeed;
		this.renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(offset/15, offset));
	}

	public virtual void Main()
	{
	}
}

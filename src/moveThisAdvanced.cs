/*
 * Moves an object each frame with per-axis local speeds that start from set values plus random
 * jitter. Constant forces push these speeds, a dampening factor scales them, and they snap to zero
 * below a threshold. Gravity builds up separately into a world-space vertical speed, applied after
 * the local move.
 */
using System;
using UnityEngine;

[Serializable]
public class moveThisAdvanced : MonoBehaviour
{
	public float translationSpeedX;

	public float translationSpeedY;

	public float translationSpeedZ;

	public float translationSpeedXRnd;

	public float translationSpeedYRnd;

	public float translationSpeedZRnd;

	public float forceX;

	public float forceY;

	public float forceZ;

	public float forceXRnd;

	public float forceYRnd;

	public float forceZRnd;

	public float gravity;

	public float dampening;

	private float dampeningTargetAtNextSecond;

	private float dampeningTime;

	public float speedTreshold;

	private float gravityAdd;

	public moveThisAdvanced()
	{
		translationSpeedY = 1f;
		gravity = -10f;
		dampening = 1f;
		speedTreshold = 0.001f;
	}

	public virtual void Start()
	{
		// Each jitter term falls uniformly in [-rnd/2, rnd/2]; with forceXRnd set to 4, forceX
		// changes by between -2 and 2.
		forceX += UnityEngine.Random.value * forceXRnd - forceXRnd / 2;
		forceY += UnityEngine.Random.value * forceYRnd - forceYRnd / 2;
		forceZ += UnityEngine.Random.value * forceZRnd - forceZRnd / 2;
		translationSpeedX += translationSpeedXRnd * UnityEngine.Random.value - translationSpeedXRnd / 2;
		translationSpeedY += translationSpeedYRnd * UnityEngine.Random.value - translationSpeedYRnd / 2;
		translationSpeedZ += translationSpeedZRnd * UnityEngine.Random.value - translationSpeedZRnd / 2;
	}

	public virtual void Update()
	{
		if (!(Mathf.Abs(translationSpeedX) >= speedTreshold))
		{
			translationSpeedX = 0f;
		}
		if (!(Mathf.Abs(translationSpeedY) >= speedTreshold))
		{
			translationSpeedY = 0f;
		}
		if (!(Mathf.Abs(translationSpeedZ) >= speedTreshold))
		{
			translationSpeedZ = 0f;
		}
		translationSpeedX += Time.deltaTime * forceX;
		translationSpeedY += Time.deltaTime * forceY;
		translationSpeedZ += Time.deltaTime * forceZ;
		// dampeningTime is never reset. Once it reaches one second the Lerp clamps, and each speed
		// is simply multiplied by dampening every frame. With the default of 1, the speeds stay
		// unchanged.
		dampeningTime += Time.deltaTime;
		dampeningTargetAtNextSecond = translationSpeedX * dampening;
		translationSpeedX = Mathf.Lerp(translationSpeedX, dampeningTargetAtNextSecond, dampeningTime);
		dampeningTargetAtNextSecond = translationSpeedY * dampening;
		translationSpeedY = Mathf.Lerp(translationSpeedY, dampeningTargetAtNextSecond, dampeningTime);
		dampeningTargetAtNextSecond = translationSpeedZ * dampening;
		translationSpeedZ = Mathf.Lerp(translationSpeedZ, dampeningTargetAtNextSecond, dampeningTime);
		transform.Translate(new Vector3(translationSpeedX, translationSpeedY, translationSpeedZ) * Time.deltaTime);
		// gravityAdd is a speed that grows by gravity per second; the default -10 gives -10 units
		// per second after one second, applied along world Y whatever the rotation.
		gravityAdd += gravity * Time.deltaTime;
		transform.Translate(new Vector3(0f, gravityAdd, 0f) * Time.deltaTime, Space.World);
	}

	public virtual void Main()
	{
	}
}

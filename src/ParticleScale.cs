/*
 * Multiplies a particle emitter's size range and every velocity setting by one factor, once at
 * start. A scale of 2 doubles both the particle size and the particle speed.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleScale : MonoBehaviour
{
	public float particleScale;

	public ParticleScale()
	{
		particleScale = 1f;
	}

	public virtual void Start()
	{
		// This runs only from Start, so changing particleScale afterwards has no effect on the
		// emitter.
		particleEmitter.minSize = particleEmitter.minSize * particleScale;
		particleEmitter.maxSize = particleEmitter.maxSize * particleScale;
		particleEmitter.worldVelocity = particleEmitter.worldVelocity * particleScale;
		particleEmitter.localVelocity = particleEmitter.localVelocity * particleScale;
		particleEmitter.rndVelocity = particleEmitter.rndVelocity * particleScale;
		particleEmitter.angularVelocity = particleEmitter.angularVelocity * particleScale;
		particleEmitter.rndAngularVelocity = particleEmitter.rndAngularVelocity * particleScale;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

/*
 * Schedules this object's destruction destroyTime seconds after Start, which is five seconds
 * unless changed.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyThisTimed : MonoBehaviour
{
	public float destroyTime;

	public destroyThisTimed()
	{
		destroyTime = 5f;
	}

	public virtual void Start()
	{
		Destroy(gameObject, destroyTime);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

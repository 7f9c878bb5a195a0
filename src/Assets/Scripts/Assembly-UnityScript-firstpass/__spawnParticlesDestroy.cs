/*
 * Destroys its object once Update has added up 1.1 seconds of frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class ___spawnParticlesDestroy : MonoBehaviour
{
	private float time;

	public virtual void Update()
	{
		time += Time.deltaTime;
		if (!(time < 1.1f))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}

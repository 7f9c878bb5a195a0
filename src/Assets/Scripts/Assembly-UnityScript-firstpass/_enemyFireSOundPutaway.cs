/*
 * The object named EnemyFireSound is a template parked at y = 9999. Each clone destroys itself on
 * its 31st physics step, when the timer first passes 30.
 */
using System;
using UnityEngine;

[Serializable]
public class _enemyFireSOundPutaway : MonoBehaviour
{
	private int timer;

	public virtual void Awake()
	{
		if (this.gameObject.name == "EnemyFireSound")
		{
			Vector3 position = transform.position;
			position.y = 9999f;
			transform.position = position;
		}
	}

	public virtual void FixedUpdate()
	{
		if (this.gameObject.name != "EnemyFireSound")
		{
			timer++;
			if (timer > 30)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}

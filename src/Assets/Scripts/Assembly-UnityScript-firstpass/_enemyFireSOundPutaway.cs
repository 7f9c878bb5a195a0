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
			int num = 9999;
			Vector3 position = transform.position;
			float num2 = (position.y = (float)num);
			Vector3 vector2 = (transform.position = position);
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

/*
 * Shrinks a shotgun trail along its local z axis until it is gone. On Awake it turns toward the
 * object named groundcoll. Only copies that are not parented under ShotgunFlames shrink, by 3
 * units of z scale per physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class _Waffe_ShotgunTrail : MonoBehaviour
{
	private float explodeFader;

	private Color EXPcolor;

	public _Waffe_ShotgunTrail()
	{
		explodeFader = 1f;
	}

	public virtual void Awake()
	{
		transform.LookAt(GameObject.Find("groundcoll").transform);
	}

	public virtual void FixedUpdate()
	{
		if (this.transform.parent.transform.name != "ShotgunFlames")
		{
			if (!(this.explodeFader > 0f))
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
			Vector3 localScale = this.transform.localScale;
			localScale.z = this.transform.localScale.z - 3f;
			this.transform.localScale = localScale;
			// A trail with z scale 10 goes to 7, 4, 1 and then -2, which destroys it. Destroy
			// takes effect later in the frame, so z is reset to 0.01 to keep the scale positive
			// until then.
			if (!(this.transform.localScale.z > 0f))
			{
				UnityEngine.Object.Destroy(this.gameObject);
				localScale = this.transform.localScale;
				localScale.z = 0.01f;
				this.transform.localScale = localScale;
			}
		}
	}

	public virtual void Main()
	{
	}
}

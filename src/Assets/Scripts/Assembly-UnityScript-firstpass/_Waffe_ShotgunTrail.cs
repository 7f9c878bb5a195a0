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
			if (!(this.explodeFader > (float)0))
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
			float num = this.transform.localScale.z - (float)3;
			Vector3 localScale = this.transform.localScale;
			float num2;
			Vector3 vector2;
			float num3 = (localScale.z = num);
			Vector3 vector3 = (this.transform.localScale = localScale);
			if (!(this.transform.localScale.z > (float)0))
			{
				UnityEngine.Object.Destroy(this.gameObject);
				num2 = 0.01f;
				vector2 = this.transform.localScale;
				float num4 = (vector2.z = num2);
				Vector3 vector4 = (this.transform.localScale = vector2);
			}
		}
	}

	public virtual void Main()
	{
	}
}

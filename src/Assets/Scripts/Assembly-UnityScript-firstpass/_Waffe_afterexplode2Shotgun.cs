/*
 * Does the same as the plain afterglow fade but twice as fast, lowering _TintColor alpha by 0.002
 * per physics step. It destroys the parent at zero alpha.
 */
using System;
using UnityEngine;

[Serializable]
public class _Waffe_afterexplode2Shotgun : MonoBehaviour
{
	private float explodeFader;

	private Color EXPcolor;

	public _Waffe_afterexplode2Shotgun()
	{
		explodeFader = 1f;
	}

	public virtual void Awake()
	{
		EXPcolor = renderer.material.GetColor("_TintColor");
		explodeFader = EXPcolor.a;
	}

	public virtual void FixedUpdate()
	{
		// Objects at y >= 100 are skipped as parked templates; from alpha 0.5 a live copy lasts
		// 250 steps.
		if (!(this.transform.position.y >= 100f))
		{
			explodeFader -= 0.002f;
			if (!(explodeFader > 0f))
			{
				UnityEngine.Object.Destroy(this.transform.parent.gameObject);
			}
			EXPcolor.a = explodeFader;
			renderer.material.SetColor("_TintColor", EXPcolor);
		}
	}

	public virtual void Main()
	{
	}
}

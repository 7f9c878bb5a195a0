/*
 * Grows and fades one explosion sphere. The object named P1Exploder is the template and is parked
 * at y = 11000, which FixedUpdate skips because it only runs below y = 10000. Each clone has a
 * different name, since Instantiate adds "(Clone)". A clone moves ExploChecker to its own
 * position, then grows each step until it destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class _Waffe_exploder : MonoBehaviour
{
	public float explodeTimer;

	private float explodeFader;

	private Color EXPcolor;

	public _Waffe_exploder()
	{
		explodeFader = 0.5f;
	}

	public virtual void Awake()
	{
		if (this.gameObject.name == "P1Exploder")
		{
			Vector3 position = transform.position;
			position.y = 11000f;
			transform.position = position;
		}
		if (this.gameObject.name != "P1Exploder")
		{
			// Needs an object named ExploChecker in the scene, or Find returns null and this line
			// throws.
			GameObject.Find("ExploChecker").transform.position = transform.position;
		}
		EXPcolor = renderer.material.GetColor("_TintColor");
		EXPcolor.a = 1f;
	}

	public virtual void FixedUpdate()
	{
		if (!(this.transform.position.y >= 10000f))
		{
			explodeTimer += 0.2f;
			explodeFader -= 0.04f;
			if (!(explodeFader >= 0f))
			{
				explodeFader = 0f;
			}
			EXPcolor.a = explodeFader;
			transform.localScale = new Vector3(explodeTimer, explodeTimer, explodeTimer);
			renderer.material.SetColor("_TintColor", EXPcolor);
			// The scale grows by 0.2 per step and the alpha drops from 0.5 by 0.04. At step 13 the
			// scale is 2.6, which passes 2.5 and destroys the object, and the alpha clamps from
			// -0.02 to 0.
			if (!(explodeTimer <= 2.5f))
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Cleans up shotgun burst containers. Any copy not named ShotgunFlames counts physics steps. At
 * step 60 it detaches all its children and destroys itself, so the flames and trails carry on with
 * their own lifetimes.
 */
using System;
using UnityEngine;

[Serializable]
public class _waffe_SGDel : MonoBehaviour
{
	private int timer;

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		if (this.gameObject.name != "ShotgunFlames")
		{
			timer++;
			if (timer >= 60)
			{
				// Children are collected first, because unparenting inside the transform
				// enumeration would change the list being walked.
				System.Collections.Generic.List<Transform> children = new System.Collections.Generic.List<Transform>();
				foreach (Transform item in this.gameObject.transform)
				{
					children.Add(item);
				}
				foreach (Transform item in children)
				{
					item.parent = null;
				}
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}

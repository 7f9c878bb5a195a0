/*
 * On Start hides the parent's renderer and destroys its own object, so the parent stays but is not
 * drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class __spawnpointsDel : MonoBehaviour
{
	public virtual void Start()
	{
		transform.parent.gameObject.renderer.enabled = false;
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}

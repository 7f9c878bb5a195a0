/*
 * Copies the parent's name onto this object once, as soon as the second comma-separated field of
 * that name parses below 99. For example, a parent named "A,50" is copied at once, while "A,150"
 * is checked again every frame. The parent's name must contain a comma.
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class _rigidbody_APivorfix : MonoBehaviour
{
	private int ok;

	public virtual void Update()
	{
		if (ok == 0 && !(float.Parse(this.transform.parent.gameObject.name.Split(new char[1] { ',' })[1], NumberFormatInfo.InvariantInfo) >= 99f))
		{
			this.gameObject.name = this.transform.parent.gameObject.name;
			ok = 1;
		}
	}

	public virtual void Main()
	{
	}
}

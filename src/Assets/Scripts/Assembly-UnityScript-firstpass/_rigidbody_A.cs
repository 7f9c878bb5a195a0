/*
 * On Start gives the rigidbody one random push: 200 to 350 upward and ±100 on x and z. DontDestroy
 * is a public flag that _rigidbody_burnoff reads and sets.
 */
using System;
using UnityEngine;

[Serializable]
public class _rigidbody_A : MonoBehaviour
{
	public int DontDestroy;

	private Transform MyDeathCam;

	public virtual void Start()
	{
		this.rigidbody.AddForce(new Vector3(UnityEngine.Random.Range(-100f, 100f), UnityEngine.Random.Range(200f, 350f), UnityEngine.Random.Range(-100f, 100f)));
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

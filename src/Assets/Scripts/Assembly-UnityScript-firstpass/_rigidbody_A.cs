using System;
using UnityEngine;

[Serializable]
public class _rigidbody_A : MonoBehaviour
{
	public int DontDestroy;

	private Transform MyDeathCam;

	public virtual void Start()
	{
		this.rigidbody.AddForce(new Vector3(UnityEngine.Random.Range((float)(-100), (float)100), UnityEngine.Random.Range((float)200, (float)350), UnityEngine.Random.Range((float)(-100), (float)100)));
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

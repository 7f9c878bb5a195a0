using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class __spawnPoints : MonoBehaviour
{
	private int count;

	public virtual void Start()
	{
		foreach (Transform item in this.transform)
		{
			count++;
			item.gameObject.name = RuntimeServices.op_Addition("spawn", count.ToString());
		}
	}

	public virtual void Main()
	{
	}
}

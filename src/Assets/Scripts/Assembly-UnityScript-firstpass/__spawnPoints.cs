/*
 * On Start renames each direct child in hierarchy order, so three children become spawn1, spawn2
 * and spawn3.
 */
using System;
using UnityEngine;

[Serializable]
public class __spawnPoints : MonoBehaviour
{
	private int count;

	public virtual void Start()
	{
		foreach (Transform item in this.transform)
		{
			count++;
			item.gameObject.name = "spawn" + count.ToString();
		}
	}

	public virtual void Main()
	{
	}
}

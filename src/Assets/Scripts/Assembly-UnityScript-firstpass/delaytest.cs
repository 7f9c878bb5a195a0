/*
 * Makes this object trail Player1. Update takes a snapshot of Player1's position every 0.1 s, and
 * each physics step iTween.MoveUpdate eases toward that snapshot over 0.5 s. Until the first
 * snapshot, newPos is the zero vector.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class delaytest : MonoBehaviour
{
	private float AA;

	private Vector3 newPos;

	private Transform MainCam;

	public virtual void Awake()
	{
		MainCam = GameObject.Find("Player1").transform;
	}

	public virtual void Update()
	{
		AA += Time.deltaTime;
		if (!(AA < 0.1f))
		{
			AA = 0f;
			newPos = MainCam.transform.position;
		}
	}

	public virtual void FixedUpdate()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("x", newPos.x);
		hashtable.Add("z", newPos.z);
		hashtable.Add("time", 0.5f);
		// x and z are eased in one call and y in a second, so each call moves only its own axes.
		iTween.MoveUpdate(this.gameObject, hashtable);
		Hashtable hashtable2 = new Hashtable();
		hashtable2.Add("y", newPos.y);
		hashtable2.Add("time", 0.5f);
		iTween.MoveUpdate(this.gameObject, hashtable2);
	}

	public virtual void Main()
	{
	}
}

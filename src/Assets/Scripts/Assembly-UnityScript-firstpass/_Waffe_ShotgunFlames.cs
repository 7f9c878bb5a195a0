/*
 * Animates one shotgun flame puff. A child of the object named ShotgunFlames is the template: on
 * Awake it only lifts that parent to y = 1000. Every other copy uses iTween to fly to a random
 * local offset 4 units ahead while shrinking to 0.01 over 0.6 s. iTween then calls killit by name
 * to destroy it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class _Waffe_ShotgunFlames : MonoBehaviour
{
	public _Waffe_ShotgunFlames()
	{
	}

	public virtual void Awake()
	{
		if (transform.parent.transform.name == "ShotgunFlames")
		{
			Vector3 position = transform.parent.transform.position;
			position.y = 1000f;
			transform.parent.transform.position = position;
		}
		if (transform.parent.transform.name != "ShotgunFlames")
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("x", UnityEngine.Random.Range(-0.6f, 0.6f));
			hashtable.Add("y", UnityEngine.Random.Range(-0.6f, 0.6f));
			hashtable.Add("z", 4);
			hashtable.Add("islocal", true);
			// Renaming killit would leave finished copies alive, because iTween finds this
			// callback by its name.
			hashtable.Add("oncomplete", "killit");
			hashtable.Add("easetype", "easeOutCubic");
			hashtable.Add("time", 0.6f);
			iTween.MoveTo(this.gameObject, hashtable);
			Hashtable hashtable2 = new Hashtable();
			hashtable2.Add("x", 0.01f);
			hashtable2.Add("y", 0.01f);
			hashtable2.Add("z", 0.01f);
			hashtable2.Add("islocal", true);
			hashtable2.Add("easetype", "easeOutCubic");
			hashtable2.Add("time", 0.6f);
			iTween.ScaleTo(this.gameObject, hashtable2);
		}
	}

	public virtual void killit()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}

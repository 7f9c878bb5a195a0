/*
 * Animates one flame of a rocket explosion burst. When its parent is the template named
 * ExploderFlames, Awake only parks that parent at y = 1000. Under a cloned parent the flame starts
 * at a random local spot within ±1 on x and y. It then flies with iTween to a point ±5 sideways
 * and 3 to 6 units along the parent's local z, shrinking to 0.01 over 0.7 s. Finally killit
 * destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class _Waffe_exploderFlames : MonoBehaviour
{
	public _Waffe_exploderFlames()
	{
	}

	public virtual void Awake()
	{
		if (this.transform.parent.transform.name == "ExploderFlames")
		{
			Vector3 position = transform.parent.transform.position;
			position.y = 1000f;
			transform.parent.transform.position = position;
		}
		if (this.transform.parent.transform.name != "ExploderFlames")
		{
			// The clone's parent is rotated to face the hit normal, so local z points away from
			// the surface and the flames spray outward.
			transform.localPosition = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0f);
		}
		if (this.transform.parent.transform.name != "ExploderFlames")
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("x", UnityEngine.Random.Range(-5f, 5f));
			hashtable.Add("y", UnityEngine.Random.Range(-5f, 5f));
			hashtable.Add("z", UnityEngine.Random.Range(3f, 6f));
			hashtable.Add("islocal", true);
			// iTween calls killit by name when the move ends.
			hashtable.Add("oncomplete", "killit");
			hashtable.Add("easetype", "easeOutCubic");
			hashtable.Add("time", 0.7f);
			iTween.MoveTo(this.gameObject, hashtable);
			Hashtable hashtable2 = new Hashtable();
			hashtable2.Add("x", 0.01f);
			hashtable2.Add("y", 0.01f);
			hashtable2.Add("z", 0.01f);
			hashtable2.Add("islocal", true);
			hashtable2.Add("easetype", "easeOutCubic");
			hashtable2.Add("time", 0.7f);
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

/*
 * Bobs the object endlessly between 0.002 above and below its local starting height: Awake records
 * that height, Start waits a random 0–2 seconds, then Rauf and Runter call each other through
 * iTween's oncomplete.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class moveupndown : MonoBehaviour
{
	float PosY;
    public moveupndown () {}
    public virtual void  Awake (){
		PosY = transform.localPosition.y;
	}
	
    public virtual IEnumerator  Start (){
		yield return new WaitForSeconds(Random.value*2);
		Rauf();
	}
	
    public virtual void  Rauf (){
		iTween.MoveTo(gameObject, new Hashtable {{"y", PosY+0.002f}, {"easetype", "easeInOutQuad"}, {"oncomplete", "Runter"}, {"islocal", true}, {"time", 0.7f}});
	}
	
    public virtual void  Runter (){
		iTween.MoveTo(gameObject, new Hashtable {{"y", PosY-0.002f}, {"easetype", "easeInOutQuad"}, {"oncomplete", "Rauf"}, {"islocal", true}, {"time", 0.7f}});
	}
	
    public virtual void Main() {}
}

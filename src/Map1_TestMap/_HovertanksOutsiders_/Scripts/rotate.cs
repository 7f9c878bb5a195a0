/*
 * Turns the object about its own y axis at 30 degrees per second.
 */
using UnityEngine;
[System.Serializable]
public class rotate : MonoBehaviour
{
	public virtual void  Update (){
		transform.Rotate (Vector3.up * 30 * Time.deltaTime);
	}
	
    public rotate () {}
    public virtual void Main() {}
}

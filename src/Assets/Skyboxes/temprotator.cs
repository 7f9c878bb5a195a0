/*
 * Spins the object about its own y axis at 25 degrees per second.
 */
using UnityEngine;
[System.Serializable]
public class temprotator : MonoBehaviour
{
    public temprotator () {}
    public virtual void  Update (){
		transform.Rotate( 0f,(25f * Time.deltaTime),0f);
	}
	
    public virtual void Main() {}
}

/*
 * Repeatedly clones the scene object named winningraketn at this position, rotated 270 degrees
 * about x.
 */
using UnityEngine;
[System.Serializable]
public class raketenschooter : MonoBehaviour
{
	private float timer = 0; 
	
    public raketenschooter () {}
	public virtual void  Update (){
		// The random factor makes the gaps irregular, about 0.6 seconds on average.
		timer += (Time.deltaTime)*(Random.value);
		if(timer > 0.3f){
			timer = 0;
			Instantiate(GameObject.Find("winningraketn"), transform.position, Quaternion.Euler(270,0,0));
		}
	}

    public virtual void Main() {}
}

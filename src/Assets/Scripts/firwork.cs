/*
 * Gives each spawned sound a random pitch between 0.9 and 1.9, and removes the object when
 * playback ends.
 */
using UnityEngine;

[System.Serializable]
public class firwork : MonoBehaviour 
{
	public void Start()
	{
		((AudioSource)gameObject.GetComponent(typeof(AudioSource))).pitch = 1.4f + (0.5f - Random.value);
	}
	
	public void Update()
	{
		if(!((AudioSource)gameObject.GetComponent(typeof(AudioSource))).isPlaying){
			Destroy(gameObject);
		}
	}
}

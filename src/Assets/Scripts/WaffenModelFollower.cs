/*
 * The camera field is never assigned and Awake is empty, so nothing happens.
 */
using UnityEngine;

[System.Serializable]
public class WaffenModelFollower : MonoBehaviour 
{
	
	private Camera MainCam;

    public void Awake()
	{
	}
}

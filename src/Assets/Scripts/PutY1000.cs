/*
 * Start and Update are empty, so this component does nothing.
 */
using UnityEngine;

[System.Serializable]
public class PutY1000 : MonoBehaviour 
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
}

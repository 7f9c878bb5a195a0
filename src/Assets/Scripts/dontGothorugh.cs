using UnityEngine;

[System.Serializable]
public class dontGothorugh : MonoBehaviour
{
	[System.NonSerialized]
	public static Vector3 previousPosition;

	public void Start()
	{
		previousPosition = transform.position;
	}

	public void FixedUpdate()
	{
		/*a wall between the last position and this one: back to the last position*/
		if(Physics.Raycast(previousPosition, transform.position - previousPosition, Vector3.Distance(previousPosition, transform.position), 9)){
			transform.position = previousPosition;
		}
		previousPosition = transform.position;
	}
}

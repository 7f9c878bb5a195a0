using UnityEngine;

[System.Serializable]
public class dontGothorugh : MonoBehaviour
{
	[System.NonSerialized]
	public static Vector3 previousPosition;

	private RaycastHit hit;
	private Vector3 moved;
	private Vector3 rayStart;
	private float rayLength;

	public void Start()
	{
		previousPosition = transform.position;
	}

	public void FixedUpdate()
	{
		moved = transform.position - previousPosition;
		rayStart = previousPosition;
		rayLength = moved.magnitude;
		while(rayLength > 0 && Physics.Raycast(rayStart, moved.normalized, out hit, rayLength, 9)){
			if(hit.transform.root != transform.root){
				transform.position = previousPosition;
				break;
			}
			/*the player's own collider: look on from just inside it*/
			rayStart = hit.point + moved.normalized * 0.001f;
			rayLength -= hit.distance + 0.001f;
		}
		previousPosition = transform.position;
	}
}

/*
 * Each physics step, casts a ray downward to tell XavierSC whether the player stands on ground,
 * keeping the hit height in a static field.
 */
using UnityEngine;

[System.Serializable]
public class groundcoll_script : MonoBehaviour
{
	private XavierSC Xavier;
	[System.NonSerialized]
	public static float GroundcollidedPosY;

	private RaycastHit hit;
	private float fallstep;

	public void Start()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
	}

	public void FixedUpdate()
	{
		/*the player stands 0.45 above the ground and falls jumpspeed + 0.008 next step*/
		fallstep = Xavier.jumpspeed + 0.008f;
		// Ray length: offset above parent + 0.45 + fallstep + 0.01; level with parent and
		// jumpspeed 0.1 gives 0.568. Mask 9 is layers 0 and 3.
		if(fallstep >= 0.3f){fallstep = 0.3f;}

		if(Xavier.jumping == 0 && Physics.Raycast(transform.position, new Vector3(0, -1, 0), out hit, transform.position.y - transform.parent.position.y + 0.45f + fallstep + 0.01f, 9)){
			Xavier.Groundcollided = 1;
			GroundcollidedPosY = hit.point.y;
		}else{
			Xavier.Groundcollided = 0;
		}
	}
}

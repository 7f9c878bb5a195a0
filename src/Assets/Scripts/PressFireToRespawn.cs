/*
 * Pulses the material grey level between 0.5 and 1, taking one second each way, with colAA
 * flipping direction at each end.
 */
using UnityEngine;

[System.Serializable]
public class PressFireToRespawn : MonoBehaviour 
{
	private float col = 0.5f;
	private int colAA = 1;
	
	public void Start()
	{
			
	}
	
	public void Update()
	{
		if(colAA == 1){
			col += Time.deltaTime;if(col >= 1){colAA = 0;}
		}
		if(colAA == 0){
			col -= Time.deltaTime;if(col <= 0.5f){colAA = 1;}
		}
		renderer.material.color = new Color(col, col, col, 1);
	}
}

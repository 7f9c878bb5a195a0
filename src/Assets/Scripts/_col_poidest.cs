/*
 * Once field 1 of the comma-separated root name parses below 99, fields 1–3 become this material's
 * specular colour. go then drops to 0, so this happens only once.
 */
using UnityEngine;
using System;
using System.Globalization;

[System.Serializable]
public class _col_poidest : MonoBehaviour 
{
	private Color MyColor_enemy;	
	private int go = 1;
	
	private float alpha = 8f;
	
	
	public void Update()
	{
		//Colorkode
		if(go == 1){if(float.Parse(transform.root.gameObject.name.Split(","[0])[1], NumberFormatInfo.InvariantInfo) < 99f){go = 0;
				MyColor_enemy.r = float.Parse(transform.root.gameObject.name.Split(","[0])[1], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.g = float.Parse(transform.root.gameObject.name.Split(","[0])[2], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.b = float.Parse(transform.root.gameObject.name.Split(","[0])[3], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.a = 1f;
				
				  renderer.material.SetColor("_SpecColor", MyColor_enemy);
			}}
	
	}
}

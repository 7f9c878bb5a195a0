/*
 * Once field 1 of the comma-separated root name parses below 99, colours the material with
 * MainMatchmaker.EnemyModelColor a single time.
 */
using UnityEngine;
using System;
using System.Globalization;

[System.Serializable]
public class _col_rat : MonoBehaviour 
{
	private Color MyColor_enemy;	
	private int go = 1;
	
	private float alpha = 8f;
	
	
	public void Update()
	{
		//Colorkode
		if(go == 1){if(float.Parse(transform.root.gameObject.name.Split(","[0])[1], NumberFormatInfo.InvariantInfo) < 99f){go = 0;
				renderer.material.color = MainMatchmaker.EnemyModelColor;
			}}
	}
}

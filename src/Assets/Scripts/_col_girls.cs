/*
 * Colours a two-material model: material 1 gets the RGB from fields 1–3 of the root object name,
 * and material 0 gets a lightened enemy model colour.
 */
using UnityEngine;
using System;
using System.Globalization;

[System.Serializable]
public class _col_girls : MonoBehaviour 
{
	private Color MyColor_enemy;
	private Color NewMyColor_enemy;
	
	private int go = 1;
	
	private float colR;
	
	private float sat = 0.8f;
	
	private float alpha = 8f;
	
	
	
	public void Update()
	{
		//Colorkode
		if(go == 1){if(float.Parse(transform.root.gameObject.name.Split(","[0])[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat) < 99f){go = 0;
				MyColor_enemy.r = float.Parse(transform.root.gameObject.name.Split(","[0])[1], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.g = float.Parse(transform.root.gameObject.name.Split(","[0])[2], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.b = float.Parse(transform.root.gameObject.name.Split(","[0])[3], NumberFormatInfo.InvariantInfo);
				MyColor_enemy.a = 1f;
				
				//Verarbeitung
				renderer.materials[1].color = MyColor_enemy;
				
				//Mutter haarfarbe finden:
				      NewMyColor_enemy.r = MainMatchmaker.EnemyModelColor.r + (1-MainMatchmaker.EnemyModelColor.r) * sat;
				      NewMyColor_enemy.g = MainMatchmaker.EnemyModelColor.g + (1-MainMatchmaker.EnemyModelColor.g) * sat;
				      NewMyColor_enemy.b = MainMatchmaker.EnemyModelColor.b + (1-MainMatchmaker.EnemyModelColor.b) * sat;
				      NewMyColor_enemy.a = 1f;
				renderer.materials[0].color = NewMyColor_enemy;
			}}
	}
}

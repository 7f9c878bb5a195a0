/*
 * Tints this renderer's specular and reflection colours with MainMatchmaker.MyColor when the
 * component wakes.
 */
using UnityEngine;

[System.Serializable]
public class PlayerWepCol : MonoBehaviour 
{

    public void Awake()
	{
		renderer.material.SetColor("_SpecColor", MainMatchmaker.MyColor);
		renderer.material.SetColor("_ReflectColor", MainMatchmaker.MyColor);
	}

}

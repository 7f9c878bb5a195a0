/*
 * Player railgun beam: under RailgunProj it only moves that parent to height 1000; otherwise it
 * points at LocalWepDummy, stretches to reach it, pulses thicker then thinner, and destroys its
 * parent after about 20 physics steps.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_Railstrahl : MonoBehaviour
{
	float Fader = 0.5f;
	Color EXPcolor;
	 
	float scaler;  
	
	Transform whitey;

    public _Waffe_Railstrahl () {}
	
    public virtual void  Awake (){
		EXPcolor = MainMatchmaker.MyColor; 
		Fader = 0.4f;
		if(transform.parent.gameObject.name == "RailgunProj"){Vector3 parentPos = transform.parent.transform.position; parentPos.y = 1000; transform.parent.transform.position = parentPos;}
		
		if(transform.parent.gameObject.name != "RailgunProj"){
		transform.LookAt(GameObject.Find("LocalWepDummy").transform.position);
		Vector3 scaleZ = transform.localScale;
		// The z scale equals the distance plus one unit, e.g. 1 + 12 = 13 for a dummy 12 units
		// away.
		scaleZ.z = Vector3.Distance(GameObject.Find("LocalWepDummy").transform.position, transform.position)+1 ;
		transform.localScale = scaleZ;
		
		foreach(Transform child in transform){		
		   	whitey = child; 
		}
	
		}
		EXPcolor.a = 1;
		renderer.material.SetColor("_Color", EXPcolor);
	}
	
    public virtual void  FixedUpdate (){  
	if(transform.parent.gameObject.name != "RailgunProj"){
			Vector3 scaleX = transform.localScale;
			// scaler is 0 until x reaches 2.8, then 1.6: from x = 1, x goes 1.4, 1.8, 2.2, 2.6,
			// 3.0, then shrinks by 1.2 per step, 1.8, 0.6, and is held at 0.1.
			scaleX.x = transform.localScale.x + 0.4f - scaler;
			transform.localScale = scaleX;
			Vector3 scaleY = transform.localScale;
			scaleY.y = transform.localScale.y + 0.4f - scaler;
			transform.localScale = scaleY;
			if(transform.localScale.x >= 2.8f){ scaler = 1.6f;}
			if(transform.localScale.x <= 0.1f){ 
				Vector3 minX = transform.localScale;
				minX.x = 0.1f;
				transform.localScale = minX;
				Vector3 minY = transform.localScale;
				minY.y = 0.1f;
				transform.localScale = minY;
			}
			// 0.4 at 0.02 per step reaches zero after about 20 steps.
			Fader -= 0.02f;
			if(Fader <= 0){Fader = 0; Destroy(transform.parent.gameObject);}	
			EXPcolor.a = 1;
		}
	}

    public virtual void Main() {}
}

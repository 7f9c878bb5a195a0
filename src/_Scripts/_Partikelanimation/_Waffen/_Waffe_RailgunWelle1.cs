/*
 * Unless its parent is named RailgunProj, a ring that grows in x and z each physics step while its
 * _TintColor alpha fades from the halved player colour.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_RailgunWelle1 : MonoBehaviour
{
	float Fader = 0.5f;
	Color EXPcolor;
	 
	float scaler;  
	

    public _Waffe_RailgunWelle1 () {}
	
    public virtual void  Start (){
		EXPcolor = MainMatchmaker.MyColor/2;
		Fader = 1.0f;
	}

    public virtual void  FixedUpdate (){
		if(transform.parent.gameObject.name != "RailgunProj"){
			Vector3 scaleX = transform.localScale;
			scaleX.x = transform.localScale.x + 0.05f;
			transform.localScale = scaleX;
			Vector3 scaleZ = transform.localScale;
			scaleZ.z = transform.localScale.z + 0.05f;
			transform.localScale = scaleZ;
			Fader -= 0.06f;
			// Clamped at 0 from step 17 on; the object is not destroyed here and keeps growing.
			if(Fader <= 0){Fader = 0;}		
			EXPcolor.a = Fader;
			renderer.material.SetColor("_TintColor", EXPcolor);	
		}
	}

    public virtual void Main() {}
}

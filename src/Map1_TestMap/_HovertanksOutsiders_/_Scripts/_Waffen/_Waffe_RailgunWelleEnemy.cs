/*
 * Detaches a shockwave mesh; unless named welleplaneEnemy, it is tilted 90 degrees, grows in x and
 * z and fades its _TintColor alpha until destroyed, while welleplaneEnemy is only moved to height
 * 6000.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_RailgunWelleEnemy : MonoBehaviour
{
	float Fader = 0.5f;
	Color EXPcolor;
	
	float scaler;  
	

    public _Waffe_RailgunWelleEnemy () {}
	
    public virtual void  Start (){
		EXPcolor = renderer.material.GetColor("_TintColor");
		Fader = 1.0f;
		transform.parent = null;	
		if(gameObject.name == "welleplaneEnemy"){		
		Vector3 pos = transform.position;
		pos.y = 6000;
		transform.position = pos;}
		if(gameObject.name != "welleplaneEnemy"){
			Vector3 angles = transform.localEulerAngles;
			angles.x = transform.localEulerAngles.x -90;
			transform.localEulerAngles = angles;
		}	
	}
	
    public virtual void  FixedUpdate (){
	if(gameObject.name != "welleplaneEnemy"){			
			Vector3 scaleX = transform.localScale;
			scaleX.x = transform.localScale.x + 0.05f;
			transform.localScale = scaleX;
			Vector3 scaleZ = transform.localScale;
			scaleZ.z = transform.localScale.z + 0.05f;
			transform.localScale = scaleZ;
			// From 1.0 at 0.06 per step, Fader reaches zero on the 17th fixed step, when x and z
			// have grown by 0.85.
			Fader -= 0.06f;
			if(Fader <= 0){Fader = 0; Destroy(gameObject);}		
			EXPcolor.a = Fader;
			renderer.material.SetColor("_TintColor", EXPcolor);	
		}
	}
    public virtual void Main() {}
}

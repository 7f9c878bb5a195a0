/*
 * Enemy railgun beam: under RailgunProjEnemy it only moves that parent to height 1000; otherwise
 * it stretches its z scale to EnemyWepAim, pulses thicker then thinner, and destroys its parent
 * after about 20 physics steps.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_RailstrahlEnemy : MonoBehaviour
{
	float Fader = 0.5f;
	Color EXPcolor;
	
	/// <summary>
	/// Read in Start, so it must be set before this object's first frame; it does not rotate the
	/// beam, so the spawner sets the orientation.
	/// </summary>
	public Vector3 EnemyWepAim;
	float scaler;  
	
	

    public _Waffe_RailstrahlEnemy () {}

    public virtual void  Start (){
		EXPcolor = renderer.material.GetColor("_TintColor");
		Fader = 0.4f;
		if(transform.parent.gameObject.name == "RailgunProjEnemy"){Vector3 parentPos = transform.parent.transform.position; parentPos.y = 1000; transform.parent.transform.position = parentPos;}
		
	if(transform.parent.gameObject.name != "RailgunProjEnemy"){
		Vector3 scaleZ = transform.localScale;
		scaleZ.z = Vector3.Distance(EnemyWepAim, transform.position);
		transform.localScale = scaleZ;
		}
	}
	
    public virtual void  FixedUpdate (){  
	if(transform.parent.gameObject.name != "RailgunProjEnemy"){
			Vector3 scaleX = transform.localScale;
			scaleX.x = transform.localScale.x + 0.4f - scaler;
			transform.localScale = scaleX;
			Vector3 scaleY = transform.localScale;
			scaleY.y = transform.localScale.y + 0.4f - scaler;
			transform.localScale = scaleY;
			// Same pulse as the player beam: x and y grow by 0.4 per step until x reaches 2.8,
			// then shrink by 1.2 per step to a floor of 0.1.
			if(transform.localScale.x >= 2.8f){ scaler = 1.6f;}
			if(transform.localScale.x <= 0.1f){ 
				Vector3 minX = transform.localScale;
				minX.x = 0.1f;
				transform.localScale = minX;
				Vector3 minY = transform.localScale;
				minY.y = 0.1f;
				transform.localScale = minY;
			}
			Fader -= 0.02f;
			if(Fader <= 0){Fader = 0; Destroy(transform.parent.gameObject);}	
		}
	}

    public virtual void Main() {}
}

/*
 * Tints this particle system with half the player colour at full opacity; only when its parent is
 * not named RailgunProj does Start aim it at groundcoll and play it.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_RailgunFlames : MonoBehaviour
{
	Transform RailgunProj; 
	int GO;


    public _Waffe_RailgunFlames () {}

    public virtual void  Awake (){
		((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor = MainMatchmaker.MyColor/2;
		// Dividing by 2 halves alpha too, so alpha is reset to 1 on a copy and written back.
		Color startColor = ((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor;
		startColor.a = 1;
		((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor = startColor;

		RailgunProj = transform.parent.transform;
		if(RailgunProj.name != "RailgunProj"){GO = 1;}
	}
	
    public virtual void  Start (){
		if(GO == 1){
			transform.LookAt(GameObject.Find("groundcoll").transform);
			((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).Play();	}	
	}

    public virtual void Main() {}
}

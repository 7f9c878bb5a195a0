/*
 * Gives this particle system the parent renderer's _TintColor at full opacity and plays it at
 * start; the parent needs a renderer whose material has that property.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_RailgunFlamesEnemy : MonoBehaviour
{
	Transform RailgunProj; 
	int GO;
	Color NeCol;


    public _Waffe_RailgunFlamesEnemy () {}

    public virtual void  Start (){
		RailgunProj = transform.parent.transform;
		((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor = transform.parent.gameObject.renderer.material.GetColor("_TintColor");
		// startColor returns a copy, so alpha is changed locally and written back.
		Color startColor = ((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor;
		startColor.a = 1;
		((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor = startColor;
		((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).Play();			
	}

    public virtual void  FixedUpdate (){
		if(GO == 0){GO = 3;}
	}

    public virtual void Main() {}
}

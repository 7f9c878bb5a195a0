/*
 * Tints and plays this particle system with an RGB value read from its parent's name; an object
 * named trail also stops emitting after about seven seconds unless the root's _rigidbody_A has a
 * nonzero DontDestroy.
 */
using UnityEngine;
[System.Serializable]
public class _Particle_explo : MonoBehaviour
{
	Color MyColor_enemy;
	/// <summary>
	/// Stays 1 until a colour is applied, so the parse repeats every frame while the first value is
	/// 99 or more.
	/// </summary>
	int go = 1;
	float alpha = 8.0f;
	_rigidbody_A ScriptOtherRigidbody; 
	
    public _Particle_explo () {}
    public virtual void  Start (){
		ScriptOtherRigidbody = (_rigidbody_A)transform.root.transform.GetComponent("_rigidbody_A");        
	}
	
    public virtual void  Update (){
		if(go == 1){
			// Fields 1–3 of the comma-split parent name are r, g, b: "tank,0.2,0.8,1" gives (0.2,
			// 0.8, 1, 1). A missing field makes the index throw.
			if(float.Parse(transform.parent.gameObject.name.Split(","[0])[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat) < 99){  
				go = 0;
				MyColor_enemy.r = float.Parse(transform.parent.gameObject.name.Split(","[0])[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				MyColor_enemy.g = float.Parse(transform.parent.gameObject.name.Split(","[0])[2], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				MyColor_enemy.b = float.Parse(transform.parent.gameObject.name.Split(","[0])[3], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				MyColor_enemy.a = 1;
				
				((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).startColor = MyColor_enemy;
				((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).Play();  
			}
		}
		
		if(this.gameObject.name == "trail"){
			alpha -= Time.deltaTime;
				
			// Once alpha drops below 1, Stop is called again on every later frame.
			if(alpha < 1){if(ScriptOtherRigidbody.DontDestroy == 0){((ParticleSystem)this.gameObject.GetComponent(typeof(ParticleSystem))).Stop();}}	
		}
	}
	
    public virtual void Main() {}
}

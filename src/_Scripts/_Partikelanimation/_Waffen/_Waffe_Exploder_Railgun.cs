/*
 * Hides every child at spawn, then on the first physics step below height 888 snaps each child
 * whose short backward ray hits a surface onto that surface, facing its normal; later the parent's
 * meshes are combined and this object removed.
 */
using UnityEngine;
[System.Serializable]
public class _Waffe_Exploder_Railgun : MonoBehaviour
{
	int TestGo;
	RaycastHit hit;
	int countdown = 70; 
	
    public virtual void  Awake (){
		foreach(Transform PartScales in gameObject.transform){PartScales.transform.localScale = new Vector3( 0.0001f, 0.0001f, 0.0001f);}
	}
	
    public virtual void  FixedUpdate (){
		if(transform.position.y < 888){	
			if(countdown == 70){
				foreach(Transform ExplPart in gameObject.transform){
					// Layer mask 9 selects layers 0 and 3; children that hit nothing keep their
					// near-zero scale.
					if(Physics.Raycast(ExplPart.transform.position, ExplPart.transform.TransformDirection (-(Vector3.forward)), out hit, 1f, 9)){
						ExplPart.transform.localScale = new Vector3( 1.24f, 1.24f, 1.24f);
						ExplPart.transform.position = hit.point;

						ExplPart.transform.rotation = Quaternion.LookRotation(hit.normal);	
						}
					}
				}

			countdown --;
			// Combine runs on the 69th step, one step before destruction.
			if(countdown == 1){
				CombineMeshes combScript = null;
				combScript = (CombineMeshes)transform.parent.GetComponent (typeof(CombineMeshes));
				combScript.Combine();
				}
			if(countdown == 0){Destroy(gameObject);}	
		}	
	}

    public virtual void Main() {}
}

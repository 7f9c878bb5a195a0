/*
 * Cycles idle clips at random: each state plays one clip and then picks a new state after a fixed
 * time.
 */
using UnityEngine;

[System.Serializable]
public class _WinningAnim_char1 : MonoBehaviour 
{

	private int animstate = 1;
	
	private float animstatetime = 0;
	
	public void Start()
	{
			
	}
	
	public void Update()
	{
		if(animstate >= 1 && animstate <= 2){
			//Idle Anims
			if(animstatetime == 0){
				// animstatetime is 0 only on a state's first frame, so the crossfade runs once per
				// state. If the same state is picked again, the clip restarts.
				animation.CrossFadeQueued("anim1", 0.3f, QueueMode.PlayNow);
				
				foreach(AnimationState a in animation){
					a.speed = 3;
				}
			}
			
			animstatetime += Time.deltaTime;
			if(animstatetime >= 1.7f){
				// Random.Range with integers excludes the maximum, giving 1–9: anim1 for 1.7 s
				// with 2 of 9 odds, anim2 for 1.2 s with 7 of 9 odds.
				animstate = Random.Range(1, 10);
				animstatetime = 0;
			}
			
		}
		if(animstate >= 3 && animstate <= 9){
			//Idle Anims
			if(animstatetime == 0){
				animation.CrossFadeQueued("anim2", 0.3f, QueueMode.PlayNow);
				
				foreach(AnimationState a in animation){
					a.speed = 4;
				}
			}
			
			animstatetime += Time.deltaTime;
			if(animstatetime >= 1.2f){
				animstate = Random.Range(1, 10);
				animstatetime = 0;
			}
			
		}
	}
}

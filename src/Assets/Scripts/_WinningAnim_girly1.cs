/*
 * Picks idle clips at random from three states, starting in state 14 so anim3 plays first.
 */
using UnityEngine;

[System.Serializable]
public class _WinningAnim_girly1 : MonoBehaviour 
{

	private int animstate = 14;
	
	private float animstatetime = 0;
	
	public void Start()
	{
			
	}
	
	public void Update()
	{
		// The blocks run in sequence in the same frame. If an earlier block picks a state in a
		// later block's range, that clip starts in the same frame, for example state 2 rolling 12.
		if(animstate >= 1 && animstate <= 2){
			//Idle Anims
			if(animstatetime == 0){
				animation.CrossFadeQueued("anim2", 0.3f, QueueMode.PlayNow);
				
				foreach(AnimationState a in animation){
					a.speed = 3;
				}
			}
			
			animstatetime += Time.deltaTime;
			if(animstatetime >= 2f){
				// Range(1,16) yields 1–15: anim2 for 2 s (2 of 15), anim1 for 1 s (9 of 15), anim3
				// for 2.2 s (4 of 15).
				animstate = Random.Range(1, 16);
				animstatetime = 0;
			}
			
		}
		if(animstate >= 3 && animstate <= 11){
			//Idle Anims
			if(animstatetime == 0){
				animation.CrossFadeQueued("anim1", 0.3f, QueueMode.PlayNow);
				
				foreach(AnimationState a in animation){
					a.speed = 3;
				}
			}
			
			animstatetime += Time.deltaTime;
			if(animstatetime >= 1f){
				animstate = Random.Range(1, 16);
				animstatetime = 0;
			}
			
		}
		
		if(animstate >= 12 && animstate <= 15){
			//Idle Anims
			if(animstatetime == 0){
				animation.CrossFadeQueued("anim3", 0.3f, QueueMode.PlayNow);
				
				foreach(AnimationState a in animation){
					a.speed = 3;
				}
			}
			
			animstatetime += Time.deltaTime;
			if(animstatetime >= 2.2f){
				animstate = Random.Range(1, 16);
				animstatetime = 0;
			}
			
		}
	}
}

/*
 * Turns key presses into static movement flags each frame, then moves the player on each physics
 * step. Update reads input and handles jump buffering, and FixedUpdate applies gravity, jumps,
 * explosion knockback and horizontal velocity. Jump, rail-jump, speed and hit state lives in the
 * XavierSC component on the object named "PlayerName", so both methods read and write it. The
 * flags and AnimState are static, so every Player instance shares them.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class Player : MonoBehaviour 
{

    private XavierSC Xavier;
	/// <summary>
	/// Base horizontal speed, multiplied by makefaster (kept between 1 and 2) when VelocitySpeed is
	/// built.
	/// </summary>
	private float speed = 26f;
	[System.NonSerialized]
    public static float AnimState = 0.01f;
	public AudioClip jump;
	/// <summary>
	/// Set to 1 on a jump and drained at 5 per second, so it lasts about 0.2 s. A jump only re-arms
	/// it after it reaches 0.
	/// </summary>
	public float jumpsounddelay;
	
    [System.NonSerialized]
    public static bool Mforward = false;
	[System.NonSerialized]
    public static bool Mback = false;
	[System.NonSerialized]
    public static bool Mleft = false;
	[System.NonSerialized]
    public static bool Mright = false;
	[System.NonSerialized]
    public static bool BUTTON_JUMP_DOWN = false;
	
	/// <summary>
	/// Knockback velocity from an explosion. It is added to the rigidbody velocity and shrinks each
	/// step while Railjumping is 1.
	/// </summary>
	private Vector3 RailJumpVelo; 
	
	private Transform ExploChecker;
	private Transform MainCam;
	
	private int rocket_inair;
	
	private Vector3 ForceSpeed;
    private Vector3 VelocitySpeed;
    private Vector3 TransformedDirection;
	
	[System.NonSerialized]
	public static Vector3 LastPos;
	
	private RaycastHit hit;
	private float Magnituder;
	
	/// <summary>
	/// GameObject.Find needs objects named "PlayerName", "ExploChecker" and "Main Camera" to exist.
	/// It resets the shared jump and speed state to resting values.
	/// </summary>
	public void Start()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		Xavier.jumpdelay = 0;
		Xavier.jumpInAir = 1;
		Xavier.jumpspeed = 0;
		Xavier.jumping = 0;
		
		Xavier.Railjumpspeed = 0;
		Xavier.Railjumping = 0;
		
		Xavier.makefaster = 1;
		Xavier.rocketHit = 0;
		
		ExploChecker = GameObject.Find("ExploChecker").transform;
		MainCam = GameObject.Find("Main Camera").transform;
	}
	

	public void Update()
	{
		// A flag is set only when its opposite key is not held. If both keys are held, neither
		// branch runs, so the flag keeps its old value: holding W and then pressing S leaves
		// Mforward true and Mback false.
		if(Input.GetKey(MainSettings.InputForward)){
			if(Input.GetKey(MainSettings.InputBackward)){}
			else{
				Mforward = true;	
			}

		}else{
			Mforward = false;
		}
		
		
		if(Input.GetKey(MainSettings.InputBackward)){
			if(Input.GetKey(MainSettings.InputForward)){}
			else{
				Mback = true;	
			}

		}else{
			Mback = false;
		}
		
		
		if(Input.GetKey(MainSettings.InputLeft)){
			if(Input.GetKey(MainSettings.InputRight)){}
			else{
				Mleft = true;	
			}

		}else{
			Mleft = false;
		}
			
		
		if(Input.GetKey(MainSettings.InputRight)){
			if(Input.GetKey(MainSettings.InputLeft)){}
			else{
				Mright = true;	
			}

		}else{
			Mright = false;
		}

		
		// Works as a jump buffer: a press sets jumpdelay to 1, which drains at 3 per second, so
		// BUTTON_JUMP_DOWN stays true for about 0.33 s and a jump still fires if ground contact
		// comes soon after.
		if(Input.GetKeyDown(MainSettings.InputJump)){
			BUTTON_JUMP_DOWN = true;
			Xavier.jumpdelay = 1f;
		}else{
			Xavier.jumpdelay -= 3 * Time.deltaTime;
			if(Xavier.jumpdelay < 0){
				Xavier.jumpdelay = 0;
				BUTTON_JUMP_DOWN = false;
			}
		}
		
		// Runs after input is read, so a nonzero Cam.IsDeath clears every flag for this frame.
		if(Cam.IsDeath != 0){
			Mforward = false;
			Mback = false;
			Mleft = false;
			Mright = false;
			BUTTON_JUMP_DOWN = false;
		}


			

		// Grace window: jumpInAir is full on the ground and drains at 3 per second in the air, so
		// a jump can still start about 0.33 s after leaving the ground.
		if(Xavier.Groundcollided == 1){
			Xavier.jumpInAir = 1;
		}else{
			Xavier.jumpInAir -= 3 * Time.deltaTime;
			if(Xavier.jumpInAir < 0){
				Xavier.jumpInAir = 0;
			}
		}
		
		// The jump uses up jumpInAir, so a held buffer cannot fire twice. FixedUpdate turns
		// jumpspeed 0.14 into upward movement.
		if(BUTTON_JUMP_DOWN && Xavier.jumpInAir != 0){
			Xavier.jumpInAir = 0; 
			Xavier.jumpspeed = 0.14f;
			Xavier.jumping = 1;
			if(jumpsounddelay == 0){
				jumpsounddelay = 1f;
			}
		}
		
		if(jumpsounddelay != 0){
			jumpsounddelay -= 5 * Time.deltaTime;
			if(jumpsounddelay < 0){
				jumpsounddelay = 0;
			}
		}
	}
	
	
	public void FixedUpdate()
	{		
		// An explosion counts as a hit when ExploChecker is within 1.3 units of a point 0.45 below
		// the camera. RailJumpVelo then points away from the checker, scaled to 10.
		if(Vector3.Distance(ExploChecker.transform.position, MainCam.transform.position - new Vector3(0,0.45f,0)) <= 1.3f){
			Xavier.jumpspeed = 0.07f;
			Xavier.jumping = 1;
			
			Xavier.Railjumpspeed = 1;
			Xavier.Railjumping = 1;
			RailJumpVelo = (-(ExploChecker.transform.position - (MainCam.transform.position - new Vector3(0,0.45f,0))).normalized) * 10;
			
			
			ExploChecker.transform.position = new Vector3(ExploChecker.transform.position.x, 
			                                              				1000, 
			                                              				ExploChecker.transform.position.z);
			
			 Xavier.rocketHit = 1f;
		}
		// The checker is parked at y=1000 after every check, so each placement can trigger at most
		// one hit.
		ExploChecker.transform.position = new Vector3(ExploChecker.transform.position.x, 
		                                              				1000, 
		                                              				ExploChecker.transform.position.z);
		
		
		if(Xavier.Railjumping == 1){
			
			// Railjumpspeed steps 1, 0.998, 0.996, and so on, and each step multiplies the
			// velocity by it, so the knockback shrinks on a compounding curve until it is cleared
			// at 0.
			Xavier.Railjumpspeed -= 0.002f;
			
			RailJumpVelo *= Xavier.Railjumpspeed;
			if(Xavier.Railjumpspeed <= 0){
				RailJumpVelo = new Vector3(0, 0, 0);
				Xavier.Railjumping = 0;
				Xavier.Railjumpspeed = 0;
			}
			
			
		}
		
		
		// A hit lasts 25 steps (1 / 0.04). While it is nonzero, velocity is written even with no
		// movement keys held.
		if(Xavier.rocketHit != 0){
			Xavier.rocketHit -= 0.04f;
			if(Xavier.rocketHit <= 0){
				Xavier.rocketHit = 0;
			}
		}
		
		
		// Gravity: fall speed grows by 0.008 per step, capped at 0.3 units per step.
		if(Xavier.Groundcollided == 0 && Xavier.jumping == 0){
			Xavier.jumpspeed += 0.008f;
			if(Xavier.jumpspeed >= 0.3f){Xavier.jumpspeed = 0.3f;}
			transform.Translate(0, -Xavier.jumpspeed, 0);
		}
		
		// Rise: 0.14 falls by 0.012 per step, so a normal jump lifts for about 12 steps before
		// gravity takes over.
		if(Xavier.jumping == 1){
			Xavier.jumpspeed -= 0.012f;
			if(Xavier.jumpspeed <= 0){
				Xavier.jumpspeed = 0;
				Xavier.jumping = 0;
			}
			
			transform.Translate(0, Xavier.jumpspeed, 0);
		}
		
		// Snaps the player 0.45 above the ground height reported by groundcoll_script.
		if(Xavier.Groundcollided == 1 && Xavier.jumping == 0){
			Xavier.jumpspeed = 0;
			transform.position = new Vector3(transform.position.x, 
			                                 groundcoll_script.GroundcollidedPosY + 0.45f, 
			                                 transform.position.z);
		}
		
		

		// Jumping, or airborne with any key held, raises makefaster by 0.02 per step to 2 (50
		// steps from 1). Grounded, it drops by 0.04 per step back to 1 (25 steps).
		if(Xavier.jumping == 1 || BUTTON_JUMP_DOWN){
			Xavier.makefaster += 0.02f;
			if(Xavier.makefaster >= 2f){Xavier.makefaster = 2f;}
		}else{
			if(Xavier.Groundcollided == 0){
				if(Mforward || Mback || Mleft || Mright){
					Xavier.makefaster += 0.02f;
					if(Xavier.makefaster >= 2f){Xavier.makefaster = 2f;}
				}
			}else if(Xavier.Groundcollided == 1){
				Xavier.makefaster -= 0.04f;
				if(Xavier.makefaster <= 1f){Xavier.makefaster = 1f;}
			}
		}
		
		

		/*XZ*/
		AnimState = 0.01f;
 		
		// Both vectors reset each step. The later blocks overwrite earlier ones, so for diagonals
		// the combined blocks below win.
		ForceSpeed = new Vector3(0, 0, 0);
		VelocitySpeed = new Vector3(0, 0, 0);
		
		/*XZ*/
		if(Mforward){
			ForceSpeed = new Vector3(0, 0, 5);
			AnimState = 1;
		}
		
		if(Mback){
			VelocitySpeed = new Vector3(0, 0, -speed * Xavier.makefaster);
			ForceSpeed = new Vector3(0, 0, -5);
			AnimState = 2;
		}
		
		if(Mleft){
			VelocitySpeed = new Vector3(-speed * Xavier.makefaster, 0, 0);
			ForceSpeed = new Vector3(-5, 0, 0);
			AnimState = 3;
		}
		
		if(Mright){
			ForceSpeed = new Vector3(5, 0, 0);
			VelocitySpeed = new Vector3(speed * Xavier.makefaster, 0, 0);
			AnimState = 4;

		}
		
		/*XZ*/
		if(Mforward && Mleft){
			VelocitySpeed = new Vector3(-(speed * Xavier.makefaster), 0, speed * Xavier.makefaster);
			ForceSpeed = new Vector3(-3.5f, 0, 3.5f);
		}
		else if(Mforward && Mright){
			VelocitySpeed = new Vector3(speed * Xavier.makefaster * 0.25f, 0, speed * Xavier.makefaster * 0.25f);
			ForceSpeed = new Vector3(3.5f, 0, 3.5f);
		}
		
		/*XZ*/
		if(Mback && Mleft){
			VelocitySpeed = new Vector3(speed * Xavier.makefaster * 0.25f, 0, speed * Xavier.makefaster * 0.25f);
			AnimState = 2;
			ForceSpeed = new Vector3(-3.5f, 0, -3.5f);
		}
		else if(Mback && Mright){
			AnimState = 2;
			VelocitySpeed = new Vector3(-(speed * Xavier.makefaster) * 0.25f, 0, speed * Xavier.makefaster * 0.25f);
			ForceSpeed = new Vector3(3.5f, 0, -3.5f);
		}
		
		
		if(Xavier.Groundcollided == 1){
			// High drag stops ground sliding. It is replaced by 10 only when there is movement
			// force or an active hit.
			rigidbody.drag = 99f;
		}
		
		
		if(ForceSpeed != new Vector3(0, 0, 0) || Xavier.rocketHit != 0){
			
			
			rigidbody.drag = 10f;
			// Local force is scaled by 1.5 and makefaster, then turned into world space with the
			// vertical part dropped. For example, forward at makefaster 1 gives local (0,0,7.5).
			// Velocity is only written here, so with no input the rigidbody keeps its old velocity
			// under drag.
			TransformedDirection = transform.TransformDirection((ForceSpeed*1.5f) * Xavier.makefaster);
			rigidbody.velocity = RailJumpVelo + new Vector3(TransformedDirection.x, 0, TransformedDirection.z);
		} 
		
		// These run last, so jumping (5) wins over airborne (6), which wins over any movement
		// code.
		if(Xavier.Groundcollided == 0){AnimState = 6;}
		if(Xavier.jumping == 1){AnimState = 5;}
	}
}

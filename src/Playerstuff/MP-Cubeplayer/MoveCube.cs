/*
 * Represents one networked player as a cube object and keeps a shared six-slot player table in the
 * XavierSC component up to date. The copy owned by this client follows the local Player1 transform
 * and camera, and puts the camera hit point into localScale and Player.AnimState into the z Euler
 * angle. Other copies read those same fields back to move a spawned EnemyAnim2 model, pick its
 * animation and replay railgun shots. Both kinds of copy run a death and respawn cycle through the
 * IsDeath values 0 to 3. Set-up waits until a scene other than "START" is loaded, and that set-up
 * has to finish before the per-frame code can use the cached transforms.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveCube : MonoBehaviour
{
	private XavierSC Xavier;

	/// <summary>
	/// Holds the Photon owner's ToString() text, filled in Start; it is the key matched against the
	/// six PlayerNName slots in Xavier, and OnDestroy matches on it again.
	/// </summary>
	public string owner = "none";

	/// <summary>
	/// Life state: 0 alive, 1 just killed, 2 dead and waiting, 3 respawning. This class moves 1 to
	/// 2 and 3 to 0 but never sets 1 itself, so the value 1 has to come from outside.
	/// </summary>
	public int IsDeath;

	/// <summary>
	/// Name of the GameObject that scored the kill; on death it is looked up with GameObject.Find,
	/// and the MoveCube it finds gets this player's position as its KillShot.
	/// </summary>
	public string KilledBy = "none";

	/// <summary>
	/// Checked only on the owner side: when it is 1 and the match has finished, the ragdoll is
	/// marked DontDestroy and this moves to 2, so that happens once.
	/// </summary>
	public int DontDestroyRigidbody;

	private PhotonView PhotonView;

	private Transform Player1;

	private Transform MainCam;

	private GameObject EnemyDummy;

	private GameObject EnemyDummyOutl;

	private GameObject EnemySmoother;

	private GameObject SpawnParticles;

	private Transform hitbox1;

	private Transform hitbox2;

	/// <summary>
	/// Set-up stage: 0 waiting for a non-"START" scene, 1 set-up pending, 2 done.
	/// </summary>
	private int getMainCam;

	/// <summary>
	/// Last localScale value a remote copy acted on as a shot point; Awake starts it at (1,1,1),
	/// the same value the shot check skips.
	/// </summary>
	private Vector3 RayHitOld;

	/// <summary>
	/// World point where a kill happened; any non-zero value makes the next FixedUpdate draw a kill
	/// beam from it, and the field then goes back to zero.
	/// </summary>
	public Vector3 KillShot;

	/// <summary>
	/// Hit-flash state on remote copies: 0 off, 1 dimming, 2 brightening; it runs until
	/// PulsateCounter reaches 1 second.
	/// </summary>
	public int PulsateBeforeDeath;

	public float Pulsate = 1f;

	public float PulsateCounter;

	private Color PulsateCol;

	private MoveCube ScriptOtherMoveCube;

	private _rigidbody_A ScriptOtherRigidbody;

	private RaycastHit hit;

	private Transform TempTransf;

	private Transform RailgunProjEnemy;

	private Transform RailgunProjEnemy_Welle;

	private Transform EnemyWep;

	private Transform Rail;

	private Transform Railwelle;

	private Transform Countdown0;

	private Transform Countdown1;

	private Transform Countdown2;

	private Transform Countdown3;

	private GameObject MyRagdoll;

	private GameObject MyDeathCam;

	private float Spawntime = 3f;

	private int SpawnPoint;

	private Scoreboard Scoreboard;

	/// <summary>
	/// Respawn position read by a remote copy when IsDeath is 3.
	/// </summary>
	public float EnewPosX;

	public float EnewPosY;

	public float EnewPosZ;

	/// <summary>
	/// OldPos, NewPos and Timer drive a lerp of EnemySmoother toward the latest position this copy
	/// has received.
	/// </summary>
	private Vector3 OldPos;

	private Vector3 NewPos;

	private float Timer;

	private float TimeToTravel;

	private float Travel;

	private GameObject BulletDecalsOtherPlayer;

	private GameObject BulletShooterOther;

	private BulletDecalsOther other;

	/// <summary>
	/// Joint2 yaw saved after the lerp in FixedUpdate, so it can be put back after animation has
	/// run.
	/// </summary>
	private float _bodyrot1;

	private Transform Bone_Joint2;

	private Transform Bone_Joint1;

	private Transform Bone_Joint2Outl;

	public Color KilledByCol;

	private Color MyColor_enemy;

	private int WarmupTemp;

	private __DeathCamera ScriptMyDeathCam;

	/// <summary>
	/// Guard so the end-of-match ragdoll or particle step happens only once per object.
	/// </summary>
	private int ok;

	private int alreadyInList;

	/// <summary>
	/// Counts down the spawn-protection display on remote copies; set to 1 on death and to 0 when
	/// this player fires.
	/// </summary>
	private float spawnProtectionTimer = 1f;

	private GameObject spawnProtect;

	/// <summary>
	/// 0 means not yet checked, 1 means marked spectator, 2 means confirmed in play; LateUpdate
	/// sets it back to 0 every 3 seconds so the check runs again.
	/// </summary>
	private int isSpec;

	private string WhoIsSpec = string.Empty;

	private float isSpecCounter;

	public virtual void Awake()
	{
		// Depends on a scene object named "PlayerName" with an XavierSC component; every method
		// below reads or writes through this reference.
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		// Keeps the cube across scene loads, which is why set-up is delayed until FixedUpdate sees
		// a level other than "START".
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
		// Matches the (1,1,1) value the shot check ignores, so no shot is replayed before a real
		// hit point comes in.
		RayHitOld = new Vector3(1f, 1f, 1f);
	}

	public virtual void Start()
	{
		PhotonView = (PhotonView)GetComponent("PhotonView");
		// The owner text is read as comma-separated parts: part 0 is used as the object name,
		// parts 1 to 3 are parsed as a colour and part 4 goes into the join message. A string with
		// fewer than five parts throws here.
		owner = PhotonView.photonView.owner.ToString();
		MainMatchmaker.JoinText = "- " + owner.Split(","[0])[4] + " joined the game -";
		MainMatchmaker.JoinTextAlpha = 1f;
		gameObject.name = PhotonView.photonView.owner.ToString().Split(","[0])[0];
		NewPos = new Vector3(0f, 0f, 0f);
		// Six separate checks against the slot names; any match sets alreadyInList, so a returning
		// owner keeps its old kills and deaths.
		if (owner == Xavier.Player1Name)
		{
			alreadyInList = 1;
		}
		if (owner == Xavier.Player2Name)
		{
			alreadyInList = 1;
		}
		if (owner == Xavier.Player3Name)
		{
			alreadyInList = 1;
		}
		if (owner == Xavier.Player4Name)
		{
			alreadyInList = 1;
		}
		if (owner == Xavier.Player5Name)
		{
			alreadyInList = 1;
		}
		if (owner == Xavier.Player6Name)
		{
			alreadyInList = 1;
		}
		// Fills the first slot whose name is "none" and resets that slot's kills and deaths. If
		// all six are taken, the owner goes into no slot at all.
		if (alreadyInList == 0)
		{
			if (Xavier.Player1Name == "none")
			{
				Xavier.Player1Name = owner;
				Xavier.Player1Kills = 0;
				Xavier.Player1Deaths = 0;
				Xavier.Player1ActualIngame = 1;
			}
			else
			{
				if (Xavier.Player2Name == "none")
				{
					Xavier.Player2Name = owner;
					Xavier.Player2Kills = 0;
					Xavier.Player2Deaths = 0;
					Xavier.Player2ActualIngame = 1;
				}
				else
				{
					if (Xavier.Player3Name == "none")
					{
						Xavier.Player3Name = owner;
						Xavier.Player3Kills = 0;
						Xavier.Player3Deaths = 0;
						Xavier.Player3ActualIngame = 1;
					}
					else
					{
						if (Xavier.Player4Name == "none")
						{
							Xavier.Player4Name = owner;
							Xavier.Player4Kills = 0;
							Xavier.Player4Deaths = 0;
							Xavier.Player4ActualIngame = 1;
						}
						else
						{
							if (Xavier.Player5Name == "none")
							{
								Xavier.Player5Name = owner;
								Xavier.Player5Kills = 0;
								Xavier.Player5Deaths = 0;
								Xavier.Player5ActualIngame = 1;
							}
							else
							{
								if (Xavier.Player6Name == "none")
								{
									Xavier.Player6Name = owner;
									Xavier.Player6Kills = 0;
									Xavier.Player6Deaths = 0;
									Xavier.Player6ActualIngame = 1;
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (Application.loadedLevelName != "START")
		{
			// Moves to stage 1 only once; the set-up blocks below then move it to 2.
			if (getMainCam == 0)
			{
				getMainCam = 1;
			}
		}
		if (PhotonView.photonView.isMine)
		{
			// Owner set-up: caches Player1, Main Camera and the four countdown objects, then
			// starts this player in the dead state (IsDeath 2, y 1000, main camera off, Spawntime
			// 4), so the first spawn goes through the same click-to-respawn path as later ones.
			if (getMainCam == 1)
			{
				Player1 = GameObject.Find("Player1").transform;
				MainCam = GameObject.Find("Main Camera").transform;
				getMainCam = 2;
				renderer.enabled = false;
				Cam.IsDeath = 1;
				MyDeathCam = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("DeathCameraDummy"), new Vector3(0f, -3f, 0f), Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, 0f));
				((Camera)MainCam.gameObject.GetComponent(typeof(Camera))).enabled = false;
				Spawntime = 4f;
				Countdown0 = GameObject.Find("CountDown0").transform;
				Countdown1 = GameObject.Find("CountDown1").transform;
				Countdown2 = GameObject.Find("CountDown2").transform;
				Countdown3 = GameObject.Find("CountDown3").transform;
				IsDeath = 2;
				Vector3 position = transform.position;
				position.y = 1000f;
				transform.position = position;
			}
			// While alive, the owner's cube carries its state in its own transform: Cam.RayHit
			// goes in localScale, the yaw comes from Player1, the pitch from the camera, and
			// Player.AnimState goes in the world z angle. Remote copies read these fields back.
			if (IsDeath == 0)
			{
				transform.localScale = Cam.RayHit;
				transform.position = Player1.position + new Vector3(0f, 0.48f, 0f);
				Vector3 angles = transform.localEulerAngles;
				angles.y = Player1.localEulerAngles.y;
				transform.localEulerAngles = angles;
				angles = transform.localEulerAngles;
				angles.x = MainCam.localEulerAngles.x;
				transform.localEulerAngles = angles;
				Vector3 worldAngles = transform.eulerAngles;
				worldAngles.z = Player.AnimState;
				transform.eulerAngles = worldAngles;
			}
		}
		else
		{
			// Remote set-up: creates the EnemyAnim2 model, the smoother and this owner's own
			// copies of the decal and bullet-shooter objects, gives them owner-specific names, and
			// tints them with the colour parsed from the owner text.
			if (getMainCam == 1)
			{
				getMainCam = 2;
				renderer.enabled = false;
				EnemyDummy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("EnemyAnim2"), new Vector3(0f, 500f, 0f), Quaternion.Euler(0f, 0f, 0f));
				EnemyDummy.name = PhotonView.photonView.owner.ToString().Split(","[0])[0] + "Model";
				EnemySmoother = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("EnemySmoother"));
				RailgunProjEnemy = GameObject.Find("RailgunProjEnemy").transform;
				RailgunProjEnemy_Welle = GameObject.Find("welleplaneEnemy").transform;
				BulletDecalsOtherPlayer = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("Bullet Decals OtherPlayer"));
				BulletShooterOther = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("BulletShooterOther"));
				BulletDecalsOtherPlayer.gameObject.name += PhotonView.photonView.owner.ToString();
				BulletShooterOther.gameObject.name += PhotonView.photonView.owner.ToString();
				other = (BulletDecalsOther)BulletShooterOther.GetComponent("BulletDecalsOther");
				other.DecalOther = BulletDecalsOtherPlayer.name;
				MyColor_enemy.r = float.Parse(PhotonView.photonView.owner.ToString().Split(","[0])[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				MyColor_enemy.g = float.Parse(PhotonView.photonView.owner.ToString().Split(","[0])[2], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				MyColor_enemy.b = float.Parse(PhotonView.photonView.owner.ToString().Split(","[0])[3], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				renderer.material.color = MyColor_enemy;
				// The decal renderer gets the owner colour first and then has its alpha set to
				// 0.9; its path is found through the decal copy's renamed object.
				GameObject.Find(BulletDecalsOtherPlayer.name + "/Decals Mesh Renderer").renderer.material.color = MyColor_enemy;
				Color decalColor = GameObject.Find(BulletDecalsOtherPlayer.name + "/Decals Mesh Renderer").renderer.material.color;
				decalColor.a = 0.9f;
				GameObject.Find(BulletDecalsOtherPlayer.name + "/Decals Mesh Renderer").renderer.material.color = decalColor;
				PulsateCol = renderer.material.color;
				// Looks at the model's direct children: the hitboxes are renamed to the owner's
				// name, and under joint1 and joint2 the weapon is tinted and the weppndummy
				// transform is kept as the muzzle for beams.
				foreach (Transform child in EnemyDummy.transform)
				{
					if (child.transform.name == "hitbox1")
					{
						hitbox1 = child;
						hitbox1.name = PhotonView.photonView.owner.ToString().Split(","[0])[0];
					}
					if (child.transform.name == "hitbox2")
					{
						hitbox2 = child;
						hitbox2.name = PhotonView.photonView.owner.ToString().Split(","[0])[0];
					}
					if (child.transform.name == "SpawnProtect")
					{
						spawnProtect = child.gameObject;
					}
					if (child.transform.name == "joint1")
					{
						Bone_Joint1 = child;
						Bone_Joint1.gameObject.renderer.material.color = MainMatchmaker.EnemyModelColor;
						// Replaces the PulsateCol set just above, so the hit flash scales the
						// shared enemy model colour and not the owner colour.
						PulsateCol = MainMatchmaker.EnemyModelColor;
						foreach (Transform jointChild in child.transform)
						{
							if (jointChild.transform.name == "joint2")
							{
								foreach (Transform weaponPart in jointChild.transform)
								{
									if (weaponPart.transform.name == "weppn")
									{
										weaponPart.gameObject.renderer.materials[1].color = MyColor_enemy;
									}
									if (weaponPart.transform.name == "weppndummy")
									{
										EnemyWep = weaponPart;
									}
								}
							}
						}
					}
				}
				// A second pass that caches joint2; the per-frame code below uses it with no null
				// check, so the model needs this hierarchy.
				foreach (Transform bone in EnemyDummy.transform)
				{
					if (bone.transform.name == "joint1")
					{
						foreach (Transform boneChild in bone.transform)
						{
							if (boneChild.transform.name == "joint2")
							{
								Bone_Joint2 = boneChild;
							}
						}
					}
				}
			}
			// Runs every FixedUpdate on remote copies. The model's yaw and joint2's yaw ease
			// toward the received angles at a rate of 15 times deltaTime per step.
			Vector3 dummyAngles = EnemyDummy.transform.localEulerAngles;
			dummyAngles.y = Mathf.LerpAngle(EnemyDummy.transform.localEulerAngles.y, transform.localEulerAngles.y, 15f * Time.deltaTime);
			EnemyDummy.transform.localEulerAngles = dummyAngles;
			Vector3 boneAngles = Bone_Joint2.transform.localEulerAngles;
			// The cube's pitch, offset by 180 degrees and negated, becomes joint2's local yaw.
			boneAngles.y = Mathf.LerpAngle(Bone_Joint2.transform.localEulerAngles.y, -(transform.localEulerAngles.x + 180f), 15f * Time.deltaTime);
			Bone_Joint2.transform.localEulerAngles = boneAngles;
			_bodyrot1 = Bone_Joint2.transform.localEulerAngles.y;
			// Chooses the animation from the received z angle in 1-wide bands: below 0.5 idle,
			// then forward, backward, left, right, jump and jumpidle, ending at 6.5. For example,
			// z = 3 falls between 2.5 and 3.5 and plays "left". Values exactly on a band edge,
			// such as 0.5, match no band and leave the current animation playing.
			if (!(transform.localEulerAngles.z >= 0.5f))
			{
				if (!(transform.localEulerAngles.z <= -0.5f) && !EnemyDummy.animation.IsPlaying("idle"))
				{
					EnemyDummy.animation.CrossFade("idle");
				}
			}
			if (!(transform.localEulerAngles.z <= 0.5f))
			{
				if (!(transform.localEulerAngles.z >= 1.5f) && !EnemyDummy.animation.IsPlaying("forward"))
				{
					EnemyDummy.animation.CrossFade("forward");
				}
			}
			if (!(transform.localEulerAngles.z <= 1.5f))
			{
				if (!(transform.localEulerAngles.z >= 2.5f) && !EnemyDummy.animation.IsPlaying("backward"))
				{
					EnemyDummy.animation.CrossFade("backward");
				}
			}
			if (!(transform.localEulerAngles.z <= 2.5f))
			{
				if (!(transform.localEulerAngles.z >= 3.5f) && !EnemyDummy.animation.IsPlaying("left"))
				{
					EnemyDummy.animation.CrossFade("left");
				}
			}
			if (!(transform.localEulerAngles.z <= 3.5f))
			{
				if (!(transform.localEulerAngles.z >= 4.5f) && !EnemyDummy.animation.IsPlaying("right"))
				{
					EnemyDummy.animation.CrossFade("right");
				}
			}
			if (!(transform.localEulerAngles.z <= 4.5f))
			{
				if (!(transform.localEulerAngles.z >= 5.5f) && !EnemyDummy.animation.IsPlaying("jump"))
				{
					EnemyDummy.animation.CrossFade("jump", 0.1f);
				}
			}
			if (!(transform.localEulerAngles.z <= 5.5f))
			{
				if (!(transform.localEulerAngles.z >= 6.5f) && !EnemyDummy.animation.IsPlaying("jumpidle"))
				{
					EnemyDummy.animation.Play("jumpidle");
				}
			}
			// Puts back the saved joint2 yaw after the animation calls.
			boneAngles = Bone_Joint2.transform.localEulerAngles;
			boneAngles.y = _bodyrot1;
			Bone_Joint2.transform.localEulerAngles = boneAngles;
			// Reads a new shot point from localScale. The value has to differ from the last one
			// handled and must not be (1,1,1) or zero.
			if (transform.localScale != RayHitOld && transform.localScale != new Vector3(1f, 1f, 1f) && transform.localScale != new Vector3(0f, 0f, 0f))
			{
				// Casts from the cube toward the shot point (localScale minus position) up to 100
				// units. The effects play only on a hit while alive, but RayHitOld is updated
				// either way, so each point is used once.
				if (Physics.Raycast(transform.position, -(transform.position - transform.localScale), out hit, 100f) && IsDeath == 0)
				{
					// Firing takes away spawn protection, so the shield renderer turns off on the
					// next Update.
					spawnProtectionTimer = 0f;
					BulletShooterOther.transform.position = transform.localScale;
					BulletShooterOther.transform.rotation = Quaternion.LookRotation(-hit.normal);
					Railwelle = (Transform)UnityEngine.Object.Instantiate(RailgunProjEnemy_Welle, transform.localScale, Quaternion.LookRotation(-hit.normal));
					Railwelle.renderer.material.SetColor("_TintColor", MyColor_enemy / 2f);
					// The beam is placed at the hit point and faces the enemy weapon; its name
					// gets the owner text added.
					Rail = (Transform)UnityEngine.Object.Instantiate(RailgunProjEnemy, transform.localScale, Quaternion.LookRotation((EnemyWep.transform.position - transform.localScale).normalized));
					Rail.name += PhotonView.photonView.owner.ToString();
					EnemyWep.audio.Play();
					other.OtherEnemyPos = EnemyWep.transform.position;
					foreach (Transform railPart in Rail.transform)
					{
						if (railPart.transform.name == "RailgunStrahl")
						{
							((_Waffe_RailstrahlEnemy)railPart.transform.GetComponent(typeof(_Waffe_RailstrahlEnemy))).EnemyWepAim = EnemyWep.transform.position;
							railPart.renderer.material.SetColor("_TintColor", MyColor_enemy / 2f + new Color(0f, 0f, 0f, 0.4f));
						}
					}
				}
				RayHitOld = transform.localScale;
			}
			// Kill beam: drawn from the victim's position toward this player's weapon, with the
			// flames child turned on. KillShot is cleared straight away, so it plays once per
			// kill.
			if (KillShot != new Vector3(0f, 0f, 0f))
			{
				Rail = (Transform)UnityEngine.Object.Instantiate(RailgunProjEnemy, KillShot, Quaternion.LookRotation((EnemyWep.transform.position - KillShot).normalized));
				Rail.name = Rail.name + "Killa" + PhotonView.photonView.owner.ToString();
				KillShot = new Vector3(0f, 0f, 0f);
				foreach (Transform killPart in Rail.transform)
				{
					if (killPart.transform.name == "RailgunStrahl")
					{
						((_Waffe_RailstrahlEnemy)killPart.transform.GetComponent(typeof(_Waffe_RailstrahlEnemy))).EnemyWepAim = EnemyWep.transform.position;
						killPart.renderer.material.SetColor("_TintColor", MyColor_enemy / 2f + new Color(0f, 0f, 0f, 0.4f));
					}
					if (killPart.transform.name == "flames")
					{
						((_Waffe_tempflamesenemy)killPart.transform.GetComponent(typeof(_Waffe_tempflamesenemy))).ColorE = MyColor_enemy / 2f;
						((_Waffe_tempflamesenemy)killPart.transform.GetComponent(typeof(_Waffe_tempflamesenemy))).GOGO = 1;
					}
				}
			}
		}
	}

	public virtual void LateUpdate()
	{
		// Remote: this runs after animation, so writing _bodyrot1 again here keeps the lerped
		// joint2 yaw instead of the animated one.
		if (!PhotonView.photonView.isMine)
		{
			if (Bone_Joint2 != null)
			{
				Vector3 boneAngles = Bone_Joint2.transform.localEulerAngles;
				boneAngles.y = _bodyrot1;
				Bone_Joint2.transform.localEulerAngles = boneAngles;
			}
		}
		else
		{
			// Owner: y 2000 while spectating, y 1100 while dead. These heights are what the
			// spectator check below reads.
			if (Xavier.Spectate == 1)
			{
				Vector3 position = transform.position;
				position.y = 2000f;
				transform.position = position;
			}
			if (IsDeath == 2 && Xavier.Spectate != 1)
			{
				Vector3 position2 = transform.position;
				position2.y = 1100f;
				transform.position = position2;
			}
		}
		// Every 3 seconds isSpec goes back to 0, so a player's spectator flag can change again.
		isSpecCounter += Time.deltaTime;
		if (!(isSpecCounter < 3f))
		{
			isSpec = 0;
			isSpecCounter = 0f;
		}
		if (isSpec != 2)
		{
			// A copy counts as a spectator when y is above 1500 or exactly -100. A dead owner sits
			// at 1100, so it is not counted. The flag is set to 1 only while isSpec is 0.
			if (transform.position.y > 1500f || transform.position.y == -100f)
			{
				if (isSpec == 0)
				{
					if (PhotonView.photonView.owner.ToString() == Xavier.Player1Name)
					{
						Xavier.Player1Spec = 1;
						isSpec = 1;
					}
					if (PhotonView.photonView.owner.ToString() == Xavier.Player2Name)
					{
						Xavier.Player2Spec = 1;
						isSpec = 1;
					}
					if (PhotonView.photonView.owner.ToString() == Xavier.Player3Name)
					{
						Xavier.Player3Spec = 1;
						isSpec = 1;
					}
					if (PhotonView.photonView.owner.ToString() == Xavier.Player4Name)
					{
						Xavier.Player4Spec = 1;
						isSpec = 1;
					}
					if (PhotonView.photonView.owner.ToString() == Xavier.Player5Name)
					{
						Xavier.Player5Spec = 1;
						isSpec = 1;
					}
					if (PhotonView.photonView.owner.ToString() == Xavier.Player6Name)
					{
						Xavier.Player6Spec = 1;
						isSpec = 1;
					}
				}
			}
			// Any other height clears the matching PlayerNSpec and sets isSpec to 2, which skips
			// both checks until the next 3-second reset.
			if (!(transform.position.y >= 1500f) && transform.position.y != -100f)
			{
				if (PhotonView.photonView.owner.ToString() == Xavier.Player1Name)
				{
					Xavier.Player1Spec = 0;
					isSpec = 2;
				}
				if (PhotonView.photonView.owner.ToString() == Xavier.Player2Name)
				{
					Xavier.Player2Spec = 0;
					isSpec = 2;
				}
				if (PhotonView.photonView.owner.ToString() == Xavier.Player3Name)
				{
					Xavier.Player3Spec = 0;
					isSpec = 2;
				}
				if (PhotonView.photonView.owner.ToString() == Xavier.Player4Name)
				{
					Xavier.Player4Spec = 0;
					isSpec = 2;
				}
				if (PhotonView.photonView.owner.ToString() == Xavier.Player5Name)
				{
					Xavier.Player5Spec = 0;
					isSpec = 2;
				}
				if (PhotonView.photonView.owner.ToString() == Xavier.Player6Name)
				{
					Xavier.Player6Spec = 0;
					isSpec = 2;
				}
			}
		}
	}

	public virtual void Update()
	{
		// When MapVoteCounter is 2 or less, the object is removed across the network and also
		// destroyed locally; the code after this still runs for the rest of this frame.
		if (Xavier.MapVoteCounter <= 2)
		{
			PhotonNetwork.Destroy(gameObject);
			UnityEngine.Object.Destroy(gameObject);
		}
		if (!PhotonView.photonView.isMine)
		{
			if (IsDeath == 0)
			{
				// The shield renderer turns off once the timer reaches zero. A hit sets the timer
				// to 1 and firing sets it to 0.
				spawnProtectionTimer -= Time.deltaTime;
				if (!(spawnProtectionTimer > 0f))
				{
					spawnProtectionTimer = 0f;
					if (spawnProtect.renderer.enabled)
					{
						spawnProtect.renderer.enabled = false;
					}
				}
				// Each new received position restarts the smoothing from the smoother's current
				// spot. With Timer times 5, the smoother reaches NewPos minus 0.52 in y after 0.2
				// seconds and then stays there.
				if (NewPos != transform.position)
				{
					Timer = 0f;
					OldPos = EnemySmoother.transform.position;
					NewPos = transform.position;
				}
				Timer += Time.deltaTime;
				EnemySmoother.transform.position = Vector3.Lerp(OldPos, NewPos - new Vector3(0f, 0.52f, 0f), Timer * 5f);
			}
			// Hit flash: Pulsate moves at 10 per second between 0.4 and 1. Starting at 1, it
			// reaches 0.4 after about 0.06 seconds and turns back. After 1 second in total the
			// colour is restored and the state goes to 0.
			if (PulsateBeforeDeath >= 1 && !(PulsateCounter >= 1f))
			{
				PulsateCounter += Time.deltaTime;
				if (PulsateBeforeDeath == 2)
				{
					Pulsate += 10f * Time.deltaTime;
					if (!(Pulsate < 1f))
					{
						PulsateBeforeDeath = 1;
					}
				}
				if (PulsateBeforeDeath == 1)
				{
					Pulsate -= 10f * Time.deltaTime;
					if (!(Pulsate > 0.4f))
					{
						PulsateBeforeDeath = 2;
					}
				}
				Bone_Joint1.gameObject.renderer.material.color = PulsateCol * Pulsate;
			}
			else if (PulsateBeforeDeath >= 1 && !(PulsateCounter < 1f))
			{
				Bone_Joint1.gameObject.renderer.material.color = PulsateCol;
				PulsateBeforeDeath = 0;
			}
			// Remote death: resets the shield and the flash, gives the killer its KillShot, drops
			// a ragdoll named with the killer's colour and lifts the model to y 9999999. The state
			// then moves to 2, which keeps the model up there.
			if (IsDeath == 1)
			{
				spawnProtectionTimer = 1f;
				spawnProtect.renderer.enabled = true;
				PulsateBeforeDeath = 0;
				Pulsate = 1f;
				PulsateCounter = 0f;
				Bone_Joint1.gameObject.renderer.material.color = PulsateCol;
				// If no object called KilledBy is found, KilledByCol keeps its last value.
				if (GameObject.Find(KilledBy) != null)
				{
					TempTransf = GameObject.Find(KilledBy).transform;
					ScriptOtherMoveCube = (MoveCube)TempTransf.GetComponent("MoveCube");
					ScriptOtherMoveCube.KillShot = transform.position;
					KilledByCol = TempTransf.gameObject.renderer.material.color;
				}
				MyRagdoll = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Ragdoll1,100.0,100.0,100.0"), EnemyDummy.transform.position, Quaternion.Euler(UnityEngine.Random.Range(-20f, 20f), transform.localEulerAngles.y, UnityEngine.Random.Range(-20f, 20f)));
				MyRagdoll.name = "Ragdoll" + "," + KilledByCol.r + "," + KilledByCol.g + "," + KilledByCol.b;
				Vector3 hiddenPos = EnemySmoother.transform.position;
				hiddenPos.y = 9999999f;
				EnemySmoother.transform.position = hiddenPos;
				hiddenPos = EnemyDummy.transform.position;
				hiddenPos.y = 9999999f;
				EnemyDummy.transform.position = hiddenPos;
				IsDeath = 2;
			}
			if (IsDeath == 2)
			{
				Vector3 hiddenPos = EnemySmoother.transform.position;
				hiddenPos.y = 9999999f;
				EnemySmoother.transform.position = hiddenPos;
				hiddenPos = EnemyDummy.transform.position;
				hiddenPos.y = 9999999f;
				EnemyDummy.transform.position = hiddenPos;
			}
			// Respawn: moves straight to the EnewPos values so the smoother and the model do not
			// slide over from the old spot, then plays particles in the cube's colour with full
			// alpha added.
			if (IsDeath == 3)
			{
				transform.position = new Vector3(EnewPosX, EnewPosY, EnewPosZ);
				EnemySmoother.transform.position = transform.position;
				EnemyDummy.transform.position = transform.position;
				Timer = 0f;
				IsDeath = 0;
				SpawnParticles = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Spawnparticles"), transform.position, Quaternion.Euler(0f, 0f, 0f));
				((ParticleSystem)SpawnParticles.gameObject.GetComponent(typeof(ParticleSystem))).startColor = gameObject.renderer.material.color + new Color(0f, 0f, 0f, 1f);
				((ParticleSystem)SpawnParticles.gameObject.GetComponent(typeof(ParticleSystem))).Play();
			}
			// Each frame the model moves a further 12 times deltaTime of the remaining gap toward
			// the smoother, on each axis.
			Vector3 dummyPos = EnemyDummy.transform.position;
			Vector3 smootherPos = EnemySmoother.transform.position;
			dummyPos.x = Mathf.Lerp(dummyPos.x, smootherPos.x, 12f * Time.deltaTime);
			dummyPos.y = Mathf.Lerp(dummyPos.y, smootherPos.y, 12f * Time.deltaTime);
			dummyPos.z = Mathf.Lerp(dummyPos.z, smootherPos.z, 12f * Time.deltaTime);
			EnemyDummy.transform.position = dummyPos;
			// At match end every non-winner leaves a ragdoll that is kept (DontDestroy = 1); one
			// is made if none exists yet. The winner, matched by the first comma part of
			// MatchWinner, gets spawn particles. After this step the model is moved to y -9999.
			if (Xavier.MatchFinishShow == 1 && ok == 0 && Xavier.MatchWinner.Split(","[0])[0] != gameObject.name)
			{
				if (MyRagdoll != null)
				{
					ScriptOtherRigidbody = (_rigidbody_A)MyRagdoll.transform.GetComponent("_rigidbody_A");
					ScriptOtherRigidbody.DontDestroy = 1;
				}
				else
				{
					MyRagdoll = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Ragdoll1,100.0,100.0,100.0"), EnemyDummy.transform.position, Quaternion.Euler(UnityEngine.Random.Range(-20f, 20f), transform.localEulerAngles.y, UnityEngine.Random.Range(-20f, 20f)));
					MyRagdoll.name = "Ragdoll" + gameObject.name + "," + KilledByCol.r + "," + KilledByCol.g + "," + KilledByCol.b;
					ScriptOtherRigidbody = (_rigidbody_A)MyRagdoll.transform.GetComponent("_rigidbody_A");
					ScriptOtherRigidbody.DontDestroy = 1;
				}
				ok = 1;
			}
			if (Xavier.MatchFinishShow == 1 && ok == 0 && Xavier.MatchWinner.Split(","[0])[0] == gameObject.name)
			{
				SpawnParticles = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Spawnparticles"), transform.position, Quaternion.Euler(0f, 0f, 0f));
				((ParticleSystem)SpawnParticles.gameObject.GetComponent(typeof(ParticleSystem))).startColor = gameObject.renderer.material.color + new Color(0f, 0f, 0f, 1f);
				((ParticleSystem)SpawnParticles.gameObject.GetComponent(typeof(ParticleSystem))).Play();
				ok = 1;
			}
			if (Xavier.MatchFinishShow == 1)
			{
				EnemyDummy.transform.position = new Vector3(0f, -9999f, 0f);
			}
		}
		// All the code below runs only on the owner's copy.
		if (!PhotonView.photonView.isMine)
		{
			return;
		}
		if (Xavier.MatchFinish == 1 && DontDestroyRigidbody == 1 && MyRagdoll != null)
		{
			ScriptOtherRigidbody = (_rigidbody_A)MyRagdoll.transform.GetComponent("_rigidbody_A");
			ScriptOtherRigidbody.DontDestroy = 1;
			DontDestroyRigidbody = 2;
		}
		if (Xavier.Spectate == 1)
		{
			Vector3 specPos = transform.position;
			specPos.y = 2000f;
			transform.position = specPos;
		}
		// Owner death: gives the killer its KillShot, then creates the ragdoll and a death camera.
		// WhoToFollow is set to the ragdoll's name, the main camera is turned off, and a 4-second
		// respawn countdown starts.
		if (IsDeath == 1)
		{
			Cam.IsDeath = 1;
			if (GameObject.Find(KilledBy) != null)
			{
				TempTransf = GameObject.Find(KilledBy).transform;
				ScriptOtherMoveCube = (MoveCube)TempTransf.GetComponent("MoveCube");
				ScriptOtherMoveCube.KillShot = transform.position;
				KilledByCol = TempTransf.gameObject.renderer.material.color;
			}
			MyRagdoll = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Ragdoll1,100.0,100.0,100.0"), transform.position, Quaternion.Euler(UnityEngine.Random.Range(-20f, 20f), transform.localEulerAngles.y, UnityEngine.Random.Range(-20f, 20f)));
			MyRagdoll.name = "MyRagdoll" + "," + KilledByCol.r + "," + KilledByCol.g + "," + KilledByCol.b;
			MyDeathCam = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("DeathCameraDummy"), transform.position, Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, 0f));
			MyDeathCam.name = "DeathCameraDummy";
			// The death camera is created at the player's spot and then moved to (0, -3, 0); the
			// set-up in FixedUpdate uses the same position.
			MyDeathCam.transform.position = new Vector3(0f, -3f, 0f);
			ScriptMyDeathCam = (__DeathCamera)MyDeathCam.transform.GetComponent("__DeathCamera");
			ScriptMyDeathCam.ok = 0;
			__DeathCamera.WhoToFollow = MyRagdoll.name;
			((Camera)MainCam.gameObject.GetComponent(typeof(Camera))).enabled = false;
			Spawntime = 4f;
			Countdown0 = GameObject.Find("CountDown0").transform;
			Countdown1 = GameObject.Find("CountDown1").transform;
			Countdown2 = GameObject.Find("CountDown2").transform;
			Countdown3 = GameObject.Find("CountDown3").transform;
			IsDeath = 2;
		}
		if (IsDeath == 2)
		{
			// The countdown runs only while the match is going on and the player is not
			// spectating. Otherwise the four countdown objects are destroyed; Countdown3 is the
			// one checked as proof they still exist.
			if (Xavier.MatchFinish == 0 && Xavier.Spectate != 1)
			{
				Spawntime -= Time.deltaTime;
			}
			else
			{
				if (Countdown3 != null)
				{
					UnityEngine.Object.Destroy(Countdown0.gameObject);
					UnityEngine.Object.Destroy(Countdown1.gameObject);
					UnityEngine.Object.Destroy(Countdown2.gameObject);
					UnityEngine.Object.Destroy(Countdown3.gameObject);
				}
			}
			// Each check in turn moves one countdown object to z -0.04013014 and the other three
			// to z 1111. The checks add up and later ones overwrite earlier ones. For example, at
			// Spawntime 1.5 both the 3 and 2 checks pass, so CountDown2 ends up at the near z.
			if (!(Spawntime > 3f) && Xavier.MatchFinish == 0 && GameObject.Find("CountDown3") != null)
			{
				Vector3 countdownPos = Countdown3.transform.localPosition;
				countdownPos.z = -0.04013014f;
				Countdown3.transform.localPosition = countdownPos;
				countdownPos = Countdown2.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown2.transform.localPosition = countdownPos;
				countdownPos = Countdown1.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown1.transform.localPosition = countdownPos;
				countdownPos = Countdown0.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown0.transform.localPosition = countdownPos;
			}
			if (!(Spawntime > 2f) && Xavier.MatchFinish == 0 && GameObject.Find("CountDown3") != null)
			{
				Vector3 countdownPos = Countdown3.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown3.transform.localPosition = countdownPos;
				countdownPos = Countdown2.transform.localPosition;
				countdownPos.z = -0.04013014f;
				Countdown2.transform.localPosition = countdownPos;
				countdownPos = Countdown1.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown1.transform.localPosition = countdownPos;
				countdownPos = Countdown0.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown0.transform.localPosition = countdownPos;
			}
			if (!(Spawntime > 1f) && Xavier.MatchFinish == 0 && GameObject.Find("CountDown3") != null)
			{
				Vector3 countdownPos = Countdown3.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown3.transform.localPosition = countdownPos;
				countdownPos = Countdown2.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown2.transform.localPosition = countdownPos;
				countdownPos = Countdown1.transform.localPosition;
				countdownPos.z = -0.04013014f;
				Countdown1.transform.localPosition = countdownPos;
				countdownPos = Countdown0.transform.localPosition;
				countdownPos.z = 1111f;
				Countdown0.transform.localPosition = countdownPos;
			}
			// Respawn is allowed only when the timer has run out, after a mouse button release
			// while the options menu is closed.
			if (!(Spawntime > 0f) && Xavier.MatchFinish == 0)
			{
				if (GameObject.Find("CountDown3") != null)
				{
					Vector3 countdownPos = Countdown3.transform.localPosition;
					countdownPos.z = 1111f;
					Countdown3.transform.localPosition = countdownPos;
					countdownPos = Countdown2.transform.localPosition;
					countdownPos.z = 1111f;
					Countdown2.transform.localPosition = countdownPos;
					countdownPos = Countdown1.transform.localPosition;
					countdownPos.z = 1111f;
					Countdown1.transform.localPosition = countdownPos;
					countdownPos = Countdown0.transform.localPosition;
					countdownPos.z = -0.04013014f;
					Countdown0.transform.localPosition = countdownPos;
				}
				if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
				{
					if (IngameMenu.OptionsOpen == 0)
					{
						if (MyRagdoll != null)
						{
							UnityEngine.Object.Destroy(MyRagdoll);
						}
						// Random.Range with ints leaves out the top value: with 5 children under
						// SpawnPoints, it picks spawn1 to spawn4.
						SpawnPoint = UnityEngine.Random.Range(1, GameObject.Find("SpawnPoints").transform.childCount);
						dontGothorugh.previousPosition = GameObject.Find("SpawnPoints/spawn" + SpawnPoint).transform.position;
						Player1.position = GameObject.Find("SpawnPoints/spawn" + SpawnPoint).transform.position;
						MainCam.position = GameObject.Find("SpawnPoints/spawn" + SpawnPoint).transform.position;
						Player1.rotation = GameObject.Find("SpawnPoints/spawn" + SpawnPoint).transform.rotation;
						MainCam.rotation = GameObject.Find("SpawnPoints/spawn" + SpawnPoint).transform.rotation;
						// Sets up the same transform encoding as the alive branch of FixedUpdate,
						// so remote copies see the new spot and pose at once.
						transform.position = MainCam.position;
						Vector3 angles = transform.localEulerAngles;
						angles.y = Player1.localEulerAngles.y;
						transform.localEulerAngles = angles;
						angles = transform.localEulerAngles;
						angles.x = MainCam.localEulerAngles.x;
						transform.localEulerAngles = angles;
						Player.LastPos = GameObject.Find("SpawnPoints/spawn" + SpawnPoint).transform.position;
						Vector3 worldAngles = transform.eulerAngles;
						worldAngles.z = Player.AnimState;
						transform.eulerAngles = worldAngles;
						Cam.rotateV = 0;
						((Camera)MainCam.gameObject.GetComponent(typeof(Camera))).enabled = true;
						SpawnParticles = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Spawnparticles"), transform.position, Quaternion.Euler(0f, 0f, 0f));
						((ParticleSystem)SpawnParticles.gameObject.GetComponent(typeof(ParticleSystem))).startColor = gameObject.renderer.material.color + new Color(0f, 0f, 0f, 1f);
						((ParticleSystem)SpawnParticles.gameObject.GetComponent(typeof(ParticleSystem))).Play();
						UnityEngine.Object.Destroy(MyDeathCam);
						// Set to 3 and changed to 0 in this same frame just below, after
						// Cam.IsDeath becomes 3 and the _cross object is moved to y 0.5.
						IsDeath = 3;
					}
				}
				if (IsDeath == 3)
				{
					Cam.IsDeath = 3;
					IsDeath = 0;
					Vector3 crossPos = GameObject.Find("_cross").transform.position;
					crossPos.y = 0.5f;
					GameObject.Find("_cross").transform.position = crossPos;
				}
			}
		}
	}

	public virtual void OnDestroy()
	{
		// Frees the matching slot by setting its name back to "none". Kills and deaths stay as
		// they are until Start reuses the slot.
		if (owner == Xavier.Player1Name)
		{
			Xavier.Player1Name = "none";
		}
		if (owner == Xavier.Player2Name)
		{
			Xavier.Player2Name = "none";
		}
		if (owner == Xavier.Player3Name)
		{
			Xavier.Player3Name = "none";
		}
		if (owner == Xavier.Player4Name)
		{
			Xavier.Player4Name = "none";
		}
		if (owner == Xavier.Player5Name)
		{
			Xavier.Player5Name = "none";
		}
		if (owner == Xavier.Player6Name)
		{
			Xavier.Player6Name = "none";
		}
		// The model is a separate object that is not a child of the cube, so it has to be
		// destroyed here on its own.
		if (EnemyDummy != null)
		{
			UnityEngine.Object.Destroy(EnemyDummy.gameObject);
		}
	}
}

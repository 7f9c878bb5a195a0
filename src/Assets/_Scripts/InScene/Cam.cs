/*
 * Drives the local player's first-person camera and railgun. It fires on either mouse button with
 * a cooldown and animates recoil, nozzles, muzzle flash and reload indicator through iTween and
 * tint colors. On the firing frame it raycasts from the camera to report an enemy hit or to place
 * the bullet marker and RayHit on level geometry. State is shared through the XavierSC component
 * on "PlayerName" and statics such as IsDeath, rotateV and RayHit. The camera trails "Player1",
 * and LateUpdate sways the weapon holder using the movement flags on Player.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[RequireComponent(typeof(AudioSource))]
[Serializable]
public class Cam : MonoBehaviour
{
	private XavierSC Xavier;

	public AudioClip FireSound;

	public AudioClip StartSound;

	/// <summary>
	/// Set to 1 once the start sound has played, so it plays once per scene load.
	/// </summary>
	private int GOstartSound;

	private GameObject Hitsound;

	private Transform dummy;

	[NonSerialized]
	public static float MouseSensitivity = 1.5f;

	/// <summary>
	/// Accumulated pitch in degrees, kept within -89..89 by Update.
	/// </summary>
	[NonSerialized]
	public static float rotateV;

	private RaycastHit hit;

	/// <summary>
	/// Last level-geometry point hit by a shot; if the same point is hit again, the value is
	/// nudged.
	/// </summary>
	[NonSerialized]
	public static Vector3 RayHit;

	[NonSerialized]
	public static Vector3 RayHitOld;

	private Transform RailgunProj;

	private Transform WAFFEInsta1;

	private Transform WaffeInstaDummy;

	private Transform WAFFE_InstaModelMuzzle1;

	private Color MuzzleColor;

	private Transform duese1;

	private Transform duese2;

	private Transform BulletShooter;

	private Transform WeaponLoader;

	private Color WeaponLoaderColor;

	public float WeaponLoaderColorAlpha;

	private Transform ExploChecker;

	[NonSerialized]
	public static int IsDeath;

	public virtual void Start()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		Xavier.LeftMouse = false;
		Xavier.LeftMouseDelay = 0f;
		Xavier.HitEnemy = "none";
		GOstartSound = 0;
		AudioListener.volume = MainSettings.InputAudioVolume;
		Application.targetFrameRate = 120;
		dummy = GameObject.Find("Player1").transform;
		RailgunProj = GameObject.Find("RailgunProj").transform;
		WAFFEInsta1 = GameObject.Find("WAFFEInsta1").transform;
		WaffeInstaDummy = GameObject.Find("WaffeInstaDummy").transform;
		WAFFE_InstaModelMuzzle1 = GameObject.Find("WAFFE_InstaModelMuzzle1").transform;
		MuzzleColor = MainMatchmaker.MyColor;
		// The muzzle flash starts fully transparent; firing sets its alpha to 1 and Update fades
		// it out.
		MuzzleColor.a = 0f;
		WAFFE_InstaModelMuzzle1.GetComponent<Renderer>().material.SetColor("_TintColor", MuzzleColor);
		duese1 = GameObject.Find("duese1").transform;
		duese2 = GameObject.Find("duese2").transform;
		BulletShooter = GameObject.Find("BulletShooter").transform;
		WeaponLoader = GameObject.Find("WeaponLoader").transform;
		WeaponLoaderColor = new Color(0.8f, 0.8f, 0.8f, 0f);
		ExploChecker = GameObject.Find("ExploChecker").transform;
		QualitySettings.maxQueuedFrames = 0;
		Hitsound = GameObject.Find("Main Camera/HitSound");
		// Only these three level names change the reflect color of polySurface16; other levels
		// keep the material's own value.
		if (Application.loadedLevelName == "DM-RoomV4")
		{
			GameObject.Find("polySurface16").GetComponent<Renderer>().material.SetColor("_ReflectColor", new Color(0.3f, 0.2f, 0.2f));
		}
		if (Application.loadedLevelName == "DM-UbahnV1")
		{
			GameObject.Find("polySurface16").GetComponent<Renderer>().material.SetColor("_ReflectColor", new Color(0.1f, 0.2f, 0.3f));
		}
		if (Application.loadedLevelName == "DM-CryoV1")
		{
			GameObject.Find("polySurface16").GetComponent<Renderer>().material.SetColor("_ReflectColor", new Color(0f, 0.2f, 0f));
		}
		MainMatchmaker.LevelLoading = 0;
	}

	public virtual void Update()
	{
		// The start sound plays on the first frame where warmup is over and the player is not
		// spectating.
		if (Xavier.Warmup == 0 && Xavier.Spectate != 1 && GOstartSound == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(StartSound);
			GOstartSound = 1;
		}
		if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
		{
			if (IsDeath == 0 && Xavier.MatchFinish == 0)
			{
				// LeftMouse is true only on the single frame a shot fires. It is cleared on every
				// other frame, including while the button is held during cooldown.
				Xavier.LeftMouse = false;
				if (Xavier.LeftMouseDelay == 0f)
				{
					Xavier.LeftMouse = true;
					// The cooldown of 1 drains at 1.4 per second, so shots are about 0.71 s apart.
					// At 60 fps it drops about 0.023 per frame, which is roughly 43 frames.
					Xavier.LeftMouseDelay = 1f;
					WeaponLoaderColorAlpha = 0f;
					GameObject recoilMoveTarget = WAFFEInsta1.gameObject;
					Hashtable recoilMoveArgs = new Hashtable();
					// Recoil moves the gun to local z 0.199 and rolls it to 11 degrees. Checks
					// further down start the return tweens once these values are reached.
					recoilMoveArgs.Add("z", 0.199f);
					recoilMoveArgs.Add("time", 0.08f);
					recoilMoveArgs.Add("islocal", true);
					recoilMoveArgs.Add("easetype", "easeOutQuint");
					iTween.MoveTo(recoilMoveTarget, recoilMoveArgs);
					GameObject recoilRotateTarget = WAFFEInsta1.gameObject;
					Hashtable recoilRotateArgs = new Hashtable();
					recoilRotateArgs.Add("z", 11);
					recoilRotateArgs.Add("time", 0.3f);
					recoilRotateArgs.Add("islocal", true);
					recoilRotateArgs.Add("easetype", "easeOutQuint");
					iTween.RotateTo(recoilRotateTarget, recoilRotateArgs);
					GameObject nozzle1Target = duese1.gameObject;
					Hashtable nozzle1Args = new Hashtable();
					nozzle1Args.Add("y", 1.33f);
					nozzle1Args.Add("time", 0.2f);
					nozzle1Args.Add("islocal", true);
					nozzle1Args.Add("easetype", "easeOutQuint");
					iTween.ScaleTo(nozzle1Target, nozzle1Args);
					GameObject nozzle2Target = duese2.gameObject;
					Hashtable nozzle2Args = new Hashtable();
					nozzle2Args.Add("y", 1.33f);
					nozzle2Args.Add("time", 0.2f);
					nozzle2Args.Add("islocal", true);
					nozzle2Args.Add("easetype", "easeOutQuint");
					iTween.ScaleTo(nozzle2Target, nozzle2Args);
					MuzzleColor.a = 1f;
					WAFFE_InstaModelMuzzle1.GetComponent<Renderer>().material.SetColor("_TintColor", MuzzleColor);
					Vector3 muzzleEuler = WAFFE_InstaModelMuzzle1.transform.localEulerAngles;
					muzzleEuler.x = 360f * UnityEngine.Random.value;
					WAFFE_InstaModelMuzzle1.transform.localEulerAngles = muzzleEuler;
					GetComponent<AudioSource>().PlayOneShot(FireSound);
				}
			}
		}
		else
		{
			Xavier.LeftMouse = false;
		}
		if (Xavier.LeftMouseDelay != 0f)
		{
			// The indicator's x and z scale shrink from 0.5 to 0 while its alpha rises from -0.2
			// toward 0.8. The muzzle alpha falls by 6 per second, fading from 1 in about 0.17 s.
			Xavier.LeftMouseDelay -= 1.4f * Time.deltaTime;
			Vector3 loaderScale = WeaponLoader.transform.localScale;
			loaderScale.x = Xavier.LeftMouseDelay / 2f;
			WeaponLoader.transform.localScale = loaderScale;
			Vector3 loaderScale2 = WeaponLoader.transform.localScale;
			loaderScale2.z = Xavier.LeftMouseDelay / 2f;
			WeaponLoader.transform.localScale = loaderScale2;
			WeaponLoaderColorAlpha = 0.8f - Xavier.LeftMouseDelay;
			WeaponLoaderColor.a = WeaponLoaderColorAlpha;
			WeaponLoader.GetComponent<Renderer>().material.SetColor("_TintColor", WeaponLoaderColor);
			MuzzleColor.a -= 6f * Time.deltaTime;
			WAFFE_InstaModelMuzzle1.GetComponent<Renderer>().material.SetColor("_TintColor", MuzzleColor);
			// Clamping to exactly 0 matters because firing only checks LeftMouseDelay == 0. The
			// indicator's scale is then held at 0.0001.
			if (!(Xavier.LeftMouseDelay > 0f))
			{
				Xavier.LeftMouseDelay = 0f;
				Vector3 resetScale = WeaponLoader.transform.localScale;
				resetScale.x = 0.0001f;
				WeaponLoader.transform.localScale = resetScale;
				Vector3 resetScale2 = WeaponLoader.transform.localScale;
				resetScale2.z = 0.0001f;
				WeaponLoader.transform.localScale = resetScale2;
			}
		}
		// When z equals the recoil target exactly, the recoil tween has ended, so this starts the
		// return to z 0.576 and zero roll.
		if (WAFFEInsta1.transform.localPosition.z == 0.199f)
		{
			GameObject returnMoveTarget = WAFFEInsta1.gameObject;
			Hashtable returnMoveArgs = new Hashtable();
			returnMoveArgs.Add("z", 0.576f);
			returnMoveArgs.Add("time", 0.4f);
			returnMoveArgs.Add("islocal", true);
			returnMoveArgs.Add("easetype", "easeInOutQuad");
			iTween.MoveTo(returnMoveTarget, returnMoveArgs);
			GameObject returnRotateTarget = WAFFEInsta1.gameObject;
			Hashtable returnRotateArgs = new Hashtable();
			returnRotateArgs.Add("z", 0);
			returnRotateArgs.Add("time", 0.4f);
			returnRotateArgs.Add("islocal", true);
			returnRotateArgs.Add("easetype", "easeInOutQuad");
			iTween.RotateTo(returnRotateTarget, returnRotateArgs);
		}
		// In the same way, the nozzles return to y scale 1 once they reach 1.33.
		if (duese1.transform.localScale.y == 1.33f)
		{
			GameObject nozzle1ResetTarget = duese1.gameObject;
			Hashtable nozzle1ResetArgs = new Hashtable();
			nozzle1ResetArgs.Add("y", 1);
			nozzle1ResetArgs.Add("time", 0.5f);
			nozzle1ResetArgs.Add("islocal", true);
			nozzle1ResetArgs.Add("easetype", "easeInOutQuad");
			iTween.ScaleTo(nozzle1ResetTarget, nozzle1ResetArgs);
			GameObject nozzle2ResetTarget = duese2.gameObject;
			Hashtable nozzle2ResetArgs = new Hashtable();
			nozzle2ResetArgs.Add("y", 1);
			nozzle2ResetArgs.Add("time", 0.5f);
			nozzle2ResetArgs.Add("islocal", true);
			nozzle2ResetArgs.Add("easetype", "easeInOutQuad");
			iTween.ScaleTo(nozzle2ResetTarget, nozzle2ResetArgs);
		}
		if (IsDeath == 0)
		{
			// Yaw turns the Player1 object and the camera copies its y angle; pitch is applied
			// only to the camera.
			dummy.transform.Rotate(0f, Input.GetAxis("Mouse X") * MainSettings.InputMousespeed, 0f, Space.Self);
			Vector3 eulerAngles = base.transform.eulerAngles;
			eulerAngles.y = dummy.transform.eulerAngles.y;
			base.transform.eulerAngles = eulerAngles;
			// When MouseYinv is 0 the Mouse Y axis is subtracted, and when it is 1 it is added.
			// Any other value leaves pitch unchanged.
			if (MainSettings.MouseYinv == 0)
			{
				rotateV += (0f - Input.GetAxis("Mouse Y")) * MainSettings.InputMousespeed;
			}
			if (MainSettings.MouseYinv == 1)
			{
				rotateV += Input.GetAxis("Mouse Y") * MainSettings.InputMousespeed;
			}
			// The clamp keeps pitch within -89..89 degrees so the view cannot pass straight up or
			// down.
			if (!(rotateV < 89f))
			{
				rotateV = 89f;
			}
			if (!(rotateV > -89f))
			{
				rotateV = -89f;
			}
			Vector3 eulerAngles2 = base.transform.eulerAngles;
			eulerAngles2.x = rotateV;
			base.transform.eulerAngles = eulerAngles2;
		}
		// This runs only on the firing frame, because LeftMouse is true for just that one frame.
		// The 100-unit ray uses layer mask 9.
		if (Xavier.LeftMouse && Xavier.MatchFinish == 0 && Physics.Raycast(base.transform.position, base.transform.TransformDirection(new Vector3(0, 0, 21)), out hit, 100f, 9))
		{
			Instantiate(RailgunProj, hit.point, Quaternion.LookRotation(hit.normal));
			ExploChecker.transform.position = hit.point;
			// A hit on anything not named "mesh" counts as an enemy only when its name parses to
			// 0..9997 and that player's SpawnProtect renderer is off. HitEnemy then passes the
			// name on through XavierSC.
			if (hit.transform.name != "mesh")
			{
				if (UnityBuiltins.parseInt(hit.transform.name) > -1 && UnityBuiltins.parseInt(hit.transform.name) < 9998 && !GameObject.Find(hit.transform.name + "Model/SpawnProtect").GetComponent<Renderer>().enabled)
				{
					Xavier.HitEnemy = hit.transform.name;
					Hitsound.GetComponent<AudioSource>().Play();
				}
			}
			else
			{
				// If a shot lands on the same point as the last one, the point is shifted by
				// 0.0001 on x so RayHit still changes between shots.
				if (Cam.RayHit == hit.point)
				{
					Cam.RayHit += new Vector3(0.0001f, 0f, 0f);
				}
				else
				{
					Cam.RayHit = hit.point;
				}
				BulletShooter.transform.position = hit.point;
				// The marker is turned to face into the surface, against the hit normal.
				BulletShooter.transform.rotation = Quaternion.LookRotation(-hit.normal);
			}
		}
		Vector3 position = base.transform.position;
		// Each axis closes 12·deltaTime of the gap to Player1, with the eye held 0.45 above it. At
		// 60 fps that is 20% of the gap per frame.
		position.z = Mathf.Lerp(base.transform.position.z, dummy.transform.position.z, 12f * Time.deltaTime);
		base.transform.position = position;
		Vector3 position2 = base.transform.position;
		position2.y = Mathf.Lerp(base.transform.position.y, dummy.transform.position.y + 0.45f, 12f * Time.deltaTime);
		base.transform.position = position2;
		Vector3 position3 = base.transform.position;
		position3.x = Mathf.Lerp(base.transform.position.x, dummy.transform.position.x, 12f * Time.deltaTime);
		base.transform.position = position3;
	}

	/// <summary>
	/// LateUpdate runs after Update, so the weapon holder picks up this frame's camera rotation and
	/// height. It then sways its local offset up to 0.08 against the direction of movement at rate
	/// 5·deltaTime. Forward wins over back, and left wins over right, when both flags are set.
	/// </summary>
	public virtual void LateUpdate()
	{
		WaffeInstaDummy.transform.rotation = base.transform.rotation;
		Vector3 position = WaffeInstaDummy.transform.position;
		position.y = base.transform.position.y;
		WaffeInstaDummy.transform.position = position;
		if (Player.Mforward)
		{
			Vector3 localPosition = WaffeInstaDummy.transform.localPosition;
			localPosition.z = Mathf.Lerp(WaffeInstaDummy.transform.localPosition.z, -0.08f, 5f * Time.deltaTime);
			WaffeInstaDummy.transform.localPosition = localPosition;
		}
		else if (Player.Mback)
		{
			Vector3 localPosition2 = WaffeInstaDummy.transform.localPosition;
			localPosition2.z = Mathf.Lerp(WaffeInstaDummy.transform.localPosition.z, 0.08f, 5f * Time.deltaTime);
			WaffeInstaDummy.transform.localPosition = localPosition2;
		}
		else if (!Player.Mback && !Player.Mforward)
		{
			Vector3 localPosition3 = WaffeInstaDummy.transform.localPosition;
			localPosition3.z = Mathf.Lerp(WaffeInstaDummy.transform.localPosition.z, 0f, 5f * Time.deltaTime);
			WaffeInstaDummy.transform.localPosition = localPosition3;
		}
		if (Player.Mleft)
		{
			Vector3 localPosition4 = WaffeInstaDummy.transform.localPosition;
			localPosition4.x = Mathf.Lerp(WaffeInstaDummy.transform.localPosition.x, 0.08f, 5f * Time.deltaTime);
			WaffeInstaDummy.transform.localPosition = localPosition4;
		}
		else if (Player.Mright)
		{
			Vector3 localPosition5 = WaffeInstaDummy.transform.localPosition;
			localPosition5.x = Mathf.Lerp(WaffeInstaDummy.transform.localPosition.x, -0.08f, 5f * Time.deltaTime);
			WaffeInstaDummy.transform.localPosition = localPosition5;
		}
		else if (!Player.Mleft && !Player.Mright)
		{
			Vector3 localPosition6 = WaffeInstaDummy.transform.localPosition;
			localPosition6.x = Mathf.Lerp(WaffeInstaDummy.transform.localPosition.x, 0f, 5f * Time.deltaTime);
			WaffeInstaDummy.transform.localPosition = localPosition6;
		}
	}

	public virtual void Main()
	{
	}
}

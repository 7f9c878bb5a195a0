/*
 * Runs the camera rig shown after the player dies. On Start it renames itself DeathCameraDummy and
 * hides _cross by moving it to y = 99. Each frame it follows the object named by the static
 * WhoToFollow and orbits with the mouse. While XavierSC reports spectating, WASD-style keys fly
 * the rig instead. The child DeathCamera is pulled in front of walls behind the rig, and the rig
 * reacts to the match-finish and final-score flags.
 */
using System;
using UnityEngine;

[Serializable]
public class __DeathCamera : MonoBehaviour
{
	private XavierSC Xavier;

	/// <summary>
	/// Other code sets this to the name of the object to follow; "none" means no target.
	/// </summary>
	[NonSerialized]
	public static string WhoToFollow = "none";

	private Transform DeathCamera;

	private Transform MyRagdoll;

	public int ok;

	private RaycastHit hit;

	public int DontCollide;

	private bool Mforward;

	private bool Mback;

	private bool Mleft;

	private bool Mright;

	private bool BUTTON_JUMP_DOWN;

	public virtual void Start()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		// _rigidbody_burnoff finds this component by the name DeathCameraDummy, so the rename must
		// happen here.
		this.gameObject.name = "DeathCameraDummy";
		DeathCamera = GameObject.Find("DeathCamera").transform;
		Vector3 position = GameObject.Find("_cross").transform.position;
		position.y = 99f;
		GameObject.Find("_cross").transform.position = position;
	}

	public virtual void Update()
	{
		if (Xavier.Spectate == 1)
		{
			// If both opposing keys are held, the flag keeps its last value. Holding forward and
			// then also backward keeps moving forward. The same holds for each of the other three
			// keys.
			if (Input.GetKey(MainSettings.InputForward))
			{
				if (Input.GetKey(MainSettings.InputBackward))
				{
				}
				else
				{
					Mforward = true;
				}
			}
			else
			{
				Mforward = false;
			}
			if (Input.GetKey(MainSettings.InputBackward))
			{
				if (Input.GetKey(MainSettings.InputForward))
				{
				}
				else
				{
					Mback = true;
				}
			}
			else
			{
				Mback = false;
			}
			if (Input.GetKey(MainSettings.InputLeft))
			{
				if (Input.GetKey(MainSettings.InputRight))
				{
				}
				else
				{
					Mleft = true;
				}
			}
			else
			{
				Mleft = false;
			}
			if (Input.GetKey(MainSettings.InputRight))
			{
				if (Input.GetKey(MainSettings.InputLeft))
				{
				}
				else
				{
					Mright = true;
				}
			}
			else
			{
				Mright = false;
			}
			if (Mforward)
			{
				// The speed is 5 units per second, whatever the frame rate, in the rig's own axes.
				transform.Translate(0f, 0f, 5f * Time.deltaTime, Space.Self);
			}
			if (Mback)
			{
				transform.Translate(0f, 0f, -5f * Time.deltaTime, Space.Self);
			}
			if (Mleft)
			{
				transform.Translate(-5f * Time.deltaTime, 0f, 0f, Space.Self);
			}
			if (Mright)
			{
				transform.Translate(5f * Time.deltaTime, 0f, 0f, Space.Self);
			}
		}
		if (Xavier.MatchFinish == 1)
		{
			Vector3 localPosition = GameObject.Find("DeathCamera").transform.localPosition;
			localPosition.z = -21f;
			GameObject.Find("DeathCamera").transform.localPosition = localPosition;
		}
		if (Xavier.ShowFinalScores == 1)
		{
			if (GameObject.Find("Main Camera").camera.enabled)
			{
				GameObject.Find("Main Camera").camera.enabled = false;
			}
		}
		if (GameObject.Find("DeathCamera") != null)
		{
			// MainSettings.FOV is scaled by 10; for example, a setting of 6 gives a 60 degree
			// view.
			GameObject.Find("DeathCamera").camera.fieldOfView = MainSettings.FOV * 10;
		}
		if (MyRagdoll == null && WhoToFollow != "none" && GameObject.Find(WhoToFollow) != null)
		{
			MyRagdoll = GameObject.Find(WhoToFollow).transform;
		}
		// This copies position only, so mouse rotation stays under this script's control.
		if (GameObject.Find(WhoToFollow) != null)
		{
			transform.position = GameObject.Find(WhoToFollow).transform.position;
		}
		// Yaw turns around world up and pitch around local x, which keeps the horizon level.
		// MouseYinv 1 flips the pitch sign.
		transform.Rotate(0f, Input.GetAxis("Mouse X") * 1.5f, 0f, Space.World);
		if (MainSettings.MouseYinv == 0)
		{
			transform.Rotate((0f - Input.GetAxis("Mouse Y")) * 1.5f, 0f, 0f, Space.Self);
		}
		if (MainSettings.MouseYinv == 1)
		{
			transform.Rotate(Input.GetAxis("Mouse Y") * 1.5f, 0f, 0f, Space.Self);
		}
		if (DontCollide == 0 && Xavier.Spectate != 1)
		{
			// A ray of 1.77 along the rig's back direction, with layer mask 9, puts the camera on
			// the hit point. With no hit, the camera goes back to its fixed distance of 13.87
			// behind.
			if (Physics.Raycast(transform.position, transform.TransformDirection(-new Vector3(0f, 0f, 1f)), out hit, 1.77f, 9))
			{
				DeathCamera.transform.position = hit.point;
			}
			else
			{
				DeathCamera.transform.localPosition = new Vector3(0f, 0f, -13.86714f);
			}
		}
	}

	public virtual void Main()
	{
	}
}

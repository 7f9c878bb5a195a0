/*
 * Fades out a ragdoll body part, or respawns the ragdoll while it is flagged to stay. Start caches
 * the root's _rigidbody_A, the root position and the material colour. FixedUpdate stops a part
 * named MyRagdoll from falling through the ground. Update counts alpha down from 8, fades the
 * colour below 1 and destroys the grandparent at 0. When the root's DontDestroy is 1, the fade is
 * held off and a fresh ragdoll is spawned each time the body lands.
 */
using System;
using UnityEngine;

[Serializable]
public class _rigidbody_burnoff : MonoBehaviour
{
	private XavierSC Xavier;

	private float alpha;

	private Color col;

	private int DontDestroy;

	/// <summary>
	/// This is a cooldown in seconds before a landed ragdoll may respawn. It starts at 0.4 and is
	/// reset to 1 after each respawn.
	/// </summary>
	private float AlwExplo;

	private _rigidbody_A ScriptOtherRigidbody;

	private GameObject MyRagdoll;

	private __DeathCamera ScriptMyDeathCam;

	private Vector3 LastPos;

	public _rigidbody_burnoff()
	{
		alpha = 8f;
		AlwExplo = 0.4f;
	}

	public virtual void Start()
	{
		Xavier = (XavierSC)GameObject.Find("PlayerName").GetComponent(typeof(XavierSC));
		col = renderer.material.GetColor("_Color");
		ScriptOtherRigidbody = (_rigidbody_A)transform.root.transform.GetComponent("_rigidbody_A");
		LastPos = transform.root.transform.position;
	}

	public virtual void FixedUpdate()
	{
		if (this.gameObject.name.Split(new char[1] { ',' })[0] == "MyRagdoll")
		{
			// A downward ray from the last root position, as long as the distance moved this step,
			// with layer mask 9, detects passing through the ground. If it hits, the root is put
			// back 0.5 above its last position.
			if (Physics.Raycast(LastPos, new Vector3(0f, -1f, 0f), Vector3.Distance(LastPos, transform.root.transform.position), 9))
			{
				transform.root.transform.position = LastPos + new Vector3(0f, 0.5f, 0f);
			}
			LastPos = transform.root.transform.position;
		}
	}

	public virtual void Update()
	{
		// Below alpha 1 the +0.5·dt below offsets half of this drop. Alpha then falls at 0.5 per
		// second, so the visible fade from 1 to 0 takes about 2 seconds.
		alpha -= Time.deltaTime;
		col.a = alpha;
		if (ScriptOtherRigidbody.DontDestroy == 1)
		{
			// The alpha is held at 8, so the fade never starts while DontDestroy is 1.
			alpha = 8f;
			AlwExplo -= Time.deltaTime;
			if (!(AlwExplo > 0f))
			{
				AlwExplo = 0f;
			}
			// The respawn happens only after the cooldown, and only with ground within 0.4 below
			// the root.
			if (AlwExplo == 0f && Physics.Raycast(transform.root.transform.position, new Vector3(0f, -0.4f, 0f), 0.4f, 9))
			{
				MyRagdoll = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Ragdoll1,100.0,100.0,100.0"), transform.position, Quaternion.Euler(transform.root.transform.localEulerAngles.x, transform.root.transform.localEulerAngles.y, transform.root.transform.localEulerAngles.z));
				// The name is the first field of the root's name plus fields 1 to 3 of
				// Xavier.MatchWinner, so MatchWinner needs at least four comma-separated fields.
				MyRagdoll.name = this.transform.root.gameObject.name.Split(new char[1] { ',' })[0] + "," + Xavier.MatchWinner.Split(new char[1] { ',' })[1] + "," + Xavier.MatchWinner.Split(new char[1] { ',' })[2] + "," + Xavier.MatchWinner.Split(new char[1] { ',' })[3];
				ScriptOtherRigidbody = (_rigidbody_A)MyRagdoll.transform.GetComponent("_rigidbody_A");
				// The new ragdoll's own scripts see DontDestroy = 1, so the respawn chain
				// continues from it.
				ScriptOtherRigidbody.DontDestroy = 1;
				if (this.gameObject.name.Split(new char[1] { ',' })[0] == "MyRagdoll")
				{
					// The death camera is told about the swap through its ok field. Renaming this
					// part to "none" keeps it from matching again.
					ScriptMyDeathCam = (__DeathCamera)GameObject.Find("DeathCameraDummy").transform.GetComponent("__DeathCamera");
					this.gameObject.name = "none";
					ScriptMyDeathCam.ok = 0;
				}
				UnityEngine.Object.Destroy(transform.root.gameObject);
				// This adds to the random push that the new ragdoll's _rigidbody_A gives in Start.
				MyRagdoll.transform.rigidbody.AddForce(Vector3.up * UnityEngine.Random.Range(200f, 350f));
				AlwExplo = 1f;
			}
		}
		if (!(alpha > 1f))
		{
			alpha += Time.deltaTime * 0.5f;
			renderer.material.SetColor("_Color", col);
		}
		if (!(alpha > 0f))
		{
			UnityEngine.Object.Destroy(this.transform.parent.transform.parent.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}

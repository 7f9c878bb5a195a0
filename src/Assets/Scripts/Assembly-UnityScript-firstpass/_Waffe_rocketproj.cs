/*
 * Moves a rocket projectile and turns its impact into an explosion. The object named Rocket_Proj1
 * stays parented and Update pins its local pose each frame. Every other copy is unparented and
 * steps 0.25 units along its local -z per physics step, raycasting ahead. On a hit it spawns the
 * P1Exploder and ExploderFlames templates at the hit point and destroys itself. Its three
 * materials fade in meanwhile.
 */
using System;
using UnityEngine;

[Serializable]
public class _Waffe_rocketproj : MonoBehaviour
{
	private Transform Player;

	private Transform P1Exploder;

	private Transform ExploderFlames;

	private GameObject decalsPrefab;

	private float alpha;

	private Color EXPcolor;

	private RaycastHit hit;

	/// <summary>
	/// Set to 1 on impact, which stops all further movement and raycasts in FixedUpdate.
	/// </summary>
	private int HITTET;

	public _Waffe_rocketproj()
	{
		alpha = -0.15f;
	}

	public virtual void Awake()
	{
		Player = GameObject.Find("Player1").transform;
		P1Exploder = GameObject.Find("P1Exploder").transform;
		ExploderFlames = GameObject.Find("ExploderFlames").transform;
		// Requires objects named Player1, P1Exploder and ExploderFlames, and both colliders. This
		// line keeps the rocket from colliding with its own shooter.
		Physics.IgnoreCollision(Player.collider, collider);
		if (this.gameObject.name != "Rocket_Proj1")
		{
			transform.parent = null;
		}
		// Reads the tint from material slot 2 only, and reuses that colour for all three slots
		// later.
		EXPcolor = renderer.materials[2].GetColor("_TintColor");
	}

	public virtual void Update()
	{
		if (this.gameObject.name == "Rocket_Proj1")
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.x = 0f;
			transform.localEulerAngles = localEulerAngles;
			localEulerAngles = transform.localEulerAngles;
			localEulerAngles.y = 180f;
			transform.localEulerAngles = localEulerAngles;
			localEulerAngles = transform.localEulerAngles;
			localEulerAngles.z = 0f;
			transform.localEulerAngles = localEulerAngles;
			transform.localPosition = new Vector3(0f, 0f, 0.2352202f);
		}
	}

	public virtual void FixedUpdate()
	{
		if (this.gameObject.name != "Rocket_Proj1" && HITTET == 0)
		{
			// The 0.41 ray reaches past the 0.25 step, so a surface is found before the rocket
			// moves through it. It uses layer mask 9.
			if (Physics.Raycast(transform.position, transform.TransformDirection(-Vector3.forward), out hit, 0.41f, 9))
			{
				OnRayHitEnter();
			}
			else
			{
				transform.Translate(0f, 0f, -0.25f, Space.Self);
			}
			// Alpha starts at -0.15 and rises 0.1 per step: -0.05, 0.05 and so on, until the 0.55
			// at step 7 clamps to 0.5.
			alpha += 0.1f;
			if (!(alpha < 0.5f))
			{
				alpha = 0.5f;
			}
			EXPcolor.a = alpha;
			renderer.materials[2].SetColor("_TintColor", EXPcolor);
			renderer.materials[1].SetColor("_TintColor", EXPcolor);
			renderer.materials[0].SetColor("_TintColor", EXPcolor);
		}
	}

	public virtual void OnCollisionEnter()
	{
	}

	public virtual void OnRayHitEnter()
	{
		HITTET = 1;
		if (this.gameObject.name != "Rocket_Proj1")
		{
			// The clones get "(Clone)" names, so their own scripts animate them instead of parking
			// them. The flames are rotated to face the hit normal.
			UnityEngine.Object.Instantiate(P1Exploder, hit.point, Quaternion.identity);
			UnityEngine.Object.Instantiate(ExploderFlames, hit.point, Quaternion.LookRotation(hit.normal));
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}

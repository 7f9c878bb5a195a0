/*
 * Places bullet-hole decals for the main player. The object sits parked at height 9999. Once
 * something moves it below 800, it steps backward along its local z each frame and raycasts
 * forward until it hits a surface named "mesh". The hit mesh goes through the Edelweiss decal
 * steps in order (add projector, add mesh, cut planes, offset vertices, update the renderer) into
 * the "Bullet Decals MainPlayer" decals object, whose material is tinted with the player's color.
 * After each decal the object parks itself again, so Update idles until the next move.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BulletDecals : MonoBehaviour
{
	private DS_Decals m_Decals;

	private Matrix4x4 m_WorldToDecalsMatrix;

	private List<Edelweiss.DecalSystem.DecalProjector> m_DecalProjectors;

	private Edelweiss.DecalSystem.DecalsMesh m_DecalsMesh;

	private Edelweiss.DecalSystem.DecalsMeshCutter m_DecalsMeshCutter;

	private float decalProjectorOffset;

	private Vector3 decalScale;

	private float cullingAngle;

	private float meshOffset;

	public BulletDecals()
	{
		m_DecalProjectors = new List<Edelweiss.DecalSystem.DecalProjector>();
		decalProjectorOffset = 0.02f;
		decalScale = new Vector3(1.2f, 1.2f, 1.2f);
		cullingAngle = 90f;
		meshOffset = 0.01f;
	}

	public virtual void Start()
	{
		m_Decals = GameObject.Find("Bullet Decals MainPlayer").GetComponentInChildren<DS_Decals>();
		GameObject.Find("Bullet Decals MainPlayer/Decals Mesh Renderer").GetComponent<Renderer>().material.color = MainMatchmaker.MyColor;
		// The color is read back after being set to the player's color, so only its alpha changes,
		// to 0.9.
		float alpha = 0.9f;
		Color decalsColor = GameObject.Find("Bullet Decals MainPlayer/Decals Mesh Renderer").GetComponent<Renderer>().material.color;
		decalsColor.a = alpha;
		GameObject.Find("Bullet Decals MainPlayer/Decals Mesh Renderer").GetComponent<Renderer>().material.color = decalsColor;
		m_DecalsMesh = new Edelweiss.DecalSystem.DecalsMesh((Edelweiss.DecalSystem.Decals)m_Decals);
		m_DecalsMeshCutter = new Edelweiss.DecalSystem.DecalsMeshCutter();
		m_WorldToDecalsMatrix = ((Edelweiss.DecalSystem.GenericDecalsBase)m_Decals).CachedTransform.worldToLocalMatrix;
		// Height 9999 is above the 800 threshold checked in Update, so no decal is tried until the
		// object is moved down.
		int parkHeight = 9999;
		Vector3 position = base.transform.position;
		position.y = parkHeight;
		base.transform.position = position;
	}

	public virtual void Update()
	{
		if (!(base.transform.position.y >= 800f))
		{
			// Stepping back 0.5 per frame and then casting a 3-unit ray forward lets the ray reach
			// the surface the object was placed on.
			base.transform.Translate(0, 0, -0.5f, Space.Self);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(base.transform.position, base.transform.TransformDirection(new Vector3(0, 0, 1)), out hit, 3f) && hit.transform.name == "mesh")
			{
				// TransformDirection ignores scale, so this sets the projector 0.02 × 2 = 0.04
				// units back from the hit point, against the object's forward.
				Vector3 projectorPosition = hit.point - decalProjectorOffset * base.transform.TransformDirection(new Vector3(0, 0, 2));
				// The projector looks along the object's up, and its own up points back out of the
				// surface. The random Euler turn then spins each decal about that outward axis.
				Quaternion projectorRotation = Quaternion.LookRotation(base.transform.up, -base.transform.forward);
				projectorRotation = projectorRotation * Quaternion.Euler(0f, UnityEngine.Random.value * 360f, 0f);
				MeshCollider meshCollider = hit.collider.GetComponent<MeshCollider>();
				Mesh mesh = null;
				if (meshCollider != null)
				{
					mesh = meshCollider.sharedMesh;
				}
				// A decal is made only when the collider is a MeshCollider with a shared mesh. Any
				// other hit leaves the object where it is, so it keeps stepping back on later
				// frames.
				if (mesh != null)
				{
					Edelweiss.DecalSystem.DecalProjector projector = new Edelweiss.DecalSystem.DecalProjector(projectorPosition, projectorRotation, decalScale, cullingAngle, meshOffset, 0, 0);
					// This list gains one projector per decal and is never trimmed here.
					m_DecalProjectors.Add(projector);
					m_DecalsMesh.AddProjector((Edelweiss.DecalSystem.DecalProjectorBase)projector);
					m_DecalsMesh.Add(mesh, hit.collider.GetComponent<Renderer>().transform.worldToLocalMatrix, hit.collider.GetComponent<Renderer>().transform.localToWorldMatrix);
					m_DecalsMeshCutter.CutDecalsPlanes(m_DecalsMesh);
					m_DecalsMesh.OffsetActiveProjectorVertices();
					((Edelweiss.DecalSystem.Decals)m_Decals).UpdateDecalsMeshes(m_DecalsMesh);
					// Parking again means each placement yields exactly one decal.
					int parkHeight = 9999;
					Vector3 position = base.transform.position;
					position.y = parkHeight;
					base.transform.position = position;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}

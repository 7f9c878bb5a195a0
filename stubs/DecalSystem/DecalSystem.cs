// Stand-in for the Edelweiss Decal System (namespace Edelweiss.DecalSystem), written from its callers
// (BulletDecals, BulletDecalsOther). It keeps which decals are shown and where; it builds no decal geometry:
// nothing is projected onto, clipped against or offset from the meshes that it gathers.
using System.Collections.Generic;
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public class GenericDecalsBase : MonoBehaviour
	{
		public Transform CachedTransform
		{
			get { return transform; }
		}
	}

	public class Decals : GenericDecalsBase
	{
		// The decals now shown: the projectors of the last DecalsMesh given to UpdateDecalsMeshes
		// that have mesh parts under them.
		public List<DecalProjectorBase> ShownDecals = new List<DecalProjectorBase>();

		public void UpdateDecalsMeshes(DecalsMesh a_DecalsMesh)
		{
			ShownDecals = a_DecalsMesh.ProjectorsWithMeshParts();
		}
	}

	public abstract class DecalProjectorBase
	{
		public abstract Vector3 Position { get; }

		public abstract Quaternion Rotation { get; }

		public abstract Vector3 Scale { get; }
	}

	public class DecalProjector : DecalProjectorBase
	{
		private Vector3 position;
		private Quaternion rotation;
		private Vector3 scale;

		public DecalProjector(Vector3 a_Position, Quaternion a_Rotation, Vector3 a_Scale, float a_CullingAngle, float a_MeshOffset, int a_UV1RectangleIndex, int a_UV2RectangleIndex)
		{
			position = a_Position;
			rotation = a_Rotation;
			scale = a_Scale;
		}

		public override Vector3 Position
		{
			get { return position; }
		}

		public override Quaternion Rotation
		{
			get { return rotation; }
		}

		public override Vector3 Scale
		{
			get { return scale; }
		}
	}

	public class DecalsMesh
	{
		private class Entry
		{
			public DecalProjectorBase Projector;
			public List<Mesh> MeshParts = new List<Mesh>();
		}

		private List<Entry> entries = new List<Entry>();

		public DecalsMesh(Decals a_Decals)
		{
		}

		// The added projector becomes the active one, which the following Add calls go to.
		public void AddProjector(DecalProjectorBase a_Projector)
		{
			Entry entry = new Entry();
			entry.Projector = a_Projector;
			entries.Add(entry);
		}

		// Gathers the mesh as a part under the active projector (the matrices would place its vertices).
		public void Add(Mesh a_Mesh, Matrix4x4 a_WorldToMeshMatrix, Matrix4x4 a_MeshToWorldMatrix)
		{
			if (entries.Count > 0 && a_Mesh != null)
			{
				entries[entries.Count - 1].MeshParts.Add(a_Mesh);
			}
		}

		// No decal vertices exist here, so there is nothing to offset.
		public void OffsetActiveProjectorVertices()
		{
		}

		internal List<DecalProjectorBase> ProjectorsWithMeshParts()
		{
			List<DecalProjectorBase> shown = new List<DecalProjectorBase>();
			foreach (Entry entry in entries)
			{
				if (entry.MeshParts.Count > 0)
				{
					shown.Add(entry.Projector);
				}
			}
			return shown;
		}
	}

	public class DecalsMeshCutter
	{
		// No geometry is clipped: the stand-in keeps no decal geometry, so this does nothing.
		public void CutDecalsPlanes(DecalsMesh a_DecalsMesh)
		{
		}
	}
}

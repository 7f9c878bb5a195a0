/*
 * Combine merges the meshes of every descendant with a MeshFilter (depth first, not this object's
 * own) into one new mesh on this object's MeshFilter, adding one if missing, and hides the parts'
 * renderers.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CombineMeshes : MonoBehaviour
{
	public void Combine()
	{
		List<MeshFilter> meshFilters = new List<MeshFilter>();
		FindMeshFilters(transform, meshFilters);

		CombineInstance[] combine = new CombineInstance[meshFilters.Count];
		for(int i = 0; i < meshFilters.Count; i++){
			combine[i].mesh = meshFilters[i].mesh;
			// Part local to world, then world to this object's space, so the merged mesh keeps the
			// parts' relative placement.
			combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
			Renderer partRenderer = meshFilters[i].GetComponent<Renderer>();
			if(partRenderer != null){
				partRenderer.enabled = false;
			}
		}

		MeshFilter ownFilter = GetComponent<MeshFilter>();
		if(ownFilter == null){
			ownFilter = gameObject.AddComponent<MeshFilter>();
		}
		ownFilter.mesh = new Mesh();
		ownFilter.mesh.CombineMeshes(combine);
	}

	private void FindMeshFilters(Transform parent, List<MeshFilter> meshFilters)
	{
		foreach(Transform child in parent){
			MeshFilter childFilter = child.GetComponent<MeshFilter>();
			// Filters without a mesh are skipped, but their children are still searched.
			if(childFilter != null && childFilter.mesh != null){
				meshFilters.Add(childFilter);
			}
			FindMeshFilters(child, meshFilters);
		}
	}
}

/*
 * Start merges the meshes of all active MeshFilters under this object, baked with their world
 * matrices, into one new mesh on this object's own MeshFilter, and deactivates their objects.
 */
using UnityEngine;

/// <summary>
/// 将逻辑部分写在脚本里
/// </summary>
 public class MeshOptimize_G : MonoBehaviour
{
 	// Use this for initialization
 	void Start()
 	{
        
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];
 
        for (int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);
        }
 
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        // The loop also deactivated this object, because its own MeshFilter is among those found;
        // this line turns it back on.
        transform.gameObject.SetActive(true);
    }

}

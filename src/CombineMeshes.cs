using System;
using System.Collections;
using UnityEngine;

// Collect all of the renderers on this object & children that have the same materials,
// and combine their meshes into one.
// Create a new renderer with the shared materials and attach it to this gameobject
// attach this script to a parent and just call Combine()
public class CombineMeshes : MonoBehaviour
{
    [ContextMenu("Combine")]
    public void Combine()
    {
        ArrayList materials = new ArrayList(); // list of Material's
        ArrayList combineInstanceArrays = new ArrayList(); // list of CombineInstance[]'s, one array for each Material

        // Child vertices are baked into this object's local space, so the combined mesh must not
        // be transformed again when assigned here.
        Matrix4x4 myTransform = transform.worldToLocalMatrix;
        MeshFilter[] meshFilters = gameObject.GetComponentsInChildren<MeshFilter>();

        foreach (MeshFilter meshFilter in meshFilters)
        {
            MeshRenderer meshRenderer   = meshFilter.GetComponent<MeshRenderer>();
            if(!meshRenderer) {
                Debug.LogError("MeshFilter does not have a coresponding MeshRenderer.");
                continue;
            }
            // Submesh s is paired with material s below, so a count mismatch would assign the
            // wrong material; such renderers are skipped entirely.
            if(meshRenderer.sharedMaterials.Length != meshFilter.sharedMesh.subMeshCount) {
                Debug.LogError("Mismatch between material count and submesh count. Is this the correct MeshRenderer?");
                continue;   
            }

            for (int s = 0; s < meshFilter.sharedMesh.subMeshCount; s++)
            {
                int materialArrayIndex = 0;
                // Linear search by reference: two materials with identical settings but different
                // instances stay separate groups.
                for (materialArrayIndex = 0; materialArrayIndex < materials.Count; materialArrayIndex++)
                {
                    if (materials[materialArrayIndex] == (object)meshRenderer.sharedMaterials[s])
                        break;
                }

                // No match found, so this material opens a new group; materials and
                // combineInstanceArrays must grow together to keep indices aligned.
                if (materialArrayIndex == materials.Count)
                {
                    materials.Add(meshRenderer.sharedMaterials[s]);
                    combineInstanceArrays.Add(new ArrayList());
                }

                CombineInstance combineInstance = new CombineInstance();
                // Child local-to-world followed by our world-to-local gives the child's pose
                // relative to this object.
                combineInstance.transform = myTransform *  meshRenderer.transform.localToWorldMatrix;
                combineInstance.subMeshIndex = s;
                combineInstance.mesh = meshFilter.sharedMesh;
                (combineInstanceArrays[materialArrayIndex] as ArrayList).Add(combineInstance);
            }
        }

        // Get / Create mesh filter
        MeshFilter meshFilterCombine = gameObject.GetComponent<MeshFilter>();
        if (!meshFilterCombine)
        {
            meshFilterCombine = gameObject.AddComponent<MeshFilter>();
        }

        // Combine by material index into per-material meshes
        // also, Create CombineInstance array for next step
        Mesh[] meshes = new Mesh[materials.Count];
        CombineInstance[] combineInstances = new CombineInstance[materials.Count];

        for (int m = 0; m < materials.Count; m++)
        {
            CombineInstance[] combineInstanceArray = (combineInstanceArrays[m] as ArrayList).ToArray(typeof(CombineInstance)) as CombineInstance[];
            meshes[m] = new Mesh();
            // First pass merges every submesh sharing one material into a single-submesh mesh,
            // using the transforms set above.
            meshes[m].CombineMeshes(combineInstanceArray, true, true);

            combineInstances[m] = new CombineInstance();
            combineInstances[m].mesh = meshes[m];
            combineInstances[m].subMeshIndex = 0;
        }

        meshFilterCombine.sharedMesh = new Mesh();
        // Second pass keeps each per-material mesh as its own submesh, with identity transforms,
        // so submesh m lines up with materials[m].
        meshFilterCombine.sharedMesh.CombineMeshes(combineInstances, false, false);

        // Destroy other meshes
        foreach (Mesh oldMesh in meshes)
        {
            // The intermediate meshes were copied into the final mesh and are no longer
            // referenced.
            oldMesh.Clear();
            DestroyImmediate(oldMesh);
        }

        // Get / Create mesh renderer
        MeshRenderer meshRendererCombine = gameObject.GetComponent<MeshRenderer>();
        if (!meshRendererCombine)
        {
            meshRendererCombine = gameObject.AddComponent<MeshRenderer>();
        }
        Material[] materialsArray = materials.ToArray(typeof(Material)) as Material[];
        // Setting materials, not sharedMaterials, makes per-renderer instances of each material.
        meshRendererCombine.materials = materialsArray;
    }
}

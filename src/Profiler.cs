/*
 * Builds a text report of rendering cost and writes it to the Unity log when Profile is called.
 * Profile gathers the Renderers, inactive ones included, under six named scene objects and the
 * object pool's sleep object, and groups them by shared material. It then walks each material's
 * users to sort meshes into a large list (over 300 vertices) or a non-unit-scale list, and to
 * collect particle systems. Textures from materials and particles go into one set so each is
 * counted once, and size figures are summed per texture. GetFullName and GetVertexCount only
 * format report lines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Profiler : MonoBehaviour{
	
	/// <summary>
	/// A new string is returned and report is left unchanged, so callers must assign the result
	/// back.
	/// </summary>
	private string AppendLine(string report, string line)
	{
		return report + line + "\n";
	}
	private string GetFullName(GameObject obj)
	{
		string fullname = string.Empty;
		// Walks from the object up through its parents and prepends each name, so Hand under Arm
		// under Body yields Body/Arm/Hand.
		for(Transform transform = obj.transform; transform != null; transform = transform.parent)
		{
			if(fullname.Length > 0)
			{
				fullname = transform.gameObject.name + "/" + fullname;
			}
			else
			{
				fullname = transform.gameObject.name;
			}
		}
		return fullname;
	}
	private int GetVertexCount(GameObject obj)
	{
		MeshFilter meshfilter = obj.GetComponent<MeshFilter>();
		SkinnedMeshRenderer skinnedmeshrenderer = obj.GetComponent<SkinnedMeshRenderer>();
		// The MeshFilter is checked first, so its mesh is counted even if the object also has a
		// SkinnedMeshRenderer.
		if(meshfilter != null)
		{
			return meshfilter.sharedMesh.vertexCount;
		}
		if(skinnedmeshrenderer != null)
		{
			return skinnedmeshrenderer.sharedMesh.vertexCount;
		}
		// -1 marks an object that has neither a MeshFilter nor a SkinnedMeshRenderer.
		return -1;
	}
	public void Profile()
	{
		// The roots are looked up by name at call time, so the report covers only what exists
		// under these names when Profile runs.
		IList<GameObject> objList = new List<GameObject>();
		objList.Add(GameObject.Find("PopUpUIRoot"));
		objList.Add(GameObject.Find("FishCamera"));
		objList.Add(GameObject.Find("Momo"));
		objList.Add(GameObject.Find("CameraContainer"));
		objList.Add(GameObject.Find("ResultRoot"));
		objList.Add(GameObject.Find("PlayingUI"));
		
		// Maps each shared material to the objects whose renderers use it. An object is added once
		// per slot, so a renderer using one material in two slots is listed twice.
		IDictionary<Material,IList<GameObject>> materialStatistics = new Dictionary<Material,IList<GameObject>>();
		
		IList<GameObject> largeMeshStatistics = new List<GameObject>();
		IList<GameObject> scaledMeshStatistics = new List<GameObject>();
		
		IList<ParticleSystem> particles = new List<ParticleSystem>();
		
		// Because this is a set, a texture shared by several materials or particle systems is
		// counted only once in the totals.
		HashSet<Texture> textures = new HashSet<Texture>();
		
		IList<Renderer> renderers = new List<Renderer>();
		
		for(int i = 0; i < objList.Count; i ++)
		{
			// Passing true includes inactive children, so disabled objects and hidden UI are
			// profiled too.
			Renderer[] r = objList[i].GetComponentsInChildren<Renderer>(true);
			for(int j = 0; j < r.Length; j ++)
			{
				renderers.Add(r[j]);
			}
		}
		
		// Renderers under the object pool's sleep object are gathered as well, again including
		// inactive ones.
		GameObject sleepobj = ObjectPool.DefaultObjectPool.GetSleepObject();
		Renderer[] sr = sleepobj.GetComponentsInChildren<Renderer>(true);
		for(int j = 0; j < sr.Length; j ++)
		{
			renderers.Add(sr[j]);
		}
		
		foreach(Renderer renderer in renderers)
		{
			if(renderer.sharedMaterials == null)
			{
				continue;
			}
			
			// Each non-null slot registers the renderer's object, and a material seen for the
			// first time gets a new list.
			for(int i = 0; i < renderer.sharedMaterials.Length; i ++)
			{
				if(renderer.sharedMaterials[i] == null)
				{
					continue;
				}
				if(!materialStatistics.ContainsKey(renderer.sharedMaterials[i]))
				{
					materialStatistics[renderer.sharedMaterials[i]] = new List<GameObject>();
				}
				materialStatistics[renderer.sharedMaterials[i]].Add(renderer.gameObject);
			}
			if(renderer.sharedMaterial == null)
			{
				continue;
			}
		}
		
		string reportStr = "Material Statistics:\n";
		
		foreach(Material material in materialStatistics.Keys)
		{
			// A material without a main texture adds null to the set, which is skipped later.
			Texture mainTex = material.mainTexture;
			textures.Add(mainTex);
			reportStr = AppendLine(reportStr, "Material " + material.name.PadRight(30) + " main tex: " + (mainTex != null  ? mainTex.name : "null") + " shader: " + material.shader.name + " \t\t\t\t\t\tused count: " + materialStatistics[material].Count);
			
			// Collects the full paths of every object using this material into one space-separated
			// report line.
			string meshreportStr = string.Empty;
			foreach(GameObject obj in materialStatistics[material])
			{
				meshreportStr += GetFullName(obj) + " ";
				MeshFilter filter = obj.GetComponent<MeshFilter>();
				// Objects with a MeshFilter go to the large list above 300 vertices, or else to
				// the scaled list if any local scale axis differs from 1 by more than 0.001. A
				// scaled 500-vertex mesh is listed only as large.
				if(filter != null)
				{
					if(filter.sharedMesh.vertexCount > 300)
					{
						largeMeshStatistics.Add(obj);		
					}	
					else if(Mathf.Abs(obj.transform.localScale.x - 1) > 0.001 || 
							Mathf.Abs(obj.transform.localScale.y - 1) > 0.001 || 
							Mathf.Abs(obj.transform.localScale.z - 1) > 0.001)
					{
						scaledMeshStatistics.Add(obj);	
					}
				}
				else
				{
					// Without a MeshFilter, a skinned mesh is checked only for size, not for
					// scale, and a particle system on the same object is collected.
					SkinnedMeshRenderer skinnedMesh = obj.GetComponent<SkinnedMeshRenderer>();
					if(skinnedMesh != null)
					{
						if(skinnedMesh.sharedMesh.vertexCount > 300)
						{
							largeMeshStatistics.Add(obj);		
						}	
					}
					
					ParticleSystem p = obj.GetComponent<ParticleSystem>();
					if(p != null)
					{
						particles.Add(p);
					}
				}
				
			}
			reportStr = AppendLine(reportStr, meshreportStr);
		}
		
		reportStr = AppendLine(reportStr, "Material count " + materialStatistics.Keys.Count);
		
		reportStr = AppendLine(reportStr, string.Empty);
		reportStr = AppendLine(reportStr, "Large Mesh Statistics");
		foreach(GameObject obj in largeMeshStatistics)
		{	
			reportStr = AppendLine(reportStr, GetFullName(obj) + " " + GetVertexCount(obj));
		}
		
		reportStr = AppendLine(reportStr, string.Empty);
		reportStr = AppendLine(reportStr, "Scaled Mesh Statistics");
		foreach(GameObject obj in scaledMeshStatistics)
		{	
			reportStr = AppendLine(reportStr, GetFullName(obj) + " " + obj.transform.localScale);
		}
		
		reportStr = AppendLine(reportStr, string.Empty);
		reportStr = AppendLine(reportStr, "Particle Statistics");
		int totalParticleCount = 0;
		// particleCount is read at the moment Profile runs, so the total shows the particles that
		// are live then.
		foreach(ParticleSystem p in particles)
		{
			totalParticleCount += p.particleCount;
			reportStr = AppendLine(reportStr, p.GetComponent<Renderer>().sharedMaterial.shader.name.PadRight(40) + " Particle Count : " + p.particleCount + " name: " + GetFullName(p.gameObject));
			// The particle renderer's main texture joins the same set, so a texture that a
			// material already added is not counted twice.
			textures.Add(p.GetComponent<Renderer>().sharedMaterial.mainTexture);
		}
		reportStr = AppendLine(reportStr, "Total Particles: " + totalParticleCount);
		
		
		reportStr = AppendLine(reportStr, string.Empty);
		reportStr = AppendLine(reportStr, "Texture Statistics");
		int memory_size = 0;
		int graphic_memory_size = 0;
		foreach(Texture texture in textures)
		{
			if(texture == null)
			{
				continue;
			}
			Texture2D tex = (Texture2D)texture;
			
			// Takes half the pixel count and multiplies it by 8 for RGBA32. A 256x256 texture
			// gives 32768, or 262144 if it is RGBA32.
			int mem = tex.height * tex.width / 2;
			if(tex.format == TextureFormat.RGBA32)
			{
				mem *= 8;
			}
			
			memory_size += mem;
			// This figure ignores the format and counts 8 per pixel, so a 256x256 texture adds
			// 524288.
			graphic_memory_size += tex.height * tex.width * 8;
			
			reportStr = AppendLine(reportStr, "Texture name: " + tex.name.PadRight(30)
				+ " memory size: " + mem + " " + tex.format
				+ " height: " + tex.height 
				+ " width: " + tex.width);
		}
		reportStr = AppendLine(reportStr, "Total Texture Memory: " + memory_size + " Graphic Memory: " + graphic_memory_size);
		// The whole report is written as a single log entry.
		Debug.Log(reportStr);
	}
	
}

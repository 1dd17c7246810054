/*
 * Logs the full hierarchy path of every component of a chosen type. It searches the configured
 * roots, or the whole loaded scene when none are set. GetComponentPathInSence collects the
 * matches, then GetFullPath builds each slash-separated path from the object up to its topmost
 * ancestor.
 */
using System.Collections.Generic;
using UnityEngine;


public class FindCompentInNowScence : MonoBehaviour 
{
    /// <summary>
    /// When non-empty, the search covers only these roots and their descendants; overlapping or
    /// repeated roots log the same component more than once.
    /// </summary>
    public List<GameObject> rootObjs = new List<GameObject>();
	void Awake () 
	{
	    
	}
	
    public void GetComponentPathInSence<T>() where T : UnityEngine.Component
    {
        if (rootObjs.Count != 0)
        {
            List<T> coms = new List<T>();
            for (int i = 0; i < rootObjs.Count; i++)
            {
                // Passing true includes components on inactive children.
                T[] found = rootObjs[i].GetComponentsInChildren<T>(true);
                for (int j = 0; j < found.Length; j++)
                {
                    coms.Add(found[j]);
                }
            }
            string path = string.Empty;
            foreach (T obj in coms)
            {
                path = GetFullPath(obj.gameObject);
                Debug.Log(obj.gameObject.name + "    path in sence is   " + path);
            }
            if (coms.Count == 0)
            {
                Debug.Log("not componet");
            }
        }
        else
        {
            string path = string.Empty;
            // Unlike the root branch, FindObjectsOfType returns only components on active objects.
            object[] objs = FindObjectsOfType(typeof(T));
            foreach (T obj in objs)
            {
                path = GetFullPath(obj.gameObject);
                Debug.Log(obj.name + "    path in sence is   " + path);
            }
            if (objs.Length == 0)
            {
                Debug.Log("not componet");
            }
        }

        
    }

    private string GetFullPath(GameObject obj)
    {
        string fullPath = string.Empty;
        // Walks parent links to the top, prepending each name; for Root > Arm > Hand the result is
        // Root/Arm/Hand.
        for (Transform trans = obj.transform; trans != null; trans=trans.parent)
        {
            if (fullPath.Length > 0)
            {
                fullPath = trans.gameObject.name + "/" + fullPath;
            }
            else
            {
                fullPath = trans.gameObject.name;
            }
        }
        return fullPath;
    }
}

/*
 * On Start, builds a table mapping keys 1 to 6 to values rising by 0.2 from 0.1, nests it under
 * key 1 of an outer dictionary and logs two lookups.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class UpdateData : MonoBehaviour {
	void Start () 
	{	
        Dictionary<int, float> tem = new Dictionary<int, float>();
        tem.Add(1,0.1f);
        tem.Add(2,0.3f);
        tem.Add(3,0.5f);
        tem.Add(4,0.7f);
        tem.Add(5,0.9f);
        tem.Add(6,1.1f);
        
        Debug.Log(tem[1]);
        
        Dictionary<int, Dictionary<int, float>> yuantu = new Dictionary<int, Dictionary<int, float>>();
                
        yuantu.Add(1, tem);
        
        // Reads through the outer key into the inner table, so this logs 0.3.
        Debug.Log(yuantu[1][2]);
	}
}

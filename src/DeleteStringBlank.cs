/*
 * Returns the trimmed, non-empty strings of an array in their original order, dropping
 * whitespace-only entries.
 */
using UnityEngine;
using System.Collections.Generic;
public class DeleteStringBlank : MonoBehaviour
{
		
		public static string[] DeleteBlank (string[] array)
		{
				List<string> retList = new List<string> ();
				for (int i = 0; i < array.Length; i++) {
						if (array [i].Trim ().Length != 0)
								retList.Add (array [i].Trim ());
				}
				return retList.ToArray ();
		}
		
	
}

/*
 * Declares an empty MonoBehaviour with no fields or Unity message methods.
 */
using UnityEngine;

public class randomtest : MonoBehaviour {
	
	
}

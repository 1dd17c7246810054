/*
 * A MonoBehaviour with no members, usable only as an empty component.
 */
using UnityEngine;

public class InGameCheats : MonoBehaviour {
}

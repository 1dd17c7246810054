// Stand-in for NGUI (UIAnchor): a component scripts switch on and off; with no screen to fit, it moves nothing.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}

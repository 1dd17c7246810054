// Stand-in for NGUI (UIButton): a button's component; clicks reach the object as OnClick messages.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}

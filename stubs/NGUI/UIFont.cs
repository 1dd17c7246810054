// Stand-in for NGUI (UIFont): a bitmap font a label may name; holds no glyphs.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}

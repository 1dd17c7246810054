// Stand-in for NGUI (UIScrollView): marks a scrollable list; scrolling is done by moving its panel (SpringPanel).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}

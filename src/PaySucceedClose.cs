/*
 * Click handler that hides this object's grandparent, closing the payment-success panel.
 */
using UnityEngine;

public class PaySucceedClose : MonoBehaviour
{

    void OnClick()
    {
        //关闭恭喜界面
        transform.parent.parent.gameObject.SetActive(false);
    }
}

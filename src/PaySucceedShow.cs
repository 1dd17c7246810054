/*
 * Activates the payment-success panel found at this object's first grandchild.
 */
using UnityEngine;

public class PaySucceedShow : MonoBehaviour
{

    private void ShowPaySuccessPanel(){
        transform.GetChild(0).GetChild(0).gameObject.SetActive(true);//打开了恭喜充值成功面板

    }

}

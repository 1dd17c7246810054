/*
 * Runs when the player body leaves this trigger while climbing, with no super jump pending or
 * active, and may reset the climb timer.
 */
using UnityEngine;

public class FeiYanZouBiEndTrigger : MonoBehaviour
{
    Player playerScript
    {
        get
        {
            return Player.sharedPlayer();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon"
            && playerScript.basicMovement.isClimbing
            && !playerScript.isReadyForSuperJump
            && !playerScript.IsSuperJumping())
        {
            // The sibling FYZBsidebox collider's z size is passed with the parent object to
            // GetIsLianxuFeiYanZouBi; the climb time is reset to zero only when that call returns
            // false.
            float z = transform.parent.Find("FYZBsidebox").gameObject.GetComponent<BoxCollider>().size.z;
            if (!playerScript.GetIsLianxuFeiYanZouBi(transform.parent.gameObject, z))
            {
                playerScript.basicMovement.SetClimbTotalTime(0f);
            }
        }
    }
}

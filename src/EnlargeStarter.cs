/*
 * Pickup trigger: when the player body enters and the player is not in success mode, it posts a
 * tool-picked-up notification, starts the enlarge effect, hides itself and adds one to both the
 * enlarge-collect and any-tool stats.
 */
using UnityEngine;

public class EnlargeStarter : MonoBehaviour {
    void OnTriggerEnter( Collider other ){
        if( other.gameObject.name == "PlayerNoumenon" && !Player.sharedPlayer().isSuccessMode ){
            Player player = Player.sharedPlayer();
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.TOOL_IS_PLAYERGET_INGAME );
            player.GetComponent< Enlarge >().OnEnlarge();
            gameObject.SetActive(false);   
            Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_ENLARGE_COLLECT, 1);
            Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_GET_ANY_TOOL, 1);
        }
    }
}

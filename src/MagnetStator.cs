/*
 * When the player's body enters this trigger, posts a tool-pickup notification, turns on the
 * magnet, hides the pickup and adds one to two task counters.
 */
using UnityEngine;

public class MagnetStator : MonoBehaviour {
  private void OnTriggerEnter(Collider other) {
    // The pickup is ignored while the player is in success mode.
    if (other.gameObject.name == "PlayerNoumenon" && !Player.sharedPlayer().isSuccessMode) {
      Player player = Player.sharedPlayer();
      NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.TOOL_IS_PLAYERGET_INGAME);
      player.GetComponent<MagnetManager>().OnMagnet();
      this.gameObject.SetActive(false);
      Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_MAGNET_COLLECT, 1.0f);
      Player.sharedPlayer().GetComponent<InGameStats>().UpdateStats(TaskService.TARGET_TYPE_GET_ANY_TOOL, 1.0f);
    }
  }
}

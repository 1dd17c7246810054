/*
 * Posts a resume-obstacle-manager notification when the object named PlayerNoumenon enters this
 * trigger; other colliders do nothing.
 */
using UnityEngine;

public class ObstacleManagerResumer : MonoBehaviour {
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "PlayerNoumenon") {
			NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_RESUME_OBSTACLE_MANAGER);
		}
	}
}

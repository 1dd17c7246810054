/*
 * Hands contacts with RoadTrigger colliders to the player's RoadCreateManager so it can create
 * road.
 */
using UnityEngine;

public class RoadFollowerCreateRoadTrigger : MonoBehaviour
{


	private void OnTriggerEnter(Collider other)
	{
		// Does nothing when there is no shared player or the player has no road follower.
		if (other.gameObject.name == "RoadTrigger" && Player.sharedPlayer() != null && Player.sharedPlayer().basicMovement.roadFollower != null)
		{
			Player.sharedPlayer().basicMovement.roadFollower.GetComponent<RoadCreateManager>().OnTriggerEnterCreateRoad(other);
		}
	}
}

/*
 * On touching a RoadTrigger collider, tells the RoadFollower on this object to switch to that
 * trigger's road.
 */
using UnityEngine;

public class RoadFollowerTriggerDelegate : MonoBehaviour {

	void Start () {
	
	}

	
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "RoadTrigger" && Player.sharedPlayer() != null && Player.sharedPlayer().basicMovement.roadFollower != null)
		{
            // Because of the name check above, roadName is always RoadTrigger here.
            string roadName = other.gameObject.name;
            // Takes the first Path found on the trigger's parent or any of its children.
            Path path = other.gameObject.transform.parent.gameObject.GetComponentsInChildren<Path>()[0];
            GetComponent<RoadFollower>().OnSwitchRoad(roadName, path);
		}
	}

}

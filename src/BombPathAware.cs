using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Path-aware bomb enemy that can be returned to its start point, heading, lane and offset on the
/// track, with its bomb state reset.
/// </summary>
public class BombPathAware : PathAwareObject
{ 
	/// <summary>
	/// Does nothing when no RoadFollower is found in this object or its children, so the bomb tool,
	/// position and lane stay as they were.
	/// </summary>
	public override void ResetDatas(){
		// get the roadfollower of the monster
		RoadFollower follower = base.gameObject.GetComponentInChildren<RoadFollower>();
		// test if the component is attached
		if (follower != null)
		{	// Reset the roadfollower 
			// The follower is reset before its path and proportion are set again, so those values
			// are the ones it keeps.
			follower.Reset(true);
			// reactive the follower if it was deactivated
			follower.enabled = activeAtStart;
			// set the path to follow (which is the same already)
			follower.setPath(this.path);
			// set the current proportion on the path on the one of this object
			follower.setCurrentProportion(this.zProportion);
			// get the position and the rotation of the current proportion
			PositionAndRotation posrot = RoadFollower.getPositionByProportion(this.path, this.zProportion);
			// get the parent Gameobject of the monster gameobject
			GameObject monsterholer = this.transform.gameObject;
			// get bombtool script
			BombToolMonster bombtoolmonster = this.transform.GetComponent<BombToolMonster>();
			// reset bombtoolmonster component to its initial statue
			bombtoolmonster.Reset();
			// set the position of the monster holder (not the monster itself, but the holder of the monster)
			monsterholer.transform.position = posrot.position;
			// set the rotation of the rotation handler
			monsterholer.transform.GetChild(0).rotation = posrot.rotation;
			// set the local position of the monster to his default localPosition
			monsterholer.transform.GetChild(0).localPosition = new Vector3(this.bornLocalPosition.x, this.bornLocalPosition.y, monsterholer.transform.GetChild(0).localPosition.z);
			// reset the leftrigthIndex of the basiclefrigthmovement to his initial statue
			monsterholer.transform.GetChild(0).GetComponent<BasicLeftRigthMovement>().SetCurrentLeftRigthIndex((int)(this.bornLocalPosition.x / BasicLeftRigthMovement.LANE_WIDTH));
		}
	}
}

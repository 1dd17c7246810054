/*
 * Moves a transform's local x toward the centre of one of three lanes and its local y down to
 * groundLevel each frame, both at leftRightSpeed units per second. An optional sibling strategy
 * can stop the whole update or either axis; without one, both axes always move. TurnLeft and
 * TurnRight only change the target lane, and Update does the motion.
 */
using UnityEngine;

/// <summary>
/// 左右移动 (主角和怪物共用)
/// 
/// 三条车道, 下标 -1 / 0 / 1, 车道宽 LANE_WIDTH; 每帧把本地 x 移向当前车道 (策略允许时),
/// 把本地 y 落回地面. 爬墙 (飞檐走壁) 时累计爬墙时间, 爬满 MAX_CLIMB_TIME 落下.
/// </summary>
public class BasicLeftRigthMovement : MonoBehaviour
{
	public const float LANE_WIDTH = 3f;
	//一次最多爬墙的时间
	public const float MAX_CLIMB_TIME = 3f;
	//每秒横移的距离
	public float leftRightSpeed = 30f;
	public float groundLevel = 0f;

	public RoadFollower roadFollower;
	public bool isClimbing = false;

	private int currentLeftRigthIndex = 0;
	private float climbTotalTime = 0f;
	private bool isMove = true;
	private BacicMovementStrategy strategy;

	void Awake()
	{
		if (roadFollower == null)
		{
			roadFollower = GetComponentInParent<RoadFollower>();
		}
		strategy = GetComponent<BacicMovementStrategy>();
	}

	void Update()
	{
		if (isClimbing)
		{
			climbTotalTime += Time.deltaTime;
			//爬够时间就从墙上下来
			if (climbTotalTime >= MAX_CLIMB_TIME)
			{
				isClimbing = false;
				climbTotalTime = 0f;
			}
		}
		// The climb timer above still runs when the strategy blocks updates, so a climb can end
		// while the object is frozen.
		if (strategy != null && !strategy.GetIsCanUpdatePostion())
		{
			return;
		}
		Vector3 pos = transform.localPosition;
		if (strategy == null || strategy.GetIsCanLerpToMid())
		{
			// The target x is the lane index times LANE_WIDTH, so lane -1 sits at x = -3; at 30
			// units per second a one-lane change of 3 units takes 0.1 s.
			pos.x = Mathf.MoveTowards(pos.x, currentLeftRigthIndex * LANE_WIDTH, leftRightSpeed * Time.deltaTime);
		}
		if (!isClimbing && (strategy == null || strategy.GetIsCanLerpToGroundLevel()))
		{
			pos.y = Mathf.MoveTowards(pos.y, groundLevel, leftRightSpeed * Time.deltaTime);
		}
		// This compares against the old position before pos is written back. It stays true while
		// the parent RoadFollower has positive speed, even when x and y are settled.
		isMove = pos != transform.localPosition || (roadFollower != null && roadFollower.speed > 0);
		transform.localPosition = pos;
	}

	public void TurnLeft()
	{
		SetCurrentLeftRigthIndex(currentLeftRigthIndex - 1);
	}

	public void TurnRight()
	{
		SetCurrentLeftRigthIndex(currentLeftRigthIndex + 1);
	}

	public void SetCurrentLeftRigthIndex(int index)
	{
		// Clamping makes a turn past an outer lane do nothing: TurnLeft at lane -1 stays at -1.
		currentLeftRigthIndex = Mathf.Clamp(index, -1, 1);
	}

	public int GetNowRoadIndex()
	{
		return currentLeftRigthIndex;
	}

	//正常移动中 (横移或沿路前进)
	public bool GetIsMove()
	{
		return isMove;
	}

	public void SetClimbTotalTime(float time)
	{
		climbTotalTime = time;
	}

}

/// <summary>
/// 左右移动的策略: BasicLeftRigthMovement 每帧问它能否回到车道中间, 能否落回地面, 能否更新位置
/// </summary>
public interface BacicMovementStrategy
{
	bool GetIsCanLerpToMid();
	bool GetIsCanLerpToGroundLevel();
	bool GetIsCanUpdatePostion();
	bool GetMovementType();
}

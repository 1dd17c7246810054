/*
 * Counts down a magnet timer each frame and, while it runs, pulls every object named Coin within
 * range toward this object.
 */
using UnityEngine;

/// <summary>
/// 磁铁: OnMagnet 后 MAGNET_TIME 秒内把 MAGNET_RANGE 内的金币 (名为 "Coin" 的物体) 吸到主角身上
/// </summary>
public class MagnetManager : MonoBehaviour
{
	public const float MAGNET_TIME = 10f;
	public const float MAGNET_RANGE = 8f;
	public const float MAGNET_SPEED = 40f;

	public float magnetTime = 0f;

	public void OnMagnet()
	{
		magnetTime = MAGNET_TIME;
	}

	void Update()
	{
		if (magnetTime <= 0f)
		{
			return;
		}
		magnetTime -= Time.deltaTime;
		// Every Transform in the scene is scanned on each active frame. Matching coins move up to
		// 40 units per second and never overshoot this object.
		foreach (Transform coin in FindObjectsOfType<Transform>())
		{
			if (coin.name == "Coin" && Vector3.Distance(coin.position, transform.position) <= MAGNET_RANGE)
			{
				coin.position = Vector3.MoveTowards(coin.position, transform.position, MAGNET_SPEED * Time.deltaTime);
			}
		}
	}
}

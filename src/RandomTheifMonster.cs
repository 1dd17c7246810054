/*
 * Stores one public tuning value that can be edited per instance in the Unity inspector.
 */
using UnityEngine;

public class RandomTheifMonster : MonoBehaviour {


	public float coinMonsterRadom = 0.5f;//金币出现机率
}

/*
 * Extends MonsterLifeBar and overrides AfterUpdate with an empty body.
 */
using UnityEngine;

public class BombToolLifeBar : MonsterLifeBar
{
	public override void AfterUpdate(){}
}

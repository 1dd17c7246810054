/// <summary>
/// 怪物状态
/// </summary>
public enum MonsterState
{
	/// <summary>
	/// Monster.ResetMonster and MagicMonster.MagicResetIdle both set this state.
	/// </summary>
	None,
	RUN,
	RUNCALLUP,
	WARNING,
	ATTACKING,
	BEATTACKBACK,
	BEHITBACK,
	HITGETUP,
	ATTACKGETUP,
	SCAREBACK,
	SCARERUN,
	TREADDIEBACK
}

/*
 * Holds one run's score, combo, blood, energy and currency counters as public fields that other
 * objects read and change directly. Update counts the combo down each frame, and the helper
 * methods clamp values into their ranges. Checkpoint data is handed to the
 * TemporarySavePointDataManager instance.
 */
using UnityEngine;

/// <summary>
/// 局内数据
/// 
/// 分数和倍数, 连击 (COMBO_END_TIME 秒内没有新的连击就结束; 可暂停, 可在一段时间内不结束),
/// 血量 (扣完主角撞死), 能量, 钱袋和鱼人币, 过了几个小关卡, 震屏. 到检查点为止的钻石, 攻击力,
/// 难度在 temporarySavePointDataManager.
/// </summary>
public class InGameDataManager : MonoBehaviour
{
	public const float COMBO_END_TIME = 2f;
	public const int MAX_BLOOD = 3;
	public const int MAX_ENERGY = 100;

	public int currentScore = 0;
	public float scoreMultiple = 1f;
	public int combo = 0;
	public int blood = MAX_BLOOD;
	public int energy = 0;
	public int qiandai = 0;
	public int yuRenBi = 0;
	public int smallLevelNumb = 0;
	public TemporarySavePointDataManager temporarySavePointDataManager = new TemporarySavePointDataManager();

	private float comboEndTiming = 0f;
	private bool comboPaused = false;
	private bool comboCanNotEnd = false;
	private float comboHoldTiming = 0f;

	void Update()
	{
		// Nothing counts down while there is no combo or while paused, so a pause freezes both
		// timers.
		if (combo == 0 || comboPaused)
		{
			return;
		}
		// During a hold only the hold time runs down; when it reaches 0, the hold ends and the end
		// timer restarts at COMBO_END_TIME. For example, a 1.5 s hold ends the combo about 3.5 s
		// later if nothing else changes.
		if (comboCanNotEnd)
		{
			comboHoldTiming -= Time.deltaTime;
			if (comboHoldTiming <= 0f)
			{
				comboCanNotEnd = false;
				comboEndTiming = COMBO_END_TIME;
			}
			return;
		}
		comboEndTiming -= Time.deltaTime;
		if (comboEndTiming <= 0f)
		{
			combo = 0;
		}
	}

	/// <summary>
	/// 加分: score × times, withMultiple 时再乘当前倍数; 总分不低于 0
	/// </summary>
	public void AddScore(int score, Vector3 showPosition, bool withMultiple, int times)
	{
		float add = score * times * (withMultiple ? scoreMultiple : 1f);
		// The product is truncated toward zero and the total is clamped at 0: score 7, times 1 and
		// multiple 1.5 add 10.
		currentScore = Mathf.Max(0, currentScore + (int)add);
	}

	public void AddMultiple(float value)
	{
		scoreMultiple = Mathf.Max(0f, scoreMultiple + value);
	}

	//基础倍数: 1 加上角色, 武器, 装备的基础分数加成 (倍数详情页显示的三项)
	public float GetBasicScoreMultiple()
	{
		GameStatisticsService statistics = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
		return 1f + statistics.GetCharacterBasicScoreMultiplier() + statistics.GetWeaponBasicScoreMultiplier() + statistics.GetEquipmentBasicScoreMultiplier();
	}

	public void PauseComboEndTiming()
	{
		comboPaused = true;
	}

	public void UnPauseComboEndTiming()
	{
		comboPaused = false;
	}

	//连击暂时不会结束, 直到 SetComboHoldInTargetTiming 给的时间走完
	public void SetComboCanNotEnd()
	{
		comboCanNotEnd = true;
	}

	public void SetComboHoldInTargetTiming(float time)
	{
		comboHoldTiming = time;
	}

	public int getBlood()
	{
		return blood;
	}

	/// <summary>
	/// 扣血: 每次扣一格, killAtOnce 时直接扣完; 扣完主角撞死
	/// </summary>
	public void subBlood(bool killAtOnce, int count)
	{
		// From 3 blood, two ordinary hits leave 1 and the third leaves 0; further calls keep it at
		// 0.
		blood = killAtOnce ? 0 : Mathf.Max(0, blood - 1);
		if (blood == 0)
		{
			Player player = Player.sharedPlayer();
			player.alive = false;
			player.crashDie = true;
		}
	}

	/// <summary>
	/// 加能量 (可为负), toFull 时直接加满
	/// </summary>
	public void addBigEnergy(bool toFull, int count)
	{
		// The result is clamped to 0..MAX_ENERGY: 90 plus 20 gives 100, and 10 minus 30 gives 0.
		energy = toFull ? MAX_ENERGY : Mathf.Clamp(energy + count, 0, MAX_ENERGY);
	}

	//钱袋
	public void GetQiandai(int count)
	{
		qiandai = Mathf.Max(0, qiandai + count);
	}

	public void GetYuRenBi(int count)
	{
		yuRenBi = Mathf.Max(0, yuRenBi + count);
	}

	//过了一个小关卡, 难度加一
	public void AddSmallLevelNumb()
	{
		smallLevelNumb++;
		temporarySavePointDataManager.AddDifficultLevel();
	}

	//震屏: 相机 (主角父物体) 播放对应动画
	public void ScreenShakeEffect(ScreeShakeType type)
	{
		Animator cameraAnimator = transform.parent != null ? transform.parent.GetComponent<Animator>() : null;
		if (cameraAnimator != null)
		{
			// The state name is ScreenShake_ followed by the enum member name, and starting at
			// normalized time 0 restarts a shake already playing. Nothing happens if the parent
			// has no Animator.
			cameraAnimator.Play("ScreenShake_" + type, 0, 0f);
		}
	}
}

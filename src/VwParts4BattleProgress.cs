/// <summary>
/// 战斗进度界面: 前两条检查点语音的随机编号 (第三条与它们不重复)
/// </summary>
public class VwParts4BattleProgress
{
	public static int FirstAudioRandoNumber = 0;
	public static int SecondAudioRandoNumber = 0;
}

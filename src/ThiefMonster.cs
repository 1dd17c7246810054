/// <summary>
/// 小偷怪物: 碰到侧墙时随机左转或右转 (MonsterTurner), 跑动中碰到会跳 (MonsterAutoTurner)
/// </summary>
public class ThiefMonster : Monster
{
}

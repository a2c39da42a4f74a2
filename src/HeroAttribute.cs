/*
 * Holds one hero's id, normal and boosted run speeds, and its active and passive skill ids as
 * strings.
 */
using XLua;

[Hotfix]
public class HeroAttribute
{
	public int hero_id { get; set; } // 编号
	public float hero_defaultSpeed { get; set; } // 默认时跑动速度
	public float hero_quickSpeed { get; set; } // 加速时跑动速度
	public string hero_activeSkillIds { get; set; } // 主动技能
	public string hero_passivitySkillIds { get; set; } // 被动技能
}

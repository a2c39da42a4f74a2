using XLua;

[Hotfix]
public class SkillAttribute
{
	public int Sk_id { get; set; } // 编号
	public string Sk_name { get; set; } // 名称
	public float Sk_cd { get; set; } // 释放间隔
	public int Sk_cost { get; set; } // 消耗
	public float Sk_duration { get; set; } // 持续时间
	/// <summary>
	/// These flags are ints rather than bools, and nothing here limits them to 0 or 1.
	/// </summary>
	public int Sk_isOverlay { get; set; } // 是否可叠加
	public int Sk_isCanRelieve { get; set; } // 是否可解除
	public int Sk_isUseSelf { get; set; } // 是否能对自己使用
	public int Sk_isAOE { get; set; } // 是否是范围技能
	public string Sk_type { get; set; } // 技能类型
	public string Sk_effectIntro { get; set; } // 效果说明
	public string Sk_intro { get; set; } // 描述
	/// <summary>
	/// Ties the skill to a player by number; the id is not checked here.
	/// </summary>
	public int Sk_RoleID { get; set; } // 玩家编号
}

/*
 * Holds one question-bank record: its numeric id plus string fields for the description, form,
 * formula, generated-number data, three alternative options, correct answer, a field for swapping
 * operands, and the parent bank id.
 */
using XLua;

[Hotfix]
public class QuestionAttribute
{
	public int Qbank_id { get; set; } // 题号id
	public string Qbank_description { get; set; } // 题目描述
	public string Qbank_form { get; set; } // 题目形式
	public string Qbank_formula { get; set; } // 题目公式
	public string Qbank_numX { get; set; } // 动态生成数字
	public string Qbank_condition_1 { get; set; } // 备选项1
	public string Qbank_condition_2 { get; set; } // 备选项2
	public string Qbank_condition_3 { get; set; } // 备选项3
	public string Qbank_ansCondition { get; set; } // 正确答案
	public string Qbank_empty { get; set; } // 争对bool比较题想互换操作数的问题而设置
	public string Qbank_ParnetID { get; set; } // 题库ID
}

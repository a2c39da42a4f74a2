/*
 * A Unity test behaviour that polls keys each frame and writes question-bank data into three
 * TextMesh displays. G looks up the questions under questionID, lists them in showText, blanks
 * each one through the bank, and lists the answers with their blank indexes in showText_2. F
 * appends one drawn question to showText_3. Space clears showText_3 and lists IDs and weights for
 * levels 0 to 24 from the CSV ranking data. Z starts the hard-question mode.
 */
using System.Collections.Generic;
using GameDevWare.Dynamic.Expressions;
using GameDevWare.Dynamic.Expressions.CSharp;
using UnityEngine;

public class TestExpression : MonoBehaviour
{
    //选择特定id的题目
    public int questionID;
    public TextMesh showText;
    public TextMesh showText_2;
    public TextMesh showText_3;
    /// <summary>
    /// The lookup under G replaces this list with the bank's result, so the Clear before it only
    /// empties the previous list.
    /// </summary>
    private List<QuestionInfo> tempList = new List<QuestionInfo>();
    private List<QuestionInfo> tempEmptyList = new List<QuestionInfo>();
    
    public int level=0;
    public int roomID;
    public int grade;
    /// <summary>
    /// Reusable buffers that are cleared for each level and filled by reference from the CSV
    /// lookup.
    /// </summary>
    List<int> questionIDs=new List<int>();
    List<int> questionWeights=new List<int>();
    void Start()
    {
        // Logs the position of "1c" in the sample string, which is 5 for "1a+b=1c".
        string str02 = "1a+b=1c";
        Debug.Log(str02.IndexOf("1c")+"____<<<<>>>>>");
        

    }
    
    // Update is called once per frame
    void Update()
    {
        TestQuestion();
    }

    void Test()
    {
        // Evaluated with a=9, b=2, c=3, giving 9+2-3=8.
        string str="(a,b,c) =>  a+b-c";
        int res2 = CSharpExpression.Evaluate<int, int, int, int>(str, 9,2, 3,"arg1","arg2","arg3");
        Debug.Log("exprTree: __  "+res2);
    }

    public void TestQuestion()
    {
        if (Input.GetKeyDown(KeyCode.G)) //选择特定id的题目
        {
            // Returns early when showText is unassigned, before any lookup is made.
            if (showText == null)
            {
                Debug.Log("满足条件吗你就试？？？");
                return;
            }
            tempList.Clear();
            tempEmptyList.Clear();
            tempList = QuestionBank.Instance.GetAllQuestionByQID(questionID);
            if (tempList.Count == 0)
            {
                Debug.Log("题库id不存在");
                return;
            }
            
            string str_allText = string.Empty;
            showText.text=string.Empty;
            for (int j = 0; j < tempList.Count; j++)
            {
                str_allText = "样式：" + tempList[j].str_form 
                              + "   挖空：" + tempList[j].str_emptys 
                              + "  最终算式：" + tempList[j].str_question 
                              + "  字符代表的数字：" + tempList[j].str_num;
                showText.text += "\n" + str_allText;
                tempEmptyList.Add(QuestionBank.Instance.SetQuestionEmpty(tempList[j]));
            }
            
            string str_ans = string.Empty;
            showText_2.text=string.Empty;
            string str_ans2 = string.Empty;
            string str_ans3 = string.Empty;
            for (int i = 0; i < tempEmptyList.Count; i++)
            {
                str_ans2 = string.Empty;
                str_ans3 = string.Empty;
                // Answers and blank indexes are paired by position j. Every item after the first
                // is preceded by " & ", so answers 3 and 7 give "3 & 7".
                for (int j = 0; j < tempEmptyList[i].list_strAns.Count; j++)
                {
                    if (j > 0)
                    {
                        str_ans2 += " & ";
                        str_ans3 += " & ";
                    }

                    str_ans2 += tempEmptyList[i].list_strAns[j];
                    str_ans3 += tempEmptyList[i].list_emptyIndexs[j];
                }

                str_ans = "答案：" + str_ans2+"___id：" + str_ans3;
                showText_2.text += "\n" + str_ans;
            }

        }

        if (Input.GetKeyDown(KeyCode.F)) //获取一道题目
        {
            // The question is appended without clearing, so repeated presses accumulate lines in
            // showText_3.
            var questionInfo = QuestionBank.Instance.GetOneQuestion(false);
            string str_allText = string.Empty;
            str_allText = "ID：" + questionInfo.questionBankID +"_____样式：" + questionInfo.str_form 
                              + "____挖空字符：" + questionInfo.str_emptys 
                              + "____最终式子：" + questionInfo.str_question 
                              + "_____各个字母数字：" + questionInfo.str_num;
            showText_3.text += "\n" + str_allText;
        }

        if (Input.GetKeyDown(KeyCode.Space))  //随机N道题目
        {
            showText_3.text=string.Empty;

            for (int i = 0; i < 25; i++)
            {
                questionIDs.Clear();
                questionWeights.Clear();
                
                // Any roomID above 3 is overwritten to 4 on the field itself, so the change
                // remains after the loop.
                if (roomID > 3)
                {
                    roomID = 4;
                }

                string temp_level = "没有找到ai等级";
                // The level field tracks the loop index, so it holds 24 once the loop ends.
                level = i;
                ParkourCsv_RankQuestionInfo.Instance.GetQuestionsInfoByCSV(level,roomID,grade,ref questionIDs,ref questionWeights,ref temp_level);
                Debug.Log("AI等级：" +temp_level);

                string str_text = string.Empty;
                showText_3.text += "\n ";
                for (int j = 0; j < questionIDs.Count; j++)
                {
                    str_text = "level：" + level.ToString()+ "__ID：" + questionIDs[j].ToString() ;
                    // The weights list can be shorter than the IDs list; an ID without a matching
                    // weight is shown without a weight suffix.
                    if (j<questionWeights.Count)
                    {
                        str_text += "__权重：" + questionWeights[j].ToString() ;
                    }
                    showText_3.text += "\n" + str_text;
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Z)) //难题模式
        {
            // Passes this object's transform, a callback that only logs, and null as the third
            // argument.
            SingleFramework<SpecialQuestionBank>.Instance.main_fun(this.transform, () =>
            {
                Debug.Log("难题回调。。。");
            }, null);
        }

        
    }
  

}

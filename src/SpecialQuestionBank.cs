/*
 * Runs one timed fill-in-the-blank arithmetic question on a prefab. main_fun takes a question,
 * orders its underscore-separated values by their keys a to d, loads a prefab chosen from the
 * question ID, and puts the values into the names of the operand row's children. Each name is then
 * evaluated as an expression and the result shown. ID_to_Input blanks some of those cells, keeps
 * their texts as answers and attaches input boxes. OnInputClick fills the boxes in order and
 * submits when the last one is full, and Finish_fun ends the round on a correct answer or when the
 * countdown runs out. Input_table and Answer_table are parallel lists shared by every step: index
 * i in both refers to the same blank.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameDevWare.Dynamic.Expressions;
using System;

public class SpecialQuestionBank : SingleFramework<SpecialQuestionBank>
{
    /// <summary>
    /// IDs whose own number is used as the prefab name. IDs not listed here and not special-cased
    /// in main_fun load the prefab named by the question's str_parentQID instead.
    /// </summary>
    List<int> perfab_table = new List<int> { 1001, 1002, 1003, 1004, 1005, 1006,
        2001,2002,2003,2004,2005,2006,2007,2008,2009,2010,2011,2012,2013,2014,2015,2016,
        3001,3002,3003,3004,3005,
        4001,4002,4003
    };

    /// <summary>
    /// Root of the question prefab spawned by main_fun. Its child 1 holds the countdown text, child
    /// 2 the operand row and child 3 the sign row. Finish_fun destroys it.
    /// </summary>
    private Transform main_Question_trans;

    /// <summary>
    /// TextMesh of the box whose highlight is currently shown. Set by input_select.
    /// </summary>
    private TextMesh Now_input;
    /// <summary>
    /// Digit TextMesh of each input box, in the order ID_to_Input chose the blanks. This order is
    /// also the typing order used by OnInputClick.
    /// </summary>
    private List<TextMesh> Input_table = new List<TextMesh>();
    /// <summary>
    /// Public access to the same list. OnInputClick reads it to move the selection to the next box.
    /// </summary>
    public List<TextMesh> input_table
    {
        get { return Input_table; }
        set { Input_table = value; }
    }
    /// <summary>
    /// Original text of each blanked cell. Each entry is compared as a string with the box at the
    /// same index in Input_table.
    /// </summary>
    private List<string> Answer_table = new List<string>();

    //倒计时
    private int times = 20;
    /// <summary>
    /// Resources path of the input-box prefab. In that prefab, child 0 is the highlight that
    /// input_select toggles and child 1 holds the digit text.
    /// </summary>
    private string Path_kuang = "Prefabs/SpecialQuestionBank/kuang";

    /// <summary>
    /// Shake strength for each axis, used when a submitted answer is wrong.
    /// </summary>
    private Vector3 shakeV3 = new Vector3(0.15f, 0.15f, 0.15f);

    /// <summary>
    /// Seconds left after the current tick. The value is rebuilt from the displayed text each
    /// second.
    /// </summary>
    private int nowTimer;
    /// <summary>
    /// The countdown text is the only store of remaining time, because timer reads it back on every
    /// tick.
    /// </summary>
    private TextMesh timer_TextMesh;

    //完成后的回调函数
    private Action complete_action;

    void ID_to_Input(Transform text_trans, Transform fuhao_trans, int number)
    {
        // Both lists are cleared first so that boxes from an earlier question cannot stay paired
        // with new answers.
        Input_table.Clear();
        Answer_table.Clear();

        // Random.Range with int arguments excludes the upper bound, so the result is 0, 1 or 2.
        // Only the 1001–1006 cases use it.
        int furdom = UnityEngine.Random.Range(0, 3);

        List<Transform> Round_table = new List<Transform>();

        // Each case picks operand-row children by index, so the prefab for that ID must have at
        // least that many children. The order in which they are added is the order in which the
        // boxes are filled.
        switch (number)
        {
            // For example, if furdom is 1, children 1 and 4 are blanked. Child i of the first
            // three is always paired with child i+3.
            case 1001: if (furdom == 0)
                {
                    Round_table.Add(text_trans.GetChild(0));
                    Round_table.Add(text_trans.GetChild(3));
                }
                else if (furdom == 1)
                {
                    Round_table.Add(text_trans.GetChild(1));
                    Round_table.Add(text_trans.GetChild(4));
                }
                else if (furdom == 2)
                {
                    Round_table.Add(text_trans.GetChild(2));
                    Round_table.Add(text_trans.GetChild(5));
                }
                break;
            case 1002: if (furdom == 0)
                {
                    Round_table.Add(text_trans.GetChild(0));
                    Round_table.Add(text_trans.GetChild(3));
                }
                else if (furdom == 1)
                {
                    Round_table.Add(text_trans.GetChild(1));
                    Round_table.Add(text_trans.GetChild(4));
                }
                else if (furdom == 2)
                {
                    Round_table.Add(text_trans.GetChild(2));
                    Round_table.Add(text_trans.GetChild(5));
                }
                break;
            // In this pattern, child i pairs with child (i+1)%3+3: 0 with 4, 1 with 5 and 2 with
            // 3.
            case 1003: if (furdom == 0)
                {
                    Round_table.Add(text_trans.GetChild(0));
                    Round_table.Add(text_trans.GetChild(4));
                }
                else if (furdom == 1)
                {
                    Round_table.Add(text_trans.GetChild(1));
                    Round_table.Add(text_trans.GetChild(5));
                }
                else if (furdom == 2)
                {
                    Round_table.Add(text_trans.GetChild(2));
                    Round_table.Add(text_trans.GetChild(3));
                }
                break;
            case 1004: if (furdom == 0)
                {
                    Round_table.Add(text_trans.GetChild(0));
                    Round_table.Add(text_trans.GetChild(4));
                }
                else if (furdom == 1)
                {
                    Round_table.Add(text_trans.GetChild(1));
                    Round_table.Add(text_trans.GetChild(5));
                }
                else if (furdom == 2)
                {
                    Round_table.Add(text_trans.GetChild(2));
                    Round_table.Add(text_trans.GetChild(3));
                }
                break;
            case 1005: if (furdom == 0)
                {
                    Round_table.Add(text_trans.GetChild(0));
                    Round_table.Add(text_trans.GetChild(3));
                }
                else if (furdom == 1)
                {
                    Round_table.Add(text_trans.GetChild(1));
                    Round_table.Add(text_trans.GetChild(4));
                }
                else if (furdom == 2)
                {
                    Round_table.Add(text_trans.GetChild(2));
                    Round_table.Add(text_trans.GetChild(5));
                }
                break;
            case 1006: if (furdom == 0)
                {
                    Round_table.Add(text_trans.GetChild(0));
                    Round_table.Add(text_trans.GetChild(4));
                }
                else if (furdom == 1)
                {
                    Round_table.Add(text_trans.GetChild(1));
                    Round_table.Add(text_trans.GetChild(5));
                }
                else if (furdom == 2)
                {
                    Round_table.Add(text_trans.GetChild(2));
                    Round_table.Add(text_trans.GetChild(3));
                }
                break;

            // The 2xxx and later IDs blank fixed cells with no randomness.
            case 2001: Round_table.Add(text_trans.GetChild(2)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2002: Round_table.Add(text_trans.GetChild(2)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2003: Round_table.Add(text_trans.GetChild(2)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2004: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2005: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2006: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2007: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;
            // Three blanks here are entered in the order 3, 4, 2, not in child order.
            case 2008: Round_table.Add(text_trans.GetChild(3)); Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(2)); break;
            case 2009: Round_table.Add(text_trans.GetChild(3)); Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(2)); break;
            case 2010: Round_table.Add(text_trans.GetChild(3)); Round_table.Add(text_trans.GetChild(4)); break;
            case 2011: Round_table.Add(text_trans.GetChild(5)); Round_table.Add(text_trans.GetChild(0)); break;
            case 2012: Round_table.Add(text_trans.GetChild(3)); Round_table.Add(text_trans.GetChild(5)); Round_table.Add(text_trans.GetChild(2)); break;
            case 2013: Round_table.Add(text_trans.GetChild(3)); Round_table.Add(text_trans.GetChild(4)); break;
            case 2014: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2015: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;
            case 2016: Round_table.Add(text_trans.GetChild(4)); Round_table.Add(text_trans.GetChild(5)); break;

            case 3001: Round_table.Add(text_trans.GetChild(2)); Round_table.Add(text_trans.GetChild(5)); Round_table.Add(text_trans.GetChild(8)); break;
            case 3002: Round_table.Add(text_trans.GetChild(2)); Round_table.Add(text_trans.GetChild(5)); Round_table.Add(text_trans.GetChild(8)); break;
            case 3003: Round_table.Add(text_trans.GetChild(2)); break;
            case 3004: Round_table.Add(text_trans.GetChild(4)); break;
            case 3005: Round_table.Add(text_trans.GetChild(4)); break;

            case 4001: Round_table.Add(text_trans.GetChild(0)); Round_table.Add(text_trans.GetChild(5)); break;
            case 4002: Round_table.Add(text_trans.GetChild(0)); Round_table.Add(text_trans.GetChild(5)); break;
            case 4003: Round_table.Add(text_trans.GetChild(1)); Round_table.Add(text_trans.GetChild(6)); break;

            // An unlisted ID blanks nothing, which leaves both lists empty.
            default:
                break;
        }

        //生成输入框并初始化
        for (int i = 0; i < Round_table.Count; i++)
        {
            // The answer is recorded before the cell is cleared on the next line. Reversing these
            // two steps would store empty answers.
            Answer_table.Add(Round_table[i].GetComponent<TextMesh>().text);
            print(Round_table[i].GetComponent<TextMesh>().text + "答案" + i);
            Round_table[i].GetComponent<TextMesh>().text = string.Empty;

            // A fresh box is instantiated for each blank and placed at the blank's origin, scaled
            // 15×15 in its local space.
            object kuang = Resources.Load(Path_kuang, typeof(GameObject));
            GameObject kuang_ob = Instantiate(kuang as GameObject);
            kuang_ob.transform.SetParent(Round_table[i]);
            kuang_ob.transform.localPosition = Vector3.zero;
            kuang_ob.transform.localScale = new Vector3(15, 15, 1);
            Input_table.Add(kuang_ob.transform.GetChild(1).GetComponent<TextMesh>());
        }

        // Picks the two sign texts from the operand values. This runs after blanking, but every ID
        // handled here blanks only children 4 and 5, so the compared cells 0 to 3 still hold
        // numbers.
        if (number == 2004)
        {
            // For 2004, sign 0 is "+" when child 0 is less than child 2. For example, 3 and 7 give
            // "+", while 7 and 7 give "-".
            if (int.Parse(text_trans.GetChild(0).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(2).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "-";
            }

            // The second sign for 2004 uses <=, so equal values here give "+".
            if (int.Parse(text_trans.GetChild(1).GetComponent<TextMesh>().text) <= int.Parse(text_trans.GetChild(3).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "-";
            }
        }
        else if (number == 2005)
        {
            if (int.Parse(text_trans.GetChild(0).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(3).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "-";
            }

            if (int.Parse(text_trans.GetChild(1).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(2).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "-";
            }
        }
        else if (number == 2006)
        {
            if (int.Parse(text_trans.GetChild(0).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(3).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "-";
            }

            if (int.Parse(text_trans.GetChild(1).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(2).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "-";
            }
        }
        else if (number == 2007)
        {
            // 2007 compares the operands crosswise: child 1 with child 3 for sign 0, and child 0
            // with child 2 for sign 1.
            if (int.Parse(text_trans.GetChild(1).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(3).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "-";
            }

            if (int.Parse(text_trans.GetChild(0).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(2).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "-";
            }
        }
        else if (number == 2014)
        {
            if (int.Parse(text_trans.GetChild(0).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(2).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "-";
            }

            if (int.Parse(text_trans.GetChild(1).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(3).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "-";
            }
        }
        else if (number == 2015)
        {
            if (int.Parse(text_trans.GetChild(0).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(2).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(0).GetComponent<TextMesh>().text = "-";
            }

            if (int.Parse(text_trans.GetChild(1).GetComponent<TextMesh>().text) < int.Parse(text_trans.GetChild(3).GetComponent<TextMesh>().text))
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "+";
            }
            else
            {
                fuhao_trans.GetChild(1).GetComponent<TextMesh>().text = "-";
            }
        }

    }

    //加载预制体
    Transform Load_fun(string pass, Transform parent, Vector3 Scale, Vector3 Position)
    {
        // Instantiates the prefab at the Resources path and parents it, then sets the local scale
        // and position. main_fun passes a zero scale so the question starts invisible and is grown
        // by a tween.
        object text_ob1 = Resources.Load(pass, typeof(GameObject));
        GameObject text1 = Instantiate(text_ob1 as GameObject);
        text1.transform.SetParent(parent);
        text1.transform.localScale = Scale;
        text1.transform.localPosition = Position;

        return text1.transform;
    }

    void Assignment_fun(List<string> list_main, Transform tex_trans)
    {
        // For the value at index i, the letter a, b, c or d is replaced in every child name that
        // contains it. For example, a child named "a-b" with values {"3","8"} becomes "3-8". Only
        // indexes 0 to 3 get a key, so list_main should hold at most four values.
        for (int i = 0; i < list_main.Count; i++)
        {
            for (int w = 0; w < tex_trans.childCount; w++)
            {
                string key = null;
                if (i == 0)
                {
                    key = "a";
                }
                else if (i == 1)
                {
                    key = "b";
                }
                else if (i == 2)
                {
                    key = "c";
                }
                else if (i == 3)
                {
                    key = "d";
                }
                // The names are rewritten in place, so after this loop they no longer contain the
                // letters.
                if (tex_trans.GetChild(w).name.Contains(key))
                {
                    string new_str = tex_trans.GetChild(w).name;
                    new_str = new_str.Replace(key, list_main[i]);
                    tex_trans.GetChild(w).name = new_str;
                }
            }
        }

        for (int j = 0; j < tex_trans.childCount; j++)
        {
            // Each renamed child name is evaluated as a C# expression and only its absolute value
            // is shown. Tracing the example, "3-8" gives -5 and displays "5".
            int answer = Math.Abs(GameDevWare.Dynamic.Expressions.CSharp.CSharpExpression.Evaluate<int>(tex_trans.GetChild(j).name, null));

            tex_trans.GetChild(j).GetComponent<TextMesh>().text = answer.ToString();
        }
    }

    void timer()
    {
        // InvokeRepeating calls this once per second. A displayed "1" becomes 0, which ends the
        // round through Finish_fun as a timeout.
        nowTimer = int.Parse(timer_TextMesh.text) - 1;
        if (nowTimer <= 0)
        {
            //本次回答超时
            Finish_fun();
            CancelInvoke("timer");
        }
        else
        {
            timer_TextMesh.text = nowTimer.ToString();
        }
    }

    List<string> Str_TO_Lis(string str)
    {
        List<string> list = new List<string>();
        // Tokens look like "a:3". Empty pieces from doubled or trailing underscores are dropped.
        string[] strs = str.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);

        // Builds the result in key order, whatever the token order. For example, "b:4_a:3" yields
        // {"3","4"}. Only as many keys as there are tokens are tried, so up to four tokens are
        // handled.
        for (int i = 0; i < strs.Length; i++)
        {
            string key = null;
            if (i == 0)
            {
                key = "a";
            }
            else if (i == 1)
            {
                key = "b";
            }
            else if (i == 2)
            {
                key = "c";
            }
            else if (i == 3)
            {
                key = "d";
            }

            for (int j = 0; j < strs.Length; j++)
            {
                // Contains checks for the letter anywhere in a token, and Replace removes only the
                // "key:" prefix.
                if (strs[j].Contains(key))
                {
                    list.Add(strs[j].Replace(key + ":", ""));
                }
            }
        }
        return list;
    }

    public void main_fun(Transform Target, Action fun, QuestionInfo testq = null)
    {
        //保存回调函数
        complete_action = fun;

        QuestionInfo temp;
        // With no test question supplied, one is drawn from QuestionBank.
        if (testq == null)
        {
            temp = SingleFramework<QuestionBank>.Instance.GetOneQuestion(true);
        }
        else
        {
            temp = testq;
        }

        string str = temp.str_num;
        List<string> list = Str_TO_Lis(str);
        print(str + "题库");
        print(temp.questionBankID + "题目编号");
        for (int i = 0; i < list.Count; i++)
        {
            print(list[i] + "--------" + i);
        }

        string _name = null;
        // Prefab choice: 2005, 2006 and 2007 share the 2004 prefab. 2008 picks one of 2008, 2009
        // or 2010, and 2011 picks one of 2011, 2012 or 2013, because the upper bound is excluded.
        if (temp.questionBankID.ToString() == "2005" || temp.questionBankID.ToString() == "2006"
            || temp.questionBankID.ToString() == "2007")
        {
            _name = "2004";
        }
        else if (temp.questionBankID.ToString() == "2008")
        {
            int i = UnityEngine.Random.Range(2008, 2011);
            _name = i.ToString();
        }
        else if (temp.questionBankID.ToString() == "2011")
        {
            int i = UnityEngine.Random.Range(2011, 2014);
            _name = i.ToString();
        }
        else if (perfab_table.Contains(temp.questionBankID))
        {
            _name = temp.questionBankID.ToString();
        }
        else
        {
            // The fallback name is parsed with int.Parse further down, so str_parentQID must be
            // numeric.
            _name = temp.str_parentQID;
        }
        string pass = "Prefabs/SpecialQuestionBank/" + _name;

        // The question spawns at zero scale and then grows to full size over half a second.
        main_Question_trans = Load_fun(pass, Target, Vector3.zero, new Vector3(13, 2.5f, 0));

        main_Question_trans.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutBack);


        Transform left_trans = main_Question_trans.GetChild(2);
        Transform rig_trans = main_Question_trans.GetChild(3);

        timer_TextMesh = main_Question_trans.GetChild(1).GetChild(0).GetComponent<TextMesh>();
        // Every question restarts the countdown at the value of times.
        timer_TextMesh.text = times.ToString();

        // This checks the question's ID, not the chosen prefab name. A 2008 question that randomly
        // gets prefab 2009 still uses its parsed values.
        if (temp.questionBankID == 2009)
        {
            List<string> list2009 = Mage_list2009();
            Assignment_fun(list2009, left_trans);
        }
        else
        {
            Assignment_fun(list, left_trans);
        }

        // This must run after Assignment_fun, because the blanks store the computed texts as
        // answers. The layout is picked from the prefab name, so 2005–2007 questions follow the
        // 2004 case.
        ID_to_Input(left_trans, rig_trans, int.Parse(_name));

        // The first tick comes one second after start, and then one every second.
        InvokeRepeating("timer", 1, 1);

        //选中默认输入框
        input_select(Input_table[0].transform);

    }

    //提交结果
    public void Input_Submit()
    {
        //已经填写
        bool b_point1 = true;
        // Sets b_point1 to false for a box whose text is empty while its x flag equals its y flag.
        // x marks a typed value above 9 and y marks an answer above 9.
        for (int i = 0; i < Input_table.Count; i++)
        {
            bool x = false, y = false;
            if (int.Parse(Input_table[i].text) > 9)
            {
                x = true;
            }
            else
            {
                x = false;
            }
            if (int.Parse(Answer_table[i]) > 9)
            {
                y = true;
            }
            else
            {
                y = false;
            }

            if (Input_table[i].text == string.Empty && x == y)
            {
                b_point1 = false;
            }
        }

        if (b_point1)
        {
            // Answers are compared as exact strings. OnInputClick caps each box at its answer's
            // length.
            bool b_point2 = true;
            for (int i = 0; i < Input_table.Count; i++)
            {
                if (Input_table[i].text != Answer_table[i])
                {
                    b_point2 = false;
                }
            }

            if (b_point2)
            {
                print("quandui");
                // Plays effect clip 2 when every box matches, then ends the round.
                SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(2);
                Finish_fun();
            }
            else
            {
                // The mask is turned on here and turned off in each shake's completion callback. A
                // null entry turns it off at once.
                SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(true);
                print("quancuo");
                SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(1);
                for (int i = 0; i < Input_table.Count; i++)
                {
                    // The lambda runs after the loop has ended, so it needs its own copy of the
                    // index. The shared i would equal Count by then.
                    int indexTemp = i;
                    if (Input_table[indexTemp] != null)
                    {
                        Input_table[indexTemp].color = Color.red;
                        // The box shakes for one second with vibrato 10 and randomness 90. Only
                        // after that is its color reset and its text cleared.
                        Input_table[indexTemp].transform.DOShakePosition(1, shakeV3, 10, 90, false).OnComplete(() =>
                        {
                            Input_table[indexTemp].color = Color.black; 
                            Input_table[indexTemp].text = string.Empty;
                            SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(false);
                        });
                    }
                    else
                    {
                        SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(false);
                    }
                }

                // Focus returns to the first box at once, before the shakes finish clearing the
                // texts.
                input_select(Input_table[0].transform);
            }
        }
    }

    void input_select(Transform trans)
    {
        // Hides the highlight of every box so that only one is shown.
        for (int i = 0; i < Input_table.Count; i++)
        {
            if (Input_table[i].transform.parent.GetChild(0).gameObject.activeSelf)
            {
                Input_table[i].transform.parent.GetChild(0).gameObject.SetActive(false);
            }
        }
        // trans must be a box's digit child, since its parent's child 0 is the highlight.
        trans.parent.GetChild(0).gameObject.SetActive(true);
        Now_input = trans.GetComponent<TextMesh>();

    }

    public void OnInputClick(string str)
    {
        // Appends to the first box still shorter than its answer, and only that box, because of
        // the return. For example, with answers {"12","5"}, typing "1" then "2" fills box 0 and
        // selects box 1, and typing "5" fills box 1 and submits. Once every box is full, further
        // clicks change nothing.
        for (int i = 0; i < Input_table.Count; i++)
        {
            if (Input_table[i].text.Length < Answer_table[i].Length)
            {
                Input_table[i].text += str;

                if (Input_table[i].text.Length == Answer_table[i].Length)
                {
                    if (i < Input_table.Count - 1)
                    {
                        input_select(input_table[i + 1].transform);
                    }
                    else
                    {
                        Debug.Log("填写完成。。。");
                        Input_Submit();
                    }
                }

                return;
            }

        }
    }

    //玩法结束
    void Finish_fun()
    {
        // The timer is cancelled and both lists cleared first, so later ticks, clicks or submits
        // find no boxes.
        CancelInvoke("timer");
        Input_table.Clear();
        Answer_table.Clear();
        main_Question_trans.DOScale(Vector3.zero, 0.5f);
        SingleFramework<Parkour_UIManager>.Instance.SetMaskImageState(false);

        //回调通知上层
        if (complete_action != null)
        {
            // The callback runs before the question object is destroyed.
            complete_action();
        }

        Destroy(main_Question_trans.gameObject);
    }

    /// <summary>
    /// Generates the values for question 2009. Two random numbers from 5 to 9 are drawn, and the
    /// third value is their sum minus 10, which ranges from 0 to 8.
    /// </summary>
    List<string> Mage_list2009()
    {
        int num_1 = UnityEngine.Random.Range(5, 10);
        int num_2 = UnityEngine.Random.Range(5, 10);
        // For example, 7 and 8 give 5. The three values then fill keys a, b and c in
        // Assignment_fun.
        int num = num_1 + num_2 - 10;
        List<string> temp_list = new List<string>();
        temp_list.Add(num_1.ToString());
        temp_list.Add(num_2.ToString());
        temp_list.Add(num.ToString());
        print("特殊2009题库生成--" + temp_list);
        return temp_list;
    }
}

/*
 * Builds every concrete arithmetic question for one question-bank config entry, and later draws
 * weighted random questions and marks which characters become blanks. GetAllQuestionByQID expands
 * the condition-1 key ranges into all value combinations. CheckCondition_2 then narrows them with
 * condition 2, condition 3 and the answer range, and GetReplaceQuestion computes each answer and
 * copies the config fields onto the results. During generation the instance fields hold shared
 * state: the parallel question and formula lists and the parsed conditions, all reset at the start
 * of each GetAllQuestionByQID call. GetOneQuestion draws from the pools in ParkourGlobalData,
 * removing drawn questions from the unused pool in the non-repeat path, and hands the pick to
 * SetQuestionEmpty, which uses GetAnsStrIndexs to locate blank positions.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;
using GameDevWare.Dynamic.Expressions.CSharp;

/// <summary>
/// The xLua Hotfix attribute marks this class so its methods can be replaced from Lua after hotfix
/// injection.
/// </summary>
[Hotfix]
public class QuestionBank : SingleFramework<QuestionBank>
{
    /// <summary>
    /// list_questionInfo and list_Qformula are parallel: entry j of one belongs to entry j of the
    /// other, so every add and remove below is done on both in the same order.
    /// </summary>
    List<QuestionInfo> list_questionInfo;//用于存储符合条件的题目
    List<string> list_Qformula;//已知条件存在时，用于每道题带入数据后计算每个空的所有可能性

    /// <summary>
    /// Config record for the QID being generated; set by GetAllQuestionByQID and read by
    /// CheckCondition_2 and GetReplaceQuestion, so those must run after it is set.
    /// </summary>
    QuestionAttribute Q_attribute;
    Dictionary<string, List<int[]>> knownConditions;//已知条件
    Dictionary<string, List<string[]>> unKnownConditions;//无需遍历的未知条件(因为使用CSharp验算不带入数据时查找速度非常慢，所以无需带入数据时用自定义规则先遍历)
    Dictionary<string, List<string[]>> unKnownConditions2;//需遍历验证的未知条件

    /// <summary>
    /// 根据条件得到所有该类型的试题
    /// </summary>
    /// <param name="_QID"></param>
    public List<QuestionInfo> GetAllQuestionByQID(int _QID)
    {
        // All shared state is rebuilt on each call, so values from a previous QID never mix into
        // this one, and a list returned earlier is not changed by a later call.
        list_questionInfo = new List<QuestionInfo>();
        list_Qformula = new List<string>();
        knownConditions = new Dictionary<string, List<int[]>>();
        unKnownConditions = new Dictionary<string, List<string[]>>();
        unKnownConditions2 = new Dictionary<string, List<string[]>>();

        //通过QID获取对应词条
        Q_attribute = ParkourCsv_QuestionBankInfo.Instance.configDics[_QID];

        #region 1.遍历条件1中每个可能性
        // Empty entries from extra ';' separators are skipped by RemoveEmptyEntries.
        var temp_condition_1 = Q_attribute.Qbank_condition_1.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < temp_condition_1.Length; i++)
        {
            // Each entry loses its first and last character and then splits on '_' into key, lower
            // bound and upper bound; for example a trimmed entry "a_1_9" gives key "a" with range
            // 1 to 9. Because '_' separates the fields, bound expressions cannot contain it.
            string temp_split = temp_condition_1[i].Substring(1, temp_condition_1[i].Length - 2);
            var temp_split_2 = temp_split.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);

            int min = -1;
            int max = -1;
            // An entry goes to knownConditions only when both bounds parse as integers; if either
            // is an expression, both are kept as text for evaluation once fixed keys have values.
            // A key may appear in several entries, giving it several ranges.
            if (int.TryParse(temp_split_2[1], out min) && int.TryParse(temp_split_2[2], out max))
            {            //参数为数字时
                if (knownConditions.ContainsKey(temp_split_2[0]))
                {
                    knownConditions[temp_split_2[0]].Add(new int[] { min, max });
                }
                else
                {
                    knownConditions[temp_split_2[0]] = new List<int[]>();
                    knownConditions[temp_split_2[0]].Add(new int[] { min, max });
                }
            }
            else
            {//参数为计算表达式时
                if (unKnownConditions.ContainsKey(temp_split_2[0]))
                {
                    unKnownConditions[temp_split_2[0]].Add(new string[] { temp_split_2[1], temp_split_2[2] });
                }
                else
                {
                    unKnownConditions[temp_split_2[0]] = new List<string[]>();
                    unKnownConditions[temp_split_2[0]].Add(new string[] { temp_split_2[1], temp_split_2[2] });
                }
            }
        }

        // Expands fixed-range keys into every combination of their values. Ranges are inclusive,
        // and a key with two ranges contributes values from both.
        foreach (var temp_key in knownConditions.Keys)
        {
            //如果是第一个条件
            if (list_questionInfo.Count == 0)
            {
                for (int i = 0; i < knownConditions[temp_key].Count; i++)
                {
                    for (int n = knownConditions[temp_key][i][0]; n <= knownConditions[temp_key][i][1]; n++)
                    {
                        QuestionInfo newQuestionInfo = new QuestionInfo();
                        newQuestionInfo.str_question = Q_attribute.Qbank_form.Replace(temp_key, n.ToString());

                        // Values are recorded in str_num as "key:value" parts joined by '_', the
                        // format GetNumValue and RemoveUnfilled read back.
                        if (string.IsNullOrEmpty(newQuestionInfo.str_num))
                        {
                            newQuestionInfo.str_num = temp_key + ":" + n.ToString();
                        }
                        else if (!newQuestionInfo.str_num.Contains(temp_key))
                        {
                            newQuestionInfo.str_num += "_" + temp_key + ":" + n.ToString();
                        }
                        list_questionInfo.Add(newQuestionInfo);
                        list_Qformula.Add(Q_attribute.Qbank_formula.Replace(temp_key, n.ToString()));
                    }
                }
            }
            else
            {
                // len is captured before the loops so entries appended for this key are not
                // expanded again for the same key.
                var len = list_questionInfo.Count;
                for (int i = 0; i < knownConditions[temp_key].Count; i++)
                {
                    for (int j = 0; j < len; j++)
                    {
                        var temp_str = list_questionInfo[j].str_question;
                        var temp_str2 = list_Qformula[j];
                        for (int n = knownConditions[temp_key][i][0]; n <= knownConditions[temp_key][i][1]; n++)
                        {
                            // The last value of the last range rewrites entry j in place and every
                            // other value becomes a copy, so entry j needs no removal. Example:
                            // form "a+b=c", a in 1..2 then b in 3..4 gives entries 1+4 and 2+4,
                            // then copies 1+3 and 2+3, with str_num such as "a:1_b:4".
                            if (n == knownConditions[temp_key][i][1] && i == knownConditions[temp_key].Count - 1)
                            {
                                list_questionInfo[j].str_num += "_" + temp_key + ":" + n.ToString();
                                list_questionInfo[j].str_question = temp_str.Replace(temp_key, n.ToString());
                                list_Qformula[j] = temp_str2.Replace(temp_key, n.ToString());
                            }
                            else
                            {
                                QuestionInfo newQuestionInfo = new QuestionInfo();
                                // Copies read entry j before it is rewritten, which is safe
                                // because the rewrite happens only on the final value.
                                newQuestionInfo.str_question = list_questionInfo[j].str_question;
                                newQuestionInfo.str_num = list_questionInfo[j].str_num;
                                if (string.IsNullOrEmpty(newQuestionInfo.str_num))
                                {
                                    newQuestionInfo.str_num = temp_key + ":" + n.ToString();
                                }
                                else if (!newQuestionInfo.str_num.Contains(temp_key))
                                {
                                    newQuestionInfo.str_num += "_" + temp_key + ":" + n.ToString();
                                }
                                newQuestionInfo.str_question = newQuestionInfo.str_question.Replace(temp_key, n.ToString());
                                list_questionInfo.Add(newQuestionInfo);
                                list_Qformula.Add(temp_str2.Replace(temp_key, n.ToString()));
                            }
                        }
                    }
                }
            }
        }

        // Expression-bound keys are expanded per entry, because each entry's bounds depend on its
        // own values. Only keys from knownConditions are substituted into these bounds.
        foreach (var temp_key in unKnownConditions.Keys)
        {
            var len = list_questionInfo.Count;
            for (int i = 0; i < unKnownConditions[temp_key].Count; i++)
            {
                for (int j = 0; j < len; j++)
                {
                    var temp_str = list_questionInfo[j].str_question;
                    var temp_str2 = list_Qformula[j];
                    int min = -1;
                    int max = -1;
                    // Plain integer bounds skip evaluation; the others get fixed keys replaced
                    // from str_num and are evaluated as C# expressions. Example: bound "a+1" on an
                    // entry with str_num "a:3_b:4" becomes "3+1", so min is 4.
                    string str1 = unKnownConditions[temp_key][i][0];
                    if (!int.TryParse(str1, out min))
                    {
                        foreach (var tempKey in knownConditions.Keys)
                        {
                            if (str1.Contains(tempKey))
                            {
                                // Reads the key's value recorded in str_num, so values of any
                                // length are substituted whole.
                                str1 = str1.Replace(tempKey, GetNumValue(list_questionInfo[j].str_num, tempKey));
                            }
                        }
                        min = CSharpExpression.Evaluate<int>(str1);//使用GameDevWare.Dynamic.Expressions.CSharp.CSharpExpression.Evaluate<T>(String) 方法验算所用时间非常长，所以尽可能使用自定义方法提前遍历
                    }
                    string str2 = unKnownConditions[temp_key][i][1];
                    if (!int.TryParse(str2, out max))
                    {
                        foreach (var tempKey in knownConditions.Keys)
                        {
                            if (str2.Contains(tempKey))
                            {
                                str2 = str2.Replace(tempKey, GetNumValue(list_questionInfo[j].str_num, tempKey));
                            }
                        }
                        max = CSharpExpression.Evaluate<int>(str2);
                    }
                    // If the evaluated min exceeds max, no value is tried and entry j keeps this
                    // key unfilled until it is removed after all ranges are done.
                    for (int n = min; n <= max; n++)
                    {
                        // Same rule as for fixed keys: the final value of the last range reuses
                        // entry j, the rest become copies.
                        if (n == max && i == unKnownConditions[temp_key].Count - 1)
                        {
                            list_questionInfo[j].str_num += "_" + temp_key + ":" + n.ToString();
                            list_questionInfo[j].str_question = temp_str.Replace(temp_key, n.ToString());
                            list_Qformula[j] = temp_str2.Replace(temp_key, n.ToString());
                        }
                        else
                        {
                            QuestionInfo newQuestionInfo = new QuestionInfo();
                            newQuestionInfo.str_question = list_questionInfo[j].str_question;
                            newQuestionInfo.str_num = list_questionInfo[j].str_num;
                            if (string.IsNullOrEmpty(newQuestionInfo.str_num))
                            {
                                newQuestionInfo.str_num = temp_key + ":" + n.ToString();
                            }
                            else if (!newQuestionInfo.str_num.Contains(temp_key))
                            {
                                newQuestionInfo.str_num += "_" + temp_key + ":" + n.ToString();
                            }
                            newQuestionInfo.str_question = newQuestionInfo.str_question.Replace(temp_key, n.ToString());
                            list_questionInfo.Add(newQuestionInfo);
                            list_Qformula.Add(temp_str2.Replace(temp_key, n.ToString()));
                        }
                    }
                }
            }
            // Drops entries that got no value for this key, such as those whose evaluated range
            // was empty, keeping both lists aligned.
            RemoveUnfilled(temp_key);
        }
        #endregion

        #region 2.通过条件2进行验证
        // Must run after all condition-1 keys are filled in, because its bound expressions read
        // their values from str_num.
        CheckCondition_2();
        #endregion

        GetReplaceQuestion();

        return list_questionInfo;
    }

    /// <summary>
    /// 条件验证
    /// </summary>
    private void CheckCondition_2()
    {
        // Without condition 2 the condition-1 combinations are kept unfiltered.
        if (string.IsNullOrEmpty(Q_attribute.Qbank_condition_2))
        {
            return;
        }
        var temp_condition_2 = Q_attribute.Qbank_condition_2.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < temp_condition_2.Length; i++)
        {
            // Condition 2 uses the same entry format as condition 1, but every bound is kept as
            // text and parsed or evaluated per entry.
            string temp_split = temp_condition_2[i].Substring(1, temp_condition_2[i].Length - 2);
            var temp_split_2 = temp_split.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);

            if (unKnownConditions2.ContainsKey(temp_split_2[0]))
            {
                unKnownConditions2[temp_split_2[0]].Add(new string[] { temp_split_2[1], temp_split_2[2] });
            }
            else
            {
                unKnownConditions2[temp_split_2[0]] = new List<string[]>();
                unKnownConditions2[temp_split_2[0]].Add(new string[] { temp_split_2[1], temp_split_2[2] });
            }
        }
        // For each condition-2 key and each existing entry, candidate values come from the
        // evaluated range and are kept only if condition 3 and the answer range accept them.
        foreach (var temp_key in unKnownConditions2.Keys)
        {
            var len = list_questionInfo.Count;
            for (int i = 0; i < unKnownConditions2[temp_key].Count; i++)
            {
                for (int j = 0; j < len; j++)
                {
                    // Snapshots of entry j's question, str_num and formula: entry j may be
                    // rewritten on its first accepted value, and later copies must start from the
                    // unmodified versions.
                    var temp_str = list_questionInfo[j].str_question;
                    var temp_str2 = list_questionInfo[j].str_num;
                    var temp_str3 = list_Qformula[j];
                    int min = -1;
                    int max = -1;
                    string str1 = unKnownConditions2[temp_key][i][0];
                    if (!int.TryParse(str1, out min))
                    {
                        foreach (var tempKey in knownConditions.Keys)
                        {
                            if (str1.Contains(tempKey))
                            {
                                str1 = str1.Replace(tempKey, GetNumValue(temp_str2, tempKey));
                            }
                        }
                        // Both fixed keys and condition-1 expression keys may appear in these
                        // bounds. All of them are replaced by the value recorded for them.
                        foreach (var tempKey in unKnownConditions.Keys)
                        {
                            if (str1.Contains(tempKey))
                            {
                                str1 = str1.Replace(tempKey, GetNumValue(temp_str2, tempKey));
                            }
                        }
                        min = CSharpExpression.Evaluate<int>(str1);
                    }

                    string str2 = unKnownConditions2[temp_key][i][1];
                    if (!int.TryParse(str2, out max))
                    {
                        foreach (var tempKey in knownConditions.Keys)
                        {
                            if (str2.Contains(tempKey))
                            {
                                str2 = str2.Replace(tempKey, GetNumValue(temp_str2, tempKey));
                            }
                        }
                        foreach (var tempKey in unKnownConditions.Keys)
                        {
                            if (str2.Contains(tempKey))
                            {
                                str2 = str2.Replace(tempKey, GetNumValue(temp_str2, tempKey));
                            }
                        }
                        max = CSharpExpression.Evaluate<int>(str2);
                    }
                    // count tracks accepted values for this entry and range. Unlike condition 1,
                    // the first accepted value on the last range is written into entry j and later
                    // ones become copies; on earlier ranges every accepted value becomes a copy.
                    int count = 0;
                    var temp_condition_3 = string.Empty;
                    for (int n = min; n <= max; n++)
                    {
                        bool isAdd = true;
                        // Condition 3 gets fixed and condition-1 keys replaced from str_num and
                        // the current key replaced by n, then is evaluated as a bool; keys of
                        // other condition-2 entries are not substituted. With no condition 3,
                        // every n in range is accepted and the answer range is not checked.
                        if (!string.IsNullOrEmpty(Q_attribute.Qbank_condition_3))
                        {
                            temp_condition_3 = Q_attribute.Qbank_condition_3;
                            foreach (var tempKey in knownConditions.Keys)
                            {
                                if (temp_condition_3.Contains(tempKey))
                                {
                                    temp_condition_3 = temp_condition_3.Replace(tempKey, GetNumValue(temp_str2, tempKey));
                                }
                            }
                            foreach (var tempKey in unKnownConditions.Keys)
                            {
                                if (temp_condition_3.Contains(tempKey))
                                {
                                    temp_condition_3 = temp_condition_3.Replace(tempKey, GetNumValue(temp_str2, tempKey));
                                }
                            }
                            if (temp_condition_3.Contains(temp_key))
                            {
                                temp_condition_3 = temp_condition_3.Replace(temp_key, n.ToString());
                            }
                            isAdd = CSharpExpression.Evaluate<bool>(temp_condition_3);

                            // The answer range is checked only for values condition 3 accepted:
                            // the formula with n substituted is evaluated and must lie within the
                            // second and third '_' fields of the trimmed Qbank_ansCondition,
                            // inclusive. Example: trimmed "x_0_20" rejects an answer of 25.
                            if (isAdd && !string.IsNullOrEmpty(Q_attribute.Qbank_ansCondition))
                            {
                                var temp_ans = CSharpExpression.Evaluate<int>(temp_str3.Replace(temp_key, n.ToString()));
                                var ansStrs = Q_attribute.Qbank_ansCondition.Substring(1, Q_attribute.Qbank_ansCondition.Length - 2);
                                var ansZones = ansStrs.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
                                if (temp_ans < int.Parse(ansZones[1]) || temp_ans > int.Parse(ansZones[2]))
                                {
                                    isAdd = false;
                                }
                            }
                        }
                        if (isAdd)
                        {
                            count++;
                            if (count == 1 && i == unKnownConditions2[temp_key].Count - 1)
                            {
                                list_questionInfo[j].str_num += "_" + temp_key + ":" + n.ToString();
                                list_questionInfo[j].str_question = temp_str.Replace(temp_key, n.ToString());
                                list_Qformula[j] = temp_str3.Replace(temp_key, n.ToString());
                            }
                            else
                            {
                                QuestionInfo newQuestionInfo = new QuestionInfo();
                                newQuestionInfo.str_question = temp_str;
                                newQuestionInfo.str_num = temp_str2;
                                if (string.IsNullOrEmpty(newQuestionInfo.str_num))
                                {
                                    newQuestionInfo.str_num = temp_key + ":" + n.ToString();
                                }
                                else if (!newQuestionInfo.str_num.Contains(temp_key))
                                {
                                    newQuestionInfo.str_num += "_" + temp_key + ":" + n.ToString();
                                }
                                newQuestionInfo.str_question = temp_str.Replace(temp_key, n.ToString());
                                list_questionInfo.Add(newQuestionInfo);
                                list_Qformula.Add(temp_str3.Replace(temp_key, n.ToString()));
                            }
                        }
                    }
                }
            }
            // Entries with no accepted value for this key are removed together with their
            // formulas.
            RemoveUnfilled(temp_key);
        }
    }

    /// <summary>
    /// Returns the value recorded for _key in a str_num of the form "key:value_key:value", or an
    /// empty string when absent. Example: "a:12_b:3" with key "b" returns "3". Matching the key
    /// plus ':' keeps key "a" from matching a part for "ab".
    /// </summary>
    private string GetNumValue(string _strNum, string _key)
    {
        foreach (var part in _strNum.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (part.StartsWith(_key + ":"))
            {
                return part.Substring(_key.Length + 1);
            }
        }
        return string.Empty;
    }

    private void RemoveUnfilled(string _key)
    {
        // Walks backwards so RemoveAt does not shift entries not yet checked; an entry survives
        // only if str_num holds the key followed by ':'.
        for (int j = list_questionInfo.Count - 1; j >= 0; j--)
        {
            if (!list_questionInfo[j].str_num.Contains(_key + ":"))
            {
                list_questionInfo.RemoveAt(j);
                list_Qformula.RemoveAt(j);
            }
        }
    }

    /// <summary>
    /// 得到元素值并保存进结构体中
    /// </summary>
    private void GetReplaceQuestion()
    {
        // Runs after all keys are filled, so each formula is a complete expression. Example:
        // formula "1+4" with Qbank_numX "c" gives 5, question "1+4=c" becomes "1+4=5", and str_num
        // gains "_c:5".
        int temp_ans = -1;
        for (int i = 0; i < list_questionInfo.Count; i++)
        {
            temp_ans = CSharpExpression.Evaluate<int>(list_Qformula[i]);
            // The answer is appended only if str_num does not already mention Qbank_numX, so a
            // value already recorded by a condition is not added twice.
            if (!list_questionInfo[i].str_num.Contains(Q_attribute.Qbank_numX))
            {
                list_questionInfo[i].str_num += "_" + Q_attribute.Qbank_numX + ":" + temp_ans.ToString();
            }
            list_questionInfo[i].str_question = list_questionInfo[i].str_question.Replace(Q_attribute.Qbank_numX, temp_ans.ToString());
            list_questionInfo[i].questionBankID = Q_attribute.Qbank_id;
            list_questionInfo[i].str_form = Q_attribute.Qbank_form;
            list_questionInfo[i].str_emptys = Q_attribute.Qbank_empty;
            list_questionInfo[i].str_parentQID = Q_attribute.Qbank_ParnetID;
        }
    }

    /// <summary>
    /// 通过列表随机获取一个Key
    /// </summary>
    /// <param name="isCanRepeat">是否从全部题目的权重中抽取</param>
    /// <returns></returns>
    private int GetQuestionIDByList(bool isCanRepeat = false)
    {
        List<int> temp_list = new List<int>();
        temp_list = ParkourGlobalData.list_questionWeights;
        // isCanRepeat chooses between weights for all question IDs and weights for IDs that still
        // have unused questions.
        if (isCanRepeat)
        {
            temp_list = ParkourGlobalData.list_questionWeights;
        }
        else
        {
            temp_list = ParkourGlobalData.list_unUseQuestionWeights;
        }
        // Returns -1 for a missing or empty weight list; GetOneQuestion then falls back to a
        // uniform pick.
        if (temp_list == null || temp_list.Count == 0)
        {
            return -1;
        }
        int temp_totalProbability = 0;
        for (int i = 0; i < temp_list.Count; ++i)
        {
            temp_totalProbability += temp_list[i];
        }
        // Random.Range with ints excludes the upper bound, so randValue lies in 0 to total minus 1
        // and each index owns a slice as wide as its weight. Example: weights 2, 5, 3 give slices
        // 0-1, 2-6 and 7-9, and a roll of 6 returns index 1. If every weight is zero the roll is
        // 0, no slice contains it, and -1 is returned.
        int randValue = Random.Range(0, temp_totalProbability);
        int temp_probabilityStart = 0;
        int temp_probabilityEnd = 0;
        for (int i = 0; i < temp_list.Count; ++i)
        {
            temp_probabilityEnd += temp_list[i];

            if (randValue >= temp_probabilityStart && randValue < temp_probabilityEnd)
            {
                // The index is a position in the weight list, which GetOneQuestion uses as a
                // position in the matching ID list, so the two lists must stay in the same order.
                return i;
            }

            temp_probabilityStart = temp_probabilityEnd;
        }//for

        return -1;
    }

    /// <summary>
    /// 得到根据权重抽取的一个题目
    /// </summary>
    /// <returns></returns>
    public QuestionInfo GetOneQuestion(bool isCanRepeat = false)
    {
        // When the unused pool is empty the draw falls back to the full bank.
        if (!isCanRepeat)
        {
            isCanRepeat = (ParkourGlobalData.dics_unUseQuestionBank.Count > 0) ? false : true;
        }

        var temp = new QuestionInfo();
        if (isCanRepeat)
        {
            // Weighted pick over all question weights, or a uniform ID pick when that returns -1.
            int templist = GetQuestionIDByList(true);

            if (templist == -1)
            {
                templist = Random.Range(0, ParkourGlobalData.list_questionIDs.Count);
            }

            var id = ParkourGlobalData.list_questionIDs[templist];

            // Within one question ID the question is picked uniformly; weights only choose the ID.
            int n = Random.Range(0, ParkourGlobalData.dics_QuestionBank[id].Count);

            temp = ParkourGlobalData.dics_QuestionBank[id][n];

        }
        else
        {
            int tempQlist = GetQuestionIDByList();

            if (tempQlist == -1)
            {
                tempQlist = Random.Range(0, ParkourGlobalData.list_unUseQuestionIDs.Count);
            }

            var id = ParkourGlobalData.list_unUseQuestionIDs[tempQlist];

            int n = Random.Range(0, ParkourGlobalData.dics_unUseQuestionBank[id].Count);
            temp = ParkourGlobalData.dics_unUseQuestionBank[id][n];
            // The drawn question is removed so later non-repeat draws cannot return it.
            ParkourGlobalData.dics_unUseQuestionBank[id].RemoveAt(n);

            // When an ID has no unused questions left, its dictionary entry and its position in
            // both parallel lists are removed together, keeping weights aligned with IDs.
            if (ParkourGlobalData.dics_unUseQuestionBank[id].Count == 0)
            {
                ParkourGlobalData.dics_unUseQuestionBank.Remove(id);
                ParkourGlobalData.list_unUseQuestionIDs.RemoveAt(tempQlist);
                ParkourGlobalData.list_unUseQuestionWeights.RemoveAt(tempQlist);
            }
        }

        // SetQuestionEmpty modifies and returns the same object it receives.
        return SetQuestionEmpty(temp);
    }

    /// <summary>
    /// 根据挖空规则生成题目
    /// </summary>
    /// <param name="_questionInfo"></param>
    /// <returns></returns>
    public QuestionInfo SetQuestionEmpty(QuestionInfo _questionInfo)
    {
        var temp_strMark = string.Empty;
        // str_emptys lists candidate blank marks separated by '_'; one is picked at random,
        // otherwise the whole string is the single mark.
        if (_questionInfo.str_emptys.Contains("_"))
        {
            var temp_split = _questionInfo.str_emptys.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
            int randNum = Random.Range(0, temp_split.Length);
            temp_strMark = temp_split[randNum];
        }
        else
        {
            temp_strMark = _questionInfo.str_emptys;
        }

        // Pads the form so its characters line up with str_question: for each recorded value
        // longer than one character, the key character in str_form becomes that key followed by
        // one '!' per extra character. Example: "a:12" turns "a+b=c" into "a!+b=c". Substring(2)
        // and the single-character replace rely on one-character keys.
        var temp_num_str = _questionInfo.str_num.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
        var temp_list = new List<int[]>();
        var temp_temp_num_str = string.Empty;
        var temp_temp_num_str2 = string.Empty;
        for (int i = 0; i < temp_num_str.Length; i++)
        {
            temp_temp_num_str = temp_num_str[i].Substring(2);
            if (temp_temp_num_str.Length > 1)
            {
                temp_temp_num_str2 = temp_num_str[i][0].ToString();
                for (int j = 1; j < temp_temp_num_str.Length; j++)
                {
                    temp_temp_num_str2 += "!";
                }
                // This rewrites str_form on the shared QuestionInfo itself, and a question drawn
                // again from the full bank is the same object, so a form already padded is kept.
                if (!_questionInfo.str_form.Contains(temp_temp_num_str2))
                {
                    _questionInfo.str_form = _questionInfo.str_form.Replace(temp_num_str[i][0].ToString(), temp_temp_num_str2);
                }
            }
        }
        // Example: str_form "a!+b=c!", question "12+4=16" and mark "c" give the range 5 to 7, so
        // list_strAns gets "1" and "6" and list_emptyIndexs gets 5 and 6.
        GetAnsStrIndexs(_questionInfo.str_form, temp_strMark, temp_list);
        var temp_emptyStr = string.Empty;
        // Both lists are cleared first because the same object can be passed in again on later
        // draws.
        _questionInfo.list_strAns.Clear();
        _questionInfo.list_emptyIndexs.Clear();
        for (int i = 0; i < temp_list.Count; i++)
        {
            for (int j = temp_list[i][0]; j < temp_list[i][1]; j++)
            {
                temp_emptyStr = _questionInfo.str_question[j].ToString();
                _questionInfo.list_strAns.Add(temp_emptyStr);
                _questionInfo.list_emptyIndexs.Add(j);
            }
        }

        return _questionInfo;
    }

    /// <summary>
    /// 获取挖空的下标
    /// </summary>
    /// <param name="_strQuestion">试题.式子</param>
    /// <param name="_strMark">挖空标识</param>
    /// <param name="_list">挖空的起止下标</param>
    private void GetAnsStrIndexs(string _strQuestion, string _strMark, List<int[]> _list)
    {
        // Finds the mark and extends the range over the '!' padding after it; the range is start
        // inclusive, end exclusive. Each call finds only the first occurrence, and the recursive
        // call below handles the rest.
        int indexOftemp = _strQuestion.IndexOf(_strMark);
        if (indexOftemp >= 0)
        {
            var indexEnd = indexOftemp + (_strMark.Length - 1) + 1;
            for (int i = indexEnd; i < _strQuestion.Length; i++)
            {
                if (_strQuestion[i] != '!')
                {
                    indexEnd = i;
                    break;
                }
                else
                {
                    indexEnd = i + 1;
                }
            }
            _list.Add(new int[] { indexOftemp, indexEnd });
            // Searches the rest of the text for further occurrences of the mark, and shifts their
            // ranges back to positions in the whole text.
            int temp_count = _list.Count;
            GetAnsStrIndexs(_strQuestion.Substring(indexEnd), _strMark, _list);
            for (int i = temp_count; i < _list.Count; i++)
            {
                _list[i][0] += indexEnd;
                _list[i][1] += indexEnd;
            }
        }
    }
}

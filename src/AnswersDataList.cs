/*
 * Wraps a list of answer records, created empty so adding needs no null check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

public class AnswersDataList
{
    public List<AnswersData> allAnswersDatas;

    public AnswersDataList()
    {
        allAnswersDatas = new List<AnswersData>();
     }
}

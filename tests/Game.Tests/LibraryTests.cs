using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's code on the outside libraries: the race's question bank on the C# expression
    /// evaluator, the teacher hall's class list on LitJson's GetValue.
    /// </summary>
    public class LibraryTests : EngineTest
    {
        // The race's question bank as ParkourCsv_QuestionBankInfo downloads it. Bank 1001: a + b with
        // a in 5..6 and b in 7..8. Bank 1002: a - b with a in 5..9, b in 1..a, b < a, the answer in 2..4.
        const string QuestionBankCsv =
            "Qbank_id,Qbank_description,Qbank_form,Qbank_formula,Qbank_numX,Qbank_condition_1,Qbank_condition_2,Qbank_condition_3,Qbank_ansCondition,Qbank_empty,Qbank_ParnetID\n" +
            "1001,两位数加法,a+b=x,a+b,x,[a_5_6];[b_7_8],,,,x,1\n" +
            "1002,减法,a-b=x,a-b,x,[a_5_9],[b_1_a],b<a,[x_2_4],x,1\n";

        readonly WebHost host = new WebHost { Status = 404 };

        public override void Dispose()
        {
            host.Dispose();
            base.Dispose();
        }

        static QuestionBank BankWithDownloadedRows(WebHost host)
        {
            host.Answers["PackourQuestionBank.csv"] = QuestionBankCsv;
            ParkourCsv_QuestionBankInfo info = ParkourCsv_QuestionBankInfo.Instance;
            Assert.True(Loop.RunUntil(() => info.configDics.Count == 2, 10f), "the question bank was not downloaded");
            return QuestionBank.Instance;
        }

        // ---- QuestionBank: formulas evaluated into answers ----

        [Fact]
        public void QuestionBankFillsEveryRangeValueAndBlanksEachDigitOfTheEvaluatedSum()
        {
            QuestionBank bank = BankWithDownloadedRows(host);

            List<QuestionInfo> questions = bank.GetAllQuestionByQID(1001);

            Assert.Equal(new[] { "5+7=12", "5+8=13", "6+7=13", "6+8=14" },
                questions.Select(q => q.str_question).OrderBy(s => s, StringComparer.Ordinal));
            foreach (QuestionInfo q in questions)
            {
                string[] parts = q.str_question.Split('+', '=');
                int sum = int.Parse(parts[0]) + int.Parse(parts[1]);
                Assert.Equal("a:" + parts[0] + "_b:" + parts[1] + "_x:" + sum, q.str_num);

                // The two-digit answer is blanked digit by digit, at its place in the text, and the
                // same again when the race draws the question a second time from the full bank.
                for (int draw = 0; draw < 2; draw++)
                {
                    bank.SetQuestionEmpty(q);
                    Assert.Equal(new[] { sum / 10 + "", sum % 10 + "" }, q.list_strAns);
                    Assert.Equal(new[] { 4, 5 }, q.list_emptyIndexs);
                }
                Assert.Equal(1001, q.questionBankID);
            }
        }

        [Fact]
        public void QuestionBankKeepsOnlyValuesThatPassTheConditionAndTheAnswerLimits()
        {
            QuestionBank bank = BankWithDownloadedRows(host);

            List<QuestionInfo> questions = bank.GetAllQuestionByQID(1002);

            List<string> expected = new List<string>();
            for (int a = 5; a <= 9; a++)
                for (int b = 1; b < a; b++)
                    if (a - b >= 2 && a - b <= 4)
                        expected.Add(a + "-" + b + "=" + (a - b));
            Assert.Equal(expected.OrderBy(s => s, StringComparer.Ordinal),
                questions.Select(q => q.str_question).OrderBy(s => s, StringComparer.Ordinal));
            foreach (QuestionInfo q in questions)
            {
                bank.SetQuestionEmpty(q);
                string[] parts = q.str_question.Split('-', '=');
                Assert.Equal(new[] { (int.Parse(parts[0]) - int.Parse(parts[1])).ToString() }, q.list_strAns);
            }
        }

        // ---- GetValue<T>: the teacher hall's classes ----

        // A lesson's handouts: keys "1".."7", none with files.
        const string NoHandouts =
            "{\"1\":{\"is_paired\":false,\"data\":[]},\"2\":{\"is_paired\":false,\"data\":[]},\"3\":{\"is_paired\":false,\"data\":[]}," +
            "\"4\":{\"is_paired\":false,\"data\":[]},\"5\":{\"is_paired\":false,\"data\":[]},\"6\":{\"is_paired\":false,\"data\":[]}," +
            "\"7\":{\"is_paired\":false,\"data\":[]}}";

        // The teacher_home answer with one class per schedule given, named prefix0, prefix1, ...
        static string TeacherHome(string prefix, params string[] schedules)
        {
            StringBuilder grades = new StringBuilder();
            for (int i = 0; i < schedules.Length; i++)
            {
                if (i > 0)
                    grades.Append(',');
                grades.Append("{\"id\":" + (7 + i) + ",\"name\":\"" + prefix + i + "\",\"new_lessons\":3,\"lesson\":1,\"lesson_image\":\"img/book.png\"," +
                    "\"student\":[{\"pk\":1,\"name\":\"s\",\"avatar\":\"\",\"user_id\":11}]," +
                    "\"current_schedule\":[{\"id\":70,\"start_time\":\"2030-01-01 09:00\",\"start_timestamp\":1893459600,\"state\":3," +
                    "\"order_index\":2,\"pre_schedule\":{},\"lecture_data\":" + schedules[i] + "}]}");
            }
            return "{\"code\":200,\"data\":{\"school_logo\":\"\",\"school_short_name\":\"S\",\"name\":\"T\",\"avatar\":\"\"," +
                "\"is_game_master\":false,\"grades\":[" + grades + "]}}";
        }

        // As TC_Login opens the hall once the teacher has signed in; the boot scene's SaveShareSDK
        // holds the SDKs (Global.mobSDK) that the hall's course request reads.
        static void OpenTeacherHall()
        {
            Placeholders.Create("SaveShareSDK").AddComponent<SaveShareSDK>();
            SingleFrameworkWithPrefab<TC_Hall>.simpleShow(Placeholders.Create("Canvas").transform, null, 1f);
        }

        [Fact]
        public void TeacherHallReadsEachLessonsFlagsAndWorldFromTheScheduleWithGetValue()
        {
            host.Answers["teacher_home"] = TeacherHome("flags",
                "{\"is_game\":true,\"is_hand\":false,\"is_special\":true,\"linked_special\":5,\"name_app\":\"专题\"," +
                "\"world_data\":{\"id\":12},\"levels\":[],\"lecture_info\":" + NoHandouts + "}");

            OpenTeacherHall();

            Assert.True(Loop.RunUntil(() => TC_ClassDataMgr.Get.TotalItemCount == 1 && TC_ClassDataMgr.Get.GetItemDataByIndex(0).Title == "flags0", 10f),
                "the hall did not read teacher_home");
            TC_ClassData item = TC_ClassDataMgr.Get.GetItemDataByIndex(0);
            Assert.Equal(7, item.ID);
            TC_ClassCourseData lesson = Assert.Single(item.CourseData);
            Assert.True(lesson.is_game);
            Assert.False(lesson.is_hand);
            Assert.True(lesson.is_special);
            Assert.True(lesson.is_next_special);
            Assert.Equal("专题", lesson.special_name);
            Assert.Equal(TC_ClassState.Over, lesson.State);
            Assert.Equal(12, TC_ClassDataMgr.Get.GetWorldNum(lesson));
        }

        [Fact]
        public void TeacherHallReadsNullFlagsAsUnsetButStopsAtAClassWithAMissingFlag()
        {
            host.Answers["teacher_home"] = TeacherHome("nulls",
                "{\"is_game\":null,\"is_hand\":null,\"is_special\":null,\"linked_special\":null,\"world_data\":{\"id\":12},\"levels\":[],\"lecture_info\":" + NoHandouts + "}",
                "{\"is_game\":true,\"is_special\":false,\"linked_special\":null,\"world_data\":{\"id\":13},\"levels\":[],\"lecture_info\":" + NoHandouts + "}");

            OpenTeacherHall();

            Assert.True(Loop.RunUntil(() => TC_ClassDataMgr.Get.TotalItemCount >= 1 && TC_ClassDataMgr.Get.GetItemDataByIndex(0).Title == "nulls0", 10f),
                "the hall did not read teacher_home");
            Loop.Run(0.5f);
            // LitJson throws on the missing key: the list keeps the classes read before it.
            Assert.Equal(1, TC_ClassDataMgr.Get.TotalItemCount);
            TC_ClassCourseData lesson = TC_ClassDataMgr.Get.GetItemDataByIndex(0).CourseData[0];
            Assert.False(lesson.is_game);
            Assert.False(lesson.is_hand);
            Assert.False(lesson.is_special);
            Assert.False(lesson.is_next_special);
        }
    }
}

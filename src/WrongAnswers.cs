/*
 * Collects a player's wrong answers as level, test and answer-value triples, and converts the
 * collection to and from JSON with LitJson.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class WrongAnswers
{
    public class Answer
    {
        public string levelName;
        public string testName;
        public string value;

        /// <summary>
        /// The parameterless constructor lets JsonMapper create Answer objects while reading JSON.
        /// </summary>
        public Answer()
        {
        }

        public Answer(string levelName, string testName, string value)
        {
            this.levelName = levelName;
            this.testName = testName;
            this.value = value;
        }
    }
    public class WrongAnswersList
    {
        /// <summary>
        /// The field name is the JSON key, so stored JSON has the form
        /// {"wrong_answers_list":[...]}.
        /// </summary>
        public List<Answer> wrong_answers_list;

        public WrongAnswersList()
        {
            wrong_answers_list = new List<Answer>();
        }
    }

    public WrongAnswersList m_WrongAnswersList;

    /// <summary>
    /// Rebuilds the list from JSON in the shape convertToJson produces.
    /// </summary>
    public WrongAnswers(string json)
    {
        m_WrongAnswersList = JsonMapper.ToObject<WrongAnswersList>(json);
    }

    public WrongAnswers()
    {
        m_WrongAnswersList = new WrongAnswersList();
    }

    public void addWrongAnswer(string levelName, string testName, string value)
    {
        m_WrongAnswersList.wrong_answers_list.Add(new Answer(levelName, testName, value));
    }

    public string convertToJson()
    {
        return JsonMapper.ToJson(m_WrongAnswersList);
    }
}

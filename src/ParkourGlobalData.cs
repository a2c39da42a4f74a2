using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Phase of a PK race.
/// </summary>
public enum GameStateType
{
    Prepare,
    Playing,
    Over
}

/// <summary>
/// Who drives a racer. The skill scripts test `(int)hero_Type == 0` for the player's own sounds.
/// </summary>
public enum HeroType
{
    Player,
    AI
}

/// <summary>
/// What a racer is doing; each value has its state in PlayerFSM and AIFSM.
/// </summary>
public enum RoleStateType
{
    idle,
    run,
    idleRun,
    jump,
    victory,
    defeated,
    stopRun,
    limit
}

public enum Sex_Type
{
    Boy,
    Girl
}

/// <summary>
/// One racer of a race, built from its room site.
/// </summary>
public class Model_Hero
{
    public string hero_id;
    public int hero_level;
    public string hero_name;
    public Sex_Type hero_sex;
    public int hero_character;
    public HeroAttribute hero_attribute;
    public int hero_pathIndex;
    public HeroType hero_Type;
}

/// <summary>
/// A skill as the race uses it, copied from its SkillAttribute row.
/// </summary>
public class Model_Skill
{
    public int sk_ID;
    public string sk_Name;
    public float sk_CD;
    public int sk_Cost;
    public float sk_Duration;
    public bool sk_IsOverlay;
    public bool sk_IsCanRelieve;
    public bool sk_IsUseSelf;
    public bool sk_IsAOE;
    public string sk_Type;
    public string sk_Intro;
}

/// <summary>
/// An AI racer's difficulty: answer delay ranges (min, max) and the chance of using a skill.
/// </summary>
public class AI_Info
{
    public string level;
    public int skillProbability;
    public float[] ansTimeRange = new float[2];
    public float[] sQAnsTimeRange = new float[2];
}

/// <summary>
/// One generated question: its text, the numbers drawn, and for each blank its position and answer.
/// </summary>
public class QuestionInfo
{
    public int questionBankID;
    public string str_question = "";
    public string str_num = "";
    public string str_form;
    public string str_emptys;
    public string str_parentQID;
    public List<string> list_strAns = new List<string>();
    public List<int> list_emptyIndexs = new List<int>();
}

/// <summary>
/// A stretch of track: whether it has holes, and how many cubes it has.
/// </summary>
public class PathItemInfo
{
    public bool isEmpty;
    public int itemCount;

    public PathItemInfo(bool isEmpty, int itemCount)
    {
        this.isEmpty = isEmpty;
        this.itemCount = itemCount;
    }
}

/// <summary>
/// Right and wrong answers to one question during a race.
/// </summary>
public class StatisticalQuestionData
{
    public int questionID;
    public int rightCount;
    public int errorCount;

    public StatisticalQuestionData(int questionID, int rightCount, int errorCount)
    {
        this.questionID = questionID;
        this.rightCount = rightCount;
        this.errorCount = errorCount;
    }
}

/// <summary>
/// The race's shared state: phase, racers, question pools and the track's geometry.
/// </summary>
public static class ParkourGlobalData
{
    public static GameStateType nowGameState;
    public static PlayerCtrl nowPlayerCtrl;

    public static List<Parkour_Role> list_parkourRole = new List<Parkour_Role>();
    public static List<QuestionInfo> list_questions = new List<QuestionInfo>();
    public static Dictionary<int, Model_Skill> dics_skills = new Dictionary<int, Model_Skill>();
    public static List<PathItemInfo> list_pathItemInfos = new List<PathItemInfo>();
    public static Dictionary<int, StatisticalQuestionData> dics_StatisticalQuestionData = new Dictionary<int, StatisticalQuestionData>();

    public static List<int> list_questionIDs = new List<int>();
    public static List<int> list_unUseQuestionIDs = new List<int>();
    public static List<int> list_questionWeights = new List<int>();
    public static List<int> list_unUseQuestionWeights = new List<int>();
    public static Dictionary<int, List<QuestionInfo>> dics_QuestionBank = new Dictionary<int, List<QuestionInfo>>();
    public static Dictionary<int, List<QuestionInfo>> dics_unUseQuestionBank = new Dictionary<int, List<QuestionInfo>>();

    // Track geometry: one cube to the next, and the running direction along it.
    public static Vector3 intervalBetweenCubeV3 = new Vector3(1f, 0.5f, 0f);
    public static Vector3 heroMoveDir = intervalBetweenCubeV3.normalized;
    public static float distanceBetweenCube = intervalBetweenCubeV3.magnitude;
    // How far below its place a new cube starts before it rises in.
    public static float distanceRiseY = 1f;
    // A racer this close to its target cube has arrived.
    public static float offsetDistanceRole2Tar = 0.05f;
    public static float pathSumDistance;

    // Cubes: where racers stand at the start, how many are laid before the questions, and after them.
    public static int pathBeginCount = 3;
    public static int initialCubeCount = 6;
    public static int endCubeCount = 5;
    public static int pathSumCubeItemCount;

    public static int AllEnergy = 100;
    public static int AllQuestionCount = 10;

    /// <summary>
    /// Clears the state of the previous race; called when a race scene starts.
    /// </summary>
    public static void RestGlobalValue()
    {
        nowGameState = GameStateType.Prepare;
        nowPlayerCtrl = null;
        list_parkourRole.Clear();
        list_questions.Clear();
        dics_skills.Clear();
        list_pathItemInfos.Clear();
        dics_StatisticalQuestionData.Clear();
        list_questionIDs.Clear();
        list_unUseQuestionIDs.Clear();
        list_questionWeights.Clear();
        list_unUseQuestionWeights.Clear();
        dics_QuestionBank.Clear();
        dics_unUseQuestionBank.Clear();
        pathSumDistance = 0f;
        pathSumCubeItemCount = 0;
    }
}

/// <summary>
/// The look of the race scene: the colours of the racers' names and of the question cubes.
/// </summary>
public class ParkourLoadSceneData : SingleFramework<ParkourLoadSceneData>
{
    public Color NowPlayerNameColor;
    public Color NowOtherNameColors;
    public Color NowUsedQuestionColor;
    public Color NowUnUsedQuestionColor;

    /// <summary>
    /// Sets the colour scheme of the race scene: the player's name stands out from the others', and a
    /// used question cube is dimmed.
    /// </summary>
    public void SetSceneInfo()
    {
        NowPlayerNameColor = new Color32(255, 222, 0, 255);
        NowOtherNameColors = Color.white;
        NowUnUsedQuestionColor = Color.white;
        NowUsedQuestionColor = new Color32(150, 150, 150, 255);
    }
}

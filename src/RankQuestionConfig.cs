/// <summary>
/// Holds one CSV row: a rankLevel key plus, for each of rooms 0 to 4, three raw strings. The QIDs
/// strings are question IDs joined by '_'; the Weight strings are grade groups separated by '|'
/// with '_' between weights; the AILv strings hold one value per grade separated by '|'. No parsing
/// happens here: every property only stores and returns its backing field, and
/// ParkourCsv_RankQuestionInfo splits the strings when a level, room and grade are requested. Rows
/// are looked up by rankLevel, and the row with level 99 serves as the default when a level or its
/// room IDs are missing.
/// </summary>
public class RankQuestionConfig
{
    private int _rankLevel;

    public int rankLevel
    {
        get
        {
            return this._rankLevel;
        }
        set
        {
            this._rankLevel = value;
        }
    }
    private string _room0QIDs;

    public string room_0_QIDs
    {
        get
        {
            return this._room0QIDs;
        }
        set
        {
            this._room0QIDs = value;
        }
    }
    private string _room0Weight;

    public string room_0_Weight
    {
        get
        {
            return this._room0Weight;
        }
        set
        {
            this._room0Weight = value;
        }
    }
    private string _room0AILv;

    public string room_0_AILv
    {
        get
        {
            return this._room0AILv;
        }
        set
        {
            this._room0AILv = value;
        }
    }
    private string _room1QIDs;

    public string room_1_QIDs
    {
        get
        {
            return this._room1QIDs;
        }
        set
        {
            this._room1QIDs = value;
        }
    }
    private string _room1Weight;

    public string room_1_Weight
    {
        get
        {
            return this._room1Weight;
        }
        set
        {
            this._room1Weight = value;
        }
    }
    private string _room1AILv;

    public string room_1_AILv
    {
        get
        {
            return this._room1AILv;
        }
        set
        {
            this._room1AILv = value;
        }
    }
    private string _room2QIDs;

    public string room_2_QIDs
    {
        get
        {
            return this._room2QIDs;
        }
        set
        {
            this._room2QIDs = value;
        }
    }
    private string _room2Weight;

    public string room_2_Weight
    {
        get
        {
            return this._room2Weight;
        }
        set
        {
            this._room2Weight = value;
        }
    }
    private string _room2AILv;

    public string room_2_AILv
    {
        get
        {
            return this._room2AILv;
        }
        set
        {
            this._room2AILv = value;
        }
    }
    private string _room3QIDs;

    public string room_3_QIDs
    {
        get
        {
            return this._room3QIDs;
        }
        set
        {
            this._room3QIDs = value;
        }
    }
    private string _room3Weight;

    public string room_3_Weight
    {
        get
        {
            return this._room3Weight;
        }
        set
        {
            this._room3Weight = value;
        }
    }
    private string _room3AILv;

    public string room_3_AILv
    {
        get
        {
            return this._room3AILv;
        }
        set
        {
            this._room3AILv = value;
        }
    }
    private string _room4QIDs;

    public string room_4_QIDs
    {
        get
        {
            return this._room4QIDs;
        }
        set
        {
            this._room4QIDs = value;
        }
    }
    private string _room4Weight;

    public string room_4_Weight
    {
        get
        {
            return this._room4Weight;
        }
        set
        {
            this._room4Weight = value;
        }
    }
    private string _room4AILv;

    public string room_4_AILv
    {
        get
        {
            return this._room4AILv;
        }
        set
        {
            this._room4AILv = value;
        }
    }
}

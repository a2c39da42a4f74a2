/// <summary>
/// Holds one student's name, ids, avatar and attendance state for display.
/// </summary>
public class TC_StudentData
{
    public string name { get; set; }
    public int pk { get; set; }
    public int user_id { get; set; }
    public string avatar { get; set; }
    public TC_StudentState state { get; set; }
}

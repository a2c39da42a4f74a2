/// <summary>
/// Plain data record for one invite entry, a name and an integer index, filled by CSV parsing or
/// JSON deserialization.
/// </summary>
public class InviteConfig  {
    private string inviteName;
    private int inviteIndex;
    public string InviteName
    {
        get
        {
            return inviteName;
        }
        set
        {
            inviteName = value;
        }
    }
    
    public int InviteIndex
    {
        get
        {
            return inviteIndex;
        }
        set
        {
            inviteIndex = value;
        }
    }
}

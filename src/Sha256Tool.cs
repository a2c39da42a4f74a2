/*
 * Builds a token by joining the uppercase hex SHA-256 digests of the user's UID, a fixed key and
 * the current network time converted to an integer.
 */
using System.Text;


/// <summary>
/// sha256
/// </summary>
public class Sha256Tool
{
    private const string Key = "YOUR_SHA256_KEY";

    public string Encrypt()
    {
        string uid = Sha256(Global.userInfo.UID);
        string key = Sha256(Key);
        int NetTime = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime);
        string time = Sha256(NetTime.ToString());
        return uid + key + time;
    }

    public string Sha256(string pass)
    {
        byte[] data = Encoding.UTF8.GetBytes(pass);
        byte[] dataHashed = System.Security.Cryptography.SHA256.Create().ComputeHash(data);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < dataHashed.Length; i++)
        {
            // X2 gives two uppercase hex digits per byte, so each digest is 64 characters and the
            // whole token is 192.
            sb.Append(dataHashed[i].ToString("X2"));
        }
        return sb.ToString().ToUpper();
    }
}

// Stand-in for the Qiniu C# SDK 7.2.x: the storage zone, which names the upload host.
namespace Qiniu.Common
{
    public enum ZoneID
    {
        CN_East,
        CN_North,
        CN_South,
        US_North
    }

    public static class Config
    {
        internal static ZoneID Zone = ZoneID.CN_East;
        internal static bool UseHttps;

        public static void SetZone(ZoneID zoneId, bool useHttps)
        {
            Zone = zoneId;
            UseHttps = useHttps;
        }

        /// <summary>The zone's form-upload host (the CDN-accelerated one when asked).</summary>
        internal static string UploadHost(bool uploadFromCdn)
        {
            string prefix;
            switch (Zone)
            {
                case ZoneID.CN_North:
                    prefix = "z1";
                    break;
                case ZoneID.CN_South:
                    prefix = "z2";
                    break;
                case ZoneID.US_North:
                    prefix = "na0";
                    break;
                default:
                    prefix = null;
                    break;
            }
            string host = (uploadFromCdn ? "upload" : "up") + (prefix == null ? "" : "-" + prefix) + ".qiniup.com";
            return (UseHttps ? "https://" : "http://") + host;
        }
    }
}

// Stand-in for MobPush for Unity (MobTech): the notification kinds the game's push handler compares against.
namespace com.mob.mobpush
{
    public static class ResponseState
    {
        public const int CoutomMessage = 0;
        public const int MessageRecvice = 1;
        public const int MessageOpened = 2;
    }
}

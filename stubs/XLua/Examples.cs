// Stand-in for the xLua runtime (Tencent): the structs of xLua's examples that the game's generated CopyByValue packs.
namespace XLuaTest
{
    public struct Pedding
    {
        public byte c;
    }

    public struct MyStruct
    {
        public int a;
        public int b;
        public Pedding c;
        public UnityEngine.Vector4 e;
    }

    public struct PushAsTableStruct
    {
        public int x;
        public int y;
    }
}

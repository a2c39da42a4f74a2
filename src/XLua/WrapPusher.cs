// Generated xLua pushers of the value types the wrappers and bridges push (missing from the first commit): here they go to Lua as boxed C# objects.
using System;

namespace XLua
{
    public partial class ObjectTranslator
    {
        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineColor(IntPtr L, UnityEngine.Color val)
        {
            PushAny(L, val);
        }

        public void PushTalkNpc(IntPtr L, TalkNpc val)
        {
            PushAny(L, val);
        }
    }
}

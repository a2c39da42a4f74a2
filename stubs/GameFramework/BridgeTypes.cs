// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): types named only in the signatures of the game's xLua bridges.
using System;
using GameFramework.Messaging;

namespace GameFramework.Debugging
{
    public class MyDebug
    {
        public enum DebugLevelType
        {
            Warning = 2
        }
    }
}

namespace GameFramework.Display.Other
{
    /// <summary>A colour as hue, saturation, value and alpha.</summary>
    [Serializable]
    public struct ColorHSV
    {
        public float H;
        public float S;
        public float V;
        public float A;
    }
}

namespace GameFramework.EditorExtras
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HelpBoxAttribute : Attribute
    {
        public enum MessageType
        {
        }
    }
}

namespace GameFramework.Facebook.Messages
{
    public class FacebookAppRequestMessage : BaseMessage
    {
        public enum ResultType
        {
        }
    }

    public class FacebookFriendsUsingAppMessage : BaseMessage
    {
        public enum ResultType
        {
        }
    }

    public class FacebookLoginMessage : BaseMessage
    {
        public enum ResultType
        {
        }
    }

    public class FacebookShareLinkMessage : BaseMessage
    {
        public enum ResultType
        {
        }
    }

    public class FacebookUserPictureMessage : BaseMessage
    {
        public enum ResultType
        {
        }
    }
}

namespace GameFramework.Localisation.Components
{
    public class LocalisationConfiguration
    {
        public enum SetupModeType
        {
        }
    }
}

namespace GameFramework.Localisation.ObjectModel
{
    public class Language
    {
    }

    public class LocalisableSprite
    {
    }

    public class LocalisationData
    {
    }

    public class LocalisationEntry
    {
    }
}

namespace GameFramework.Localisation.ObjectModel.Internal.SimpleJSON
{
    /// <summary>
    /// No members in this stub, unlike SimpleJSON, whose JSONNodeType names the kinds of node (such
    /// as Array, Object, String, Number, Boolean).
    /// </summary>
    public enum JSONNodeType
    {
    }

    public enum JSONTextMode
    {
    }

    /// <summary>
    /// An empty class in this stub, unlike SimpleJSON's JSONNode, which carries the indexers, value
    /// accessors and parsing.
    /// </summary>
    public abstract class JSONNode
    {
    }

    public class JSONArray : JSONNode
    {
    }

    public class JSONObject : JSONNode
    {
    }
}

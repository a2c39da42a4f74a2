// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): messages and the messenger.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework.Messaging
{
    /// <summary>Base of every message; the game's message classes derive from it.</summary>
    public class BaseMessage
    {
    }

    public enum LogEntryType
    {
    }

    /// <summary>Where a messenger may note what it did (named by the xLua bridges).</summary>
    public class MessageLog
    {
    }

    /// <summary>
    /// Delivers messages to the listeners added for their exact type: TriggerMessage at once,
    /// QueueMessage on the next frame.
    /// </summary>
    public class Messenger
    {
        /// <summary>A listener; the result says whether it handled the message.</summary>
        public delegate bool MessageListenerDelegate(BaseMessage message);

        readonly Dictionary<Type, List<MessageListenerDelegate>> listeners = new Dictionary<Type, List<MessageListenerDelegate>>();
        readonly List<BaseMessage> queue = new List<BaseMessage>();
        int queuedFrame;

        public bool AddListener<T>(MessageListenerDelegate handler) where T : BaseMessage
        {
            return AddListener(typeof(T), handler);
        }

        public bool AddListener(Type messageType, MessageListenerDelegate handler)
        {
            if (messageType == null || handler == null)
            {
                return false;
            }
            List<MessageListenerDelegate> list;
            if (!listeners.TryGetValue(messageType, out list))
            {
                list = new List<MessageListenerDelegate>();
                listeners.Add(messageType, list);
            }
            if (list.Contains(handler))
            {
                return false;
            }
            list.Add(handler);
            return true;
        }

        public bool RemoveListener<T>(MessageListenerDelegate handler) where T : BaseMessage
        {
            return RemoveListener(typeof(T), handler);
        }

        public bool RemoveListener(Type messageType, MessageListenerDelegate handler)
        {
            List<MessageListenerDelegate> list;
            if (messageType == null || handler == null || !listeners.TryGetValue(messageType, out list))
            {
                return false;
            }
            return list.Remove(handler);
        }

        /// <summary>
        /// Calls every listener of the message's type now, in the order added. True if one of
        /// them handled it.
        /// </summary>
        public bool TriggerMessage(BaseMessage message)
        {
            List<MessageListenerDelegate> list;
            if (message == null || !listeners.TryGetValue(message.GetType(), out list) || list.Count == 0)
            {
                return false;
            }
            bool handled = false;
            // A listener may add or remove listeners while it runs.
            foreach (var handler in list.ToArray())
            {
                if (handler(message))
                {
                    handled = true;
                }
            }
            return handled;
        }

        /// <summary>Delivers the message on the next frame.</summary>
        public bool QueueMessage(BaseMessage message)
        {
            if (message == null)
            {
                return false;
            }
            if (queue.Count == 0)
            {
                queuedFrame = Time.frameCount;
            }
            queue.Add(message);
            Internal.FrameworkRunner.Queued(this);
            return true;
        }

        /// <summary>Delivers queued messages once a later frame has come. True when none is left.</summary>
        internal bool ProcessQueue()
        {
            if (queue.Count == 0)
            {
                return true;
            }
            if (Time.frameCount <= queuedFrame)
            {
                return false;
            }
            var messages = queue.ToArray();
            queue.Clear();
            foreach (var message in messages)
            {
                TriggerMessage(message);
            }
            return queue.Count == 0;
        }
    }
}

namespace GameFramework.Messaging.Components.AbstractClasses
{
    /// <summary>Named by the xLua bridges for its option type.</summary>
    public class RunOnMessageAttribute : Attribute
    {
        public enum SubscribeTypeOptions
        {
        }
    }
}

namespace GameFramework.Internal
{
    /// <summary>
    /// A hidden object that gives the framework a frame: it delivers queued messages and runs the
    /// preferences' web coroutines.
    /// </summary>
    internal class FrameworkRunner : MonoBehaviour
    {
        static FrameworkRunner instance;
        static readonly List<GameFramework.Messaging.Messenger> pending = new List<GameFramework.Messaging.Messenger>();

        internal static FrameworkRunner Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("GameFrameworkRunner");
                    go.hideFlags = HideFlags.HideAndDontSave;
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<FrameworkRunner>();
                }
                return instance;
            }
        }

        internal static void Queued(GameFramework.Messaging.Messenger messenger)
        {
            if (!pending.Contains(messenger))
            {
                pending.Add(messenger);
            }
            var keepAlive = Instance;
        }

        internal static Coroutine Run(IEnumerator routine)
        {
            return Instance.StartCoroutine(routine);
        }

        void Update()
        {
            foreach (var messenger in pending.ToArray())
            {
                if (messenger.ProcessQueue())
                {
                    pending.Remove(messenger);
                }
            }
        }
    }
}

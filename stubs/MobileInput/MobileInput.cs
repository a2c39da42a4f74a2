// Stand-in for the mobile-input plugin (Renrivex.Plugins.MobileInput): keeps the registered receivers; there is no native text field to send to.
using System.Collections.Generic;
using NiceJson;
using UnityEngine;

namespace Renrivex.Plugins
{
    public static class MobileInput
    {
        static readonly Dictionary<int, MonoBehaviour> receivers = new Dictionary<int, MonoBehaviour>();
        static int counter;

        /// <summary>Registers a MobileInputReceiver and returns its id.</summary>
        public static int Register(MonoBehaviour receiver)
        {
            int id = ++counter;
            receivers[id] = receiver;
            return id;
        }

        public static void RemoveReceiver(int id)
        {
            receivers.Remove(id);
        }

        /// <summary>Would send the receiver's command to the native field; headless there is none, so it is dropped.</summary>
        public static void Execute(int id, JsonObject data)
        {
            if (!receivers.ContainsKey(id))
            {
                Debug.LogWarning("MobileInput: no receiver with id " + id);
            }
        }
    }
}

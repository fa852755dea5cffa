using System;
using System.Collections.Generic;
using UnityEngine;

namespace Observer
{
    /// <summary>
    /// Hands every event posted under an EventID to all listeners of that ID.
    /// </summary>
    public class EventDispatcher
    {
        static EventDispatcher instance;

        public static EventDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventDispatcher();
                }
                return instance;
            }
        }

        Dictionary<EventID, Action<Component, object>> listeners = new Dictionary<EventID, Action<Component, object>>();

        public void RegisterListener(EventID eventID, Action<Component, object> callback)
        {
            Action<Component, object> current;
            listeners.TryGetValue(eventID, out current);
            listeners[eventID] = current + callback;
        }

        /// <summary>
        /// An ID that nobody listens to is posted to no one.
        /// </summary>
        public void PostEvent(EventID eventID, Component sender, object param)
        {
            Action<Component, object> callback;
            if (listeners.TryGetValue(eventID, out callback))
            {
                callback(sender, param);
            }
        }
    }
}

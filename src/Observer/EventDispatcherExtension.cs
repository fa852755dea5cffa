using System;
using UnityEngine;
using UnityEngine.UI;

namespace Observer
{
    /// <summary>
    /// Extension methods for MonoBehaviour
    /// </summary>
    public static class EventDispatcherExtension
    {
        /// <summary>
        /// Register sender as listener
        /// </summary>
        /// <param name="sender">Object want to subcribe listener</param>
        /// <param name="eventID">EventID that sender want to listen</param>
        /// <param name="callback">result callback</param>
        public static void RegisterListener(this MonoBehaviour sender, EventID eventID, Action<Component, object> callback)
        {
            // Only the callback is stored, so the handler later receives whichever component posts
            // the event, not this sender.
            EventDispatcher.Instance.RegisterListener(eventID, callback);
        }

        /// <summary>
        /// PostEvent - Broadcast funciton call for Component
        /// </summary>
        /// <param name="sender">The component call this function</param>
        /// <param name="eventID">EventID</param>
        /// <param name="param">The parameter transfer with this function</param>
        public static void PostEvent(this MonoBehaviour sender, EventID eventID, object param)
        {
            // The posting component is passed as the Component argument that every listener of
            // eventID receives.
            EventDispatcher.Instance.PostEvent(eventID, sender, param);
        }

        /// <summary>
        /// PostEvent - Broadcast funciton call for Component
        /// </summary>
        /// <param name="sender">The component call this function</param>
        /// <param name="eventID">EventID</param>
        public static void PostEvent(this MonoBehaviour sender, EventID eventID)
        {
            // Listeners get null as the parameter, so handlers for this eventID must accept a null
            // object.
            EventDispatcher.Instance.PostEvent(eventID, sender, null);
        }
    }
}

/*
 * Binds a handler for one EventTrigger event type on a GameObject and adds the EventTrigger
 * component if it is absent. Calling it again for the same type replaces the earlier handler
 * instead of adding a second one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace Mirenor.TalnoDex
{
    public class EventTriggerHandler
    {
        public static void AddEventTriggerByType(GameObject root, EventTriggerType type, Action<BaseEventData> callback)
        {
            EventTrigger et = root.GetComponent<EventTrigger>();
            if (et == null)
            {
                et = root.AddComponent<EventTrigger>();
            }

            if (et.triggers.Count != 0)
            {
                // Only the first entry with a matching eventID is reused. RemoveAllListeners
                // clears listeners added from script but keeps ones set up in the Inspector, and
                // the early return stops a duplicate entry from being added.
                for (int i = 0; i < et.triggers.Count; i++)
                {
                    if (et.triggers[i].eventID == type)
                    {
                        if (et.triggers[i].callback == null)
                        {
                            et.triggers[i].callback = new EventTrigger.TriggerEvent();
                        }
                        else
                        {
                            et.triggers[i].callback.RemoveAllListeners();
                        }
                        et.triggers[i].callback.AddListener(delegate (BaseEventData data)
                        {
                            callback(data);
                        });
                        return;
                    }
                }
            }

            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = type;
            entry.callback = new EventTrigger.TriggerEvent();
            entry.callback.AddListener(delegate (BaseEventData data)
            {
                callback(data);
            });

            et.triggers.Add(entry);
        }
    }
}

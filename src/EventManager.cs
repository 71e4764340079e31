/*
 * String-keyed event hub where listeners register a UnityAction under a name, and TriggerEvent
 * invokes every action registered under that name. The scene's EventManager is found lazily
 * through Instance, which also creates the dictionary on first use, so the static methods need no
 * setup call. A name gets its UnityEvent on its first StartListening, and stopping or triggering a
 * name nobody registered does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class EventManager : MonoBehaviour
{
    private static EventManager _instance;
    public static EventManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<EventManager>();
            }
            // The static methods below need an EventManager in the scene, since they read
            // Instance.eventDictionary.
            if (_instance == null)
            {
                Debug.Log("No EventManager In The Scene");
            }
            else
            {
                // Init runs on every access but only allocates the dictionary while it is null, so
                // it happens once.
                _instance.Init();
            }


            return _instance;
        }
    }

    private Dictionary<string, UnityEvent> eventDictionary;

    private void Init()
    {
        if (eventDictionary == null)
        {
            eventDictionary = new Dictionary<string, UnityEvent>();
        }
    }

    //Starts the Basic Listening.

    public static void StartListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;

        if(Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            //If its found
            thisEvent.AddListener(listener);
        }
        else
        {
            //If its not found
            thisEvent = new UnityEvent();
            thisEvent.AddListener(listener);
            Instance.eventDictionary.Add(eventName, thisEvent);
        }
    }

    //Stops the Basic Listening.

    public static void StopListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;

        if(Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

    //Triggers the Basic Events.

    public static void TriggerEvent(string eventName)
    {
        UnityEvent thisEvent = null;

        if(Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}

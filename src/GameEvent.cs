/*
 * ScriptableObject event channel. Listeners register themselves, and Raise calls each registered
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Game Event")]
public class GameEvent : ScriptableObject
{
    public readonly List<GameEventListener> eventListeners = 
        new List<GameEventListener>();

    public void Raise(){
        // Walking the list backwards lets a response unregister its own listener, for example by
        // disabling it, without skipping the listeners still to be called.
        for (int i = eventListeners.Count - 1; i >=0; i--)
        {
            eventListeners[i].OnEventRaised();
        }
    }

    public void RegisterListener (GameEventListener listener)
    {
        // A listener is held at most once; a second registration is only logged.
        if(!eventListeners.Contains(listener)){
            eventListeners.Add(listener);
        }else{
            Debug.Log("Este evento ya está registrado");
        }
    }

    public void UnregisterListener (GameEventListener listener)
    {
        if(eventListeners.Contains(listener)){
            eventListeners.Remove(listener);
        }else{
            Debug.Log("Este evento no estaba registrado, no se puede remover");
        }
    }
        
    }

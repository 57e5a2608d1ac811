/*
 * Bridges a GameEvent asset to a UnityEvent set in the inspector. The listener is registered only
 * while enabled, so a disabled listener ignores raises.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameEventListener : MonoBehaviour
{
    [Header("Evento sensible")]
    [Tooltip("Aquí se registrarán todos los eventos")]
    public GameEvent Event;

    [Header("Respuestas")]
    [Tooltip("Respuesta que se invocará cuando se active el evento")]
    public UnityEvent response;
    public bool RegisterResponse;

    private void OnEnable()
    {
        if(!Event){
            Debug.Log("No se a inidicado ningún evento en: "+ name);
        }else{
            Event.RegisterListener(this);
        }
    }
 
    private void OnDisable()
    {
        if(Event){
            Event.UnregisterListener (this);
        }
    }
    
    public void OnEventRaised()
    {
        // RegisterResponse only adds a log line; the response runs either way.
        if(RegisterResponse){
            Debug.Log("El evento: "+Event.name+" activo la respuesta: "+ response);
        }
        response.Invoke();
    }
}

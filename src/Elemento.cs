/*
 * Base for pickups the player collides with. On contact with a Jugador it runs Inicializar and
 * then Funcionalidad, destroys itself and raises its optional event.
 */
using UnityEngine;

public abstract class Elemento: MonoBehaviour
{
    Identificador myId;
    Identificador myParent;

    [Header("Evento")]
    public GameEvent evento; 

    //inicializa el comportamiento del jugador (ej: le incrementa la vida, le otorga una habilidad, etc).
    public abstract void Inicializar(Collision player);

    public abstract void Funcionalidad(Collision player);


    public Identificador GetId()
    {
        return myId;
    }

    public Identificador GetParent()
    {
        return myParent;
    }



    private void OnCollisionEnter(Collision other) {
        if(other.gameObject.GetComponent<Jugador>())
        {
            Pickup(other);
            if(evento!=null){
                evento.Raise();
            }
        } 
    }

    private void Pickup(Collision player)
    {
        Inicializar(player);
        Funcionalidad(player);
        // Destroy is deferred to the end of the frame, so the event is still raised afterwards and
        // Jugador's own collision handler can still find this component.
        Destroy(gameObject);
    }
}

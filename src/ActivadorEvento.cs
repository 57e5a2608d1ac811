/*
 * Raises a GameEvent once when the player enters this trigger. Clearing the field afterwards makes
 * later entries do nothing.
 */
using UnityEngine;

public class ActivadorEvento : MonoBehaviour
{
    public GameEvent evento;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.GetComponent<Jugador>() && evento != null)
        {
            evento.Raise();
            evento = null;
        }
    }
}

/*
 * Mouth element. Picking it up lets the player speak, and Jugador then fetches its AudioSource for
 * Left Shift.
 */
using UnityEngine;

public class Boca : Elemento
{
    AudioSource sound;
    public override void Inicializar(Collision player)
    {
        player.gameObject.GetComponent<Jugador>().SetPuedeHablar(true);
    }

    public override void Funcionalidad(Collision player)
    {
        
    }
}

/*
 * Eyes element. On pickup it adds incrementoRadioVision to the player's vision field, which widens
 * the player's light range by that amount.
 */
using UnityEngine;

public class Ojos : Elemento
{
    public float incrementoRadioVision;
    public override void Inicializar(Collision player)
    {
        player.gameObject.GetComponent<Jugador>().IncrementoRadioVision(incrementoRadioVision);
        print("Se realiza el incremento de campo de vision!");
    }

    public override void Funcionalidad(Collision player)
    {

    }
}

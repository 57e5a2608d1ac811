/*
 * Ears element: picking it up unpauses the global audio that SoundManager paused in Awake.
 */
using UnityEngine;

public class Oidos : Elemento
{
    public override void Inicializar(Collision player)
    {
        AudioListener.pause = false;
    }

    public override void Funcionalidad(Collision player)
    {
        
    }
}

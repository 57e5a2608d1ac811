/*
 * Contract for parts the player carries. Jugador calls Funcionalidad every frame, and calls
 * Reparar on repair and on respawn.
 */
using UnityEngine;

public interface Pieza 
{
    void Funcionalidad();
    void Reparar();
    void Desgaste();
    void ActivarEvento();
}

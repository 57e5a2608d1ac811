/*
 * Asset that holds one int. Jugador reads it as the scrap cost of a repair.
 */
using UnityEngine;
 
[CreateAssetMenu(menuName = "VarInt")]
 
public class VarInt : ScriptableObject
{
    public int valor;
}

/*
 * Asset that carries only a description. Elemento returns two of these as its id and parent.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Id")]
public class Identificador: ScriptableObject
{
    public string description;
}

/*
 * Asset that holds one float so several objects can share the value.
 */
using UnityEngine;
 
[CreateAssetMenu(menuName = "VarFloat")]
 
public class VarFloat : ScriptableObject
{
    public float valor;
}

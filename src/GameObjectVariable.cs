/*
 * Asset that holds one GameObject reference. RegistroGameObject writes it and Roboroach reads it.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameObject")]
public class GameObjectVariable : ScriptableObject
{
    public GameObject valor;
}

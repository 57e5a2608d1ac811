/*
 * One line of a dialogue chain: its text, style, seconds shown, the next line, and an optional
 * event that ends the chain.
 */
using UnityEngine;

[CreateAssetMenu(menuName ="Dialogo")]
public class Dialogo : ScriptableObject
{
    public string descripcion;
    [TextArea(10,14)]
    public string texto;
    public bool italica;
    public Dialogo siguiente;
    public GameEvent evento;
    public float duracion = 5;
}

using UnityEngine;

public class Chatarra : MonoBehaviour
{
    /// <summary>
    /// Added to Jugador.chatarraActual when the player touches this object.
    /// </summary>
    public int valor;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Actualizar(int valorActualizado)
    {
        valor = valorActualizado;
    }
}

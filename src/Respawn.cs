/*
 * Checkpoint. Entering it makes it Manager's last respawn and raises its event once. Respawnear
 * later puts the player and the camera back here.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    [SerializeField]private Vector3 posicion;
    public MoverCamara escenario;

    [Header("Eventos")]
    public GameEvent evento;

    // Start is called before the first frame update
    void Start()
    {
        // The height is fixed at 1, so a checkpoint at (4, 0, -2) respawns the player at (4, 1,
        // -2).
        posicion = new Vector3(transform.position.x,1f,transform.position.z);
    }

    private void OnTriggerEnter(Collider collider) {
        if(collider.GetComponent<Jugador>()){
            // This runs on every entry, even after the one-shot event is spent.
            Manager.ActualizarRespawn(this);
            if(evento!=null){
                evento.Raise();
                evento = null;
            }
        }
    }

    public void Respawnear(Jugador jugador)
    {
        //cambio de posicion
        jugador.transform.position = posicion;

        //cambio de camara
        Camera.main.transform.position=escenario.transform.position+escenario.offset;

    }
}

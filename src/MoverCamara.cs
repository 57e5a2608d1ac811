/*
 * Moves the main camera to this trigger's position plus offset when the player enters. Respawn
 * reuses the same offset.
 */
using UnityEngine;

public class MoverCamara : MonoBehaviour
{
    public Vector3 offset;
    private void OnTriggerEnter(Collider collider) {
        if(collider.GetComponent<Jugador>()){
            Camera.main.transform.position = transform.position+offset;
        }
    }
}

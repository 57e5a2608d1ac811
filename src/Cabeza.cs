/*
 * Head piece with a limited number of ray attacks. Jugador calls Funcionalidad every frame for
 * each carried piece. Here that grows the vision range while eyes are set, then checks for an
 * attack. Each Space press with uses left plays the player's particles, sphere-casts forward,
 * damages a Roboroach if one is hit and spends one use. Reparar refills the uses, and the screw
 * image shows the uses left through SpritesTornillo[numUsos-1].
 */
using UnityEngine.UI;
using UnityEngine;

public class Cabeza : MonoBehaviour,Pieza
{
    Elemento[] elementos;

    public int costeReparacion;
    public int numUsos;
    public int numMaxUsos = 3;
    bool tieneOjos;
    bool tieneOidos;
    float rangoVision;
    public float incrementoRangoVision;
    public float alcanceRasho=3;
    public LayerMask capas;
    [Header("Sprites del Tornillo")]
    public Sprite[] SpritesTornillo;
    public Image TornilloUI;

    [Header("Eventos")]
    public GameEvent evento;

    public void Funcionalidad()
    {
        if(tieneOjos)
        {
            // This is added every frame while tieneOjos is set, so the range keeps growing over
            // time.
            rangoVision += incrementoRangoVision;
        }
        Ataque();
    }

    public void Reparar()
    {
        numUsos = numMaxUsos;
        // With numMaxUsos 3 this shows sprite index 2, so the array needs numMaxUsos entries.
        TornilloUI.sprite = SpritesTornillo[numUsos-1];
    }

    public void Desgaste()
    {
        numUsos--;
        // When uses reach 0 the image is not updated and keeps sprite index 0.
        if(numUsos<1){
            numUsos = 0;
        }else{
            TornilloUI.sprite = SpritesTornillo[numUsos-1];
        }
    }

    public void setTieneOjos(bool tieneOjos){
        this.tieneOjos=tieneOjos;
    }

    public void setTieneOidos(bool tieneOidos){
        this.tieneOidos=tieneOidos;
    }

    public float getRangoVision(){
        return rangoVision;
    }
    
    public bool getOjos(){
        return tieneOjos;
    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawRay(transform.position,transform.forward*alcanceRasho);
    }

    private void Ataque()
    {
        if(Input.GetKeyDown(KeyCode.Space) && numUsos > 0){
            Jugador.lanzarRasho();
            RaycastHit hit;
            // A sphere of radius 0.5 is swept forward up to alcanceRasho, only against the capas
            // layers. The use is spent whether or not anything is hit.
            if(Physics.SphereCast(transform.position,.5f,transform.forward,out hit,alcanceRasho,capas)){
                Debug.Log(hit.transform.name);
                Roboroach r = hit.transform.GetComponent<Roboroach>();
                if(r){
                    r.ReducirVida(1);
                }
            }

            Desgaste();
        }
    }

    public void ActivarEvento(){
        evento.Raise();
    }

}

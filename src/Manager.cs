/*
 * Owns pause and game-over state through Time.timeScale. It keeps the last checkpoint in a static
 * field, so any script can reach it without a Manager reference. Escape toggles pause each frame,
 * and GameOver stops time and shows the end menu.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    /// <summary>
    /// Static, so every Manager shares it. It changes only through ActualizarRespawn.
    /// </summary>
    static Respawn ultimoRespawn;
    
    public GameObject menuPausa;
    public GameObject menuFinJuego;

    public bool pausa;
    public bool gameOver;

    private void Start() {
        desactivarPausa();
        gameOver = false;
    }
    private void Update() {
        logicaPausa();
    }

    public static Respawn GetUltimoRespawn()
    {
        return ultimoRespawn;
    }
    
    public static void ActualizarRespawn(Respawn nuevo)
    {
        ultimoRespawn = nuevo;
        print("Nuevo Respawn"+ultimoRespawn.transform.name);
    }
    public void logicaPausa(){
        if(Input.GetKeyDown(KeyCode.Escape)){
            // During game over Escape does nothing, so time stays stopped behind the end menu.
            if(!pausa && !gameOver){
                //juego no está pausado
                activarPausa();
            }else if(pausa){
                //está pausado
                desactivarPausa();
            }
        }
    }

    public void inicializar(){
        desactivarPausa();
    }

    public void activarPausa(){
        // timeScale 0 halts FixedUpdate and scaled waits, while Update keeps running so Escape can
        // still unpause.
        Time.timeScale = 0;
        pausa = true;
        menuPausa.SetActive(true);
    }

    public void desactivarPausa(){
        Time.timeScale = 1;
        pausa = false;
        menuPausa.SetActive(false);
    }

    public void GameOver(){
        gameOver=true;
        // desactivarPausa puts timeScale back to 1, so the stop has to come after this call.
        desactivarPausa();
        Time.timeScale = 0;
        menuFinJuego.SetActive(true);
    }
}

/*
 * Shows Dialogo assets one at a time in a text box. flujoDialogo starts a chain and replaces any
 * chain already running. Each link waits its duracion, then raises its event and stops, moves on
 * to siguiente, or hides the box at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Soliloquio : MonoBehaviour
{
    public Text componenteTexto;
    public GameObject imagenFondo;
    Coroutine corrutinaActual;
    public void flujoDialogo(Dialogo dialogo)
    {
        if(corrutinaActual==null){
            corrutinaActual  =  StartCoroutine(avanzarDialogo(dialogo));
        }else{
            // corrutinaActual is updated to each new link, so stopping it ends the chain that is
            // running now.
            StopCoroutine(corrutinaActual);
            corrutinaActual  =  StartCoroutine(avanzarDialogo(dialogo));
        }
        
    }

    public IEnumerator avanzarDialogo(Dialogo dialogo){


        componenteTexto.text = dialogo.texto;
        imagenFondo.SetActive(true);
        
        if(dialogo.italica){
            componenteTexto.fontStyle = FontStyle.Italic;
        }else{
            componenteTexto.fontStyle = FontStyle.Normal;
        }
        
        // This uses scaled time, so a pause holds the text on screen. A 5 s line followed by a 3 s
        // line, neither with an event, hides the box after 8 s.
        yield return new WaitForSeconds(dialogo.duracion);
        if(dialogo.evento!=null){
            dialogo.evento.Raise();
            // This returns without calling limpiar, so the text stays shown and siguiente is
            // ignored.
            yield break;
        }
        if(dialogo.siguiente!=null){
            Debug.Log(dialogo.siguiente.name);
            corrutinaActual = StartCoroutine(avanzarDialogo(dialogo.siguiente));
        }else{
            limpiar();
        }
    }

    public void limpiar(){
        componenteTexto.text = "";
        imagenFondo.SetActive(false);
    }
}

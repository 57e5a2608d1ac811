/*
 * Exercises the menus, dialogues, game events, end goal and pause by playing the level through
 * Partida. Jugar starts the game again and Seguir keeps playing in the same scene. Both return all
 * output printed since the last Jugar, so assertions can match ordered runs of printed lines. The
 * tests share Unity's global state, such as GameObject.Find results and Time.timeScale, and read
 * it right after the lines that changed it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Partida;

public class MenusYEventosTests
{
    [Fact]
    public void ElSoliloquioEncadenaSusDialogosYUnoNuevoLoSustituye()
    {
        var salida = Jugar("click:Jugar", "", "99");
        Assert.Contains("Dialogo: text Intro1\nDialogo: fontStyle Italic", salida);
        Assert.True(GameObject.Find("Fondo").activeSelf);
        Assert.Contains("Dialogo: text Intro2\nDialogo: fontStyle Normal", Seguir(""));
        // The "100" line ends the second dialogue, which clears the text and hides Fondo in that
        // order.
        Assert.Contains("Dialogo: text \nFondo: hidden", Seguir("100"));

        // Reaching the head piece starts its own dialogue in place of the monologue, so Intro2 is
        // never printed. By the end the Cabeza text has also been cleared.
        salida = Jugar("click:Jugar", "", "80 Horizontal=1", "150");
        Assert.Contains("Dialogo: text Cabeza", salida);
        Assert.DoesNotContain("Intro2", salida);
        Assert.Equal("", En<Text>("Dialogo").text);
    }

    /// <summary>
    /// Builds a listener on a new GameObject for the given event, with a fresh UnityEvent response
    /// that calls the action. A null event is used to check the warning for a listener that has no
    /// event.
    /// </summary>
    static GameEventListener Oyente(string nombre, GameEvent evento, UnityAction respuesta)
    {
        var oyente = new GameObject(nombre).AddComponent<GameEventListener>();
        oyente.Event = evento;
        oyente.response = new UnityEvent();
        oyente.response.AddListener(respuesta);
        return oyente;
    }

    [Fact]
    public void LosEventosRegistranUnaVezAvisanATodosYElDelRespawnSaltaSoloUnaVez()
    {
        Jugar("click:Jugar", "Escape", "click:Reiniciar");
        int veces = 0;
        var evento = ScriptableObject.CreateInstance<GameEvent>();
        // The weights 1, 10 and 100 make the final total show which listeners ran and how often.
        // For example, 11 means Uno and Otro ran once each and SinEvento never ran.
        var uno = Oyente("Uno", evento, () => veces++);
        var otro = Oyente("Otro", evento, () => veces += 10);
        Oyente("SinEvento", null, () => veces += 100);
        En<Respawn>("Respawn").evento = evento;

        var salida = Seguir("", "30 Horizontal=1", "40 Horizontal=-1", "40 Horizontal=1");
        Assert.Contains("No se a inidicado ningún evento en: SinEvento", salida);
        // The respawn is announced twice across the back-and-forth walk, yet the total of 11 shows
        // the event was raised only once.
        Assert.Equal(2, Regex.Matches(salida, "Nuevo Respawn").Count);
        Assert.Equal(11, veces);
        Assert.Single(En<Jugador>("Robot").eventoInicial.eventListeners);

        // A repeated registration only prints the warning and adds nothing. Deactivating Otro's
        // object then removes it from the list.
        evento.RegisterListener(uno);
        Assert.EndsWith("Este evento ya está registrado\n", Seguir());
        otro.gameObject.SetActive(false);
        Assert.Equal(new[] { uno }, evento.eventListeners);
    }

    [Fact]
    public void LaMetaTerminaElNivelUnaSolaVez()
    {
        // Out of the goal and back in before the end menu comes up.
        var salida = Jugar("click:Jugar", "", "165 Horizontal=1", "Space", "88 Horizontal=1", "20 Horizontal=-1", "55 Horizontal=1");
        // Re-entering the goal must not show the final dialogue a second time.
        Assert.Single(Regex.Matches(salida, "Dialogo: text Final\nFondo: shown"));
        Assert.Contains("MenuFin: shown", salida);
        Assert.Equal("Final", En<Text>("Dialogo").text);
        var posicion = Posicion("Robot");
        Seguir("20 Horizontal=1");
        Assert.Equal(posicion, Posicion("Robot"));

        // Escape on the end screen neither resumes time nor hides MenuFin.
        Seguir("Escape", "20 Horizontal=1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(posicion, Posicion("Robot"));
        Assert.True(GameObject.Find("MenuFin").activeSelf);
    }

    [Fact]
    public void LaPausaDetieneElTiempoHastaEscapeOContinuar()
    {
        Jugar("click:Jugar", "", "10 Horizontal=1", "Escape");
        Assert.NotNull(GameObject.Find("MenuPausa"));
        var posicion = Posicion("Robot");
        // While paused, 150 steps move neither the robot nor the dialogue.
        Seguir("150 Horizontal=1");
        Assert.Equal(posicion, Posicion("Robot"));
        Assert.Equal("Intro1", En<Text>("Dialogo").text);

        Seguir("Escape", "10 Horizontal=1");
        Assert.Null(GameObject.Find("MenuPausa"));
        Assert.NotEqual(posicion, Posicion("Robot"));
        // The Continuar button closes the pause menu just as Escape does, and it also restores
        // timeScale to 1.
        Seguir("Escape", "click:Continuar");
        Assert.Null(GameObject.Find("MenuPausa"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LosBotonesCambianDeEscenaYSalen()
    {
        Jugar("click:Jugar", "", "60 Horizontal=1", "click:Menu");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        // Reiniciar reloads the level, so scrap goes back to 0 and the robot stays near its start.
        Seguir("Escape", "click:Reiniciar", "", "20 Horizontal=1");
        Assert.Equal(0, En<Jugador>("Robot").chatarraActual);
        Assert.InRange(Posicion("Robot").x, 1, 2);

        Seguir("Escape", "click:Menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        // Salir prints its message and raises Application.quitting.
        Assert.Contains("Salidose", Seguir("click:Salir"));
        Assert.True(Application.quitting);
    }
}

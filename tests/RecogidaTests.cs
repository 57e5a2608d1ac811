/*
 * Checks pickups while walking right through the level. Scrap raises the counter and sets the last
 * respawn, and the camera follows the zones. The head piece passes to the robot with its HUD
 * sprites. Collecting every element triggers voice, range and the closing of the count.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partida;

public class RecogidaTests
{
    [Fact]
    public void LaChatarraSeSumaYLasZonasYElPuntoDeRespawnSeActivan()
    {
        var salida = Jugar("click:Jugar", "", "60 Horizontal=1");
        // The HUD goes from 2 to 3 as the pickup is counted, and the new total is printed between
        // the two updates.
        Assert.Contains("Chatarra: text 2\nChatarra actual: 3\nChatarra: text 3", salida);
        Assert.Equal(3, En<Jugador>("Robot").chatarraActual);
        Assert.Same(En<Respawn>("Respawn"), Manager.GetUltimoRespawn());
        // The camera moves to a second fixed position after the robot walks further right.
        Assert.Equal(new Vector3(1, 10, -8), Posicion("Camara"));
        Seguir("120 Horizontal=1");
        Assert.Equal(new Vector3(15, 10, -8), Posicion("Camara"));
    }

    [Fact]
    public void LaPiezaCabezaPasaAlRobotConSusUsosYActualizaElHud()
    {
        var salida = Jugar("click:Jugar", "", "80 Horizontal=1");
        Assert.Contains("Dialogo: text Cabeza", salida);
        Assert.Contains("Nueva pieza!", salida);
        Assert.Equal(3, En<Cabeza>("Robot").numUsos);
        Assert.Null(GameObject.Find("PiezaCabeza"));
        // The four HUD images take the sprites shown right after the head is picked up.
        Assert.Equal("cabeza0", En<Image>("Cabeza").sprite.name);
        Assert.Equal("tornillo2", En<Image>("Tornillo").sprite.name);
        Assert.Equal("desgaste3", En<Image>("Desgaste").sprite.name);
        Assert.Equal("progreso1", En<Image>("Progreso").sprite.name);
    }

    [Fact]
    public void LosElementosDanVozVistaYOidoYCierranLaCuenta()
    {
        var salida = Jugar("click:Jugar", "", "100 Horizontal=1", "LeftShift");
        Assert.Contains("Dialogo: text Boca", salida);
        // With only Boca collected, pressing LeftShift prints the requirement and plays no voice.
        Assert.Contains("Debe hablar", salida);
        Assert.DoesNotContain("plays voz", salida);
        Assert.Equal(2, En<Jugador>("Robot").numElementos);

        salida = Seguir("50 Horizontal=1", "5 LeftShift");
        Assert.Contains("Robot: range 4", salida);
        // After the last element, the head sprite changes before the completion message, and the
        // element count resets to 0.
        Assert.Contains("Cabeza: sprite cabeza3\nTodos los elmementos recogidos", salida);
        Assert.Single(Regex.Matches(salida, "Robot: plays voz"));
        Assert.Equal(0, En<Jugador>("Robot").numElementos);
        Assert.Null(GameObject.Find("Boca") ?? GameObject.Find("Ojos") ?? GameObject.Find("Oidos"));
    }
}

/*
 * Checks combat in the level through typed input lines: the robot's attack killing the roach and
 * spending uses, the roach's hit draining energy, death with or without a repaired respawn, and
 * repair with scrap. Each test starts with Jugar lines, goes on with Seguir, and then asserts on
 * printed output and on component state.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Partida;

public class CombateTests
{
    [Fact]
    public void ElAtaqueMataALaCucarachaQueDejaChatarraYGastaUnUsoPorPulsacion()
    {
        var salida = Jugar("click:Jugar", "", "Space");
        Assert.DoesNotContain("particles play", salida);

        salida = Seguir("165 Horizontal=1", "Space");
        Assert.EndsWith("Robot: particles play\nCucaracha\nTornillo: sprite tornillo1\n", salida.Remove(salida.LastIndexOf("frame")));
        Assert.Null(GameObject.Find("Cucaracha"));
        Seguir("50 Horizontal=1");
        // 6 is the pieces at x 4 and 5.5 (worth 2 and 1) plus the roach's drop worth 3.
        Assert.Equal(6, En<Jugador>("Robot").chatarraActual);

        // Empty lines between presses release Space, so each of the three presses counts as a new
        // key-down.
        salida = Seguir("Space", "", "Space", "", "Space");
        Assert.Equal(3, Regex.Matches(salida, "Robot: particles play").Count);
        Assert.Equal(0, En<Cabeza>("Robot").numUsos);
    }

    [Fact]
    public void ElGolpeDeLaCucarachaQuitaEnergiaYDaInmunidad()
    {
        Jugar("click:Jugar", "", "170 Horizontal=1");
        var jugador = En<Jugador>("Robot");
        while (jugador.energia == 3) Seguir("");
        Assert.True(En<Roboroach>("Cucaracha").atacando);
        Assert.Contains("Energia: value 2\nCucaracha: particles play", Seguir());
        Assert.InRange(Vector3.Distance(Posicion("Robot"), Posicion("Cucaracha")), 0, 1);

        // These frame counts are exact: after 74 more frames the robot's collider is still off,
        // one frame later it is back, and energy drops only on the frame after that.
        Seguir("74");
        Assert.False(En<CapsuleCollider>("Robot").enabled);
        Assert.Equal(2, jugador.energia);
        Seguir("");
        Assert.True(En<CapsuleCollider>("Robot").enabled);
        Assert.Equal(2, jugador.energia);
        Seguir("");
        Assert.Equal(1, jugador.energia);
    }

    [Fact]
    public void AlMorirVuelveAlUltimoRespawnReparadoOSeQuedaSinEl()
    {
        var salida = Jugar("click:Jugar", "", "170 Horizontal=1", "Horizontal=-1", "Space", "300");
        Assert.Contains("Energia: value 0\nTornillo: sprite tornillo2\nEnergia: value 3", salida);
        // Respawn stands at (2.5, 1, 0), and ZonaA at (1, 1, 0) plus the offset (0, 9, -8) gives
        // the camera's (1, 10, -8).
        Assert.Equal(new Vector3(2.5f, 1, 0), Posicion("Robot"));
        Assert.Equal(new Vector3(1, 10, -8), Posicion("Camara"));
        Assert.Equal(3, En<Cabeza>("Robot").numUsos);
        Assert.False(En<Roboroach>("Cucaracha").atacando);

        salida = Jugar("click:Jugar", "", "12 Vertical=1", "170 Horizontal=1", "300");
        Assert.Contains("Energia: value 0\nNo hay punto de respawn\nEnergia: value 3", salida);
        Assert.True(Posicion("Robot").x > 15);
    }

    [Fact]
    public void ReparaConChatarraSuficienteYMuestraLaNuevaCuenta()
    {
        var salida = Jugar("click:Jugar", "", "R", "80 Horizontal=1", "Space", "R");
        Assert.Contains("Reparacion exitosa. Nivel de chatarra =1\nChatarra: text 1", salida);
        Assert.Equal(3, En<Cabeza>("Robot").numUsos);

        salida = Seguir("", "R");
        Assert.Single(Regex.Matches(salida, "Reparacion exitosa"));
        Assert.Equal(1, En<Jugador>("Robot").chatarraActual);
    }
}

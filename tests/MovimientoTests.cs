/*
 * Checks that the robot reaches a top speed of 5 along one axis and diagonally alike. It turns to
 * face its input and then stops without input while keeping its heading.
 */
using UnityEngine;
using Xunit;
using static Partida;

public class MovimientoTests
{
    [Fact]
    public void ElRobotAceleraHastaSuMaximoGiraYFrenaSinPerderSuRumbo()
    {
        var salida = Jugar("click:Jugar", "", "50 Horizontal=1");
        Assert.Contains(" Nivel robot", salida);
        Assert.Contains("Energia: value 3", salida);
        Assert.Contains("Dialogo: text Intro1", salida);
        Assert.Equal(5f, En<Rigidbody>("Robot").velocity.x, 3);
        Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Robot").transform.forward);

        Jugar("click:Jugar", "", "20 Horizontal=1 Vertical=1");
        // Magnitude 5 on the diagonal shows the speed cap applies to the combined vector.
        Assert.Equal(5f, En<Rigidbody>("Robot").velocity.magnitude, 2);
        Seguir("50");
        // With no input the robot comes to a full stop and still faces the diagonal.
        Assert.Equal(new Vector3(), En<Rigidbody>("Robot").velocity);
        Assert.Equal(new Vector3(1, 0, 1).normalized, GameObject.Find("Robot").transform.forward);
    }
}

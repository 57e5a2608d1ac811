using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes from the menu with input lines, as a player would, and returns what was printed.
static class Partida
{
    static StringWriter salida;

    public static string Jugar(params string[] lineas)
    {
        Console.SetOut(salida = new StringWriter());
        Program.Start();
        return Seguir(lineas);
    }

    // Plays on in the same scene; returns all that was printed since Jugar.
    public static string Seguir(params string[] lineas)
    {
        foreach (var linea in lineas) salida.WriteLine(Program.Line(linea));
        return salida.ToString();
    }

    public static T En<T>(string objeto) => GameObject.Find(objeto).GetComponent<T>();
    public static Vector3 Posicion(string objeto) => GameObject.Find(objeto).transform.position;
}

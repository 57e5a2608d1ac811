using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes from the menu with input lines, as a player would, and returns what was printed.
static class Partida
{
    public static string Jugar(params string[] lineas)
    {
        var salida = new StringWriter();
        Console.SetOut(salida);
        Program.Start();
        foreach (var linea in lineas) salida.WriteLine(Program.Line(linea));
        return salida.ToString();
    }

    public static T En<T>(string objeto) => GameObject.Find(objeto).GetComponent<T>();
    public static Vector3 Posicion(string objeto) => GameObject.Find(objeto).transform.position;
}

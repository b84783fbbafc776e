using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// El juego guarda estado en campos estaticos y en PlayerPrefs: las pruebas van una tras otra
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Partida
{
    // Abre el juego como al arrancarlo con un archivo de PlayerPrefs nuevo, en el nivel dado, y corre el primer fotograma
    public static Escena Nueva(bool gyro = false, int nivel = 0, bool controlador = true)
    {
        // Each scene gets its own new PlayerPrefs file, so values saved by earlier tests are not
        // read back.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        // These statics outlive a scene, so every one the tests depend on is reset here.
        cachepok.levelpok = nivel;
        cachepok.highscore = cachepok.bolamayor = 0;
        cachepok.pokmayor = 5;
        cachepok.modogyro = gyro;
        touchball.menuabierto = false;
        ganarpremios.gameover = ganarpremios.ganarbola = ganarpremios.subenivel = false;
        Escena escena = new Escena(controlador);
        // One frame runs before returning, because tests read the texts straight away.
        escena.Esperar(Escena.paso);
        return escena;
    }

    // El programa de ejemplo, como lo arranca el jugador, con sus ordenes; devuelve lo que escribe
    public static string[] Jugar(string prefs, string ordenes)
    {
        ProcessStartInfo inicio = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        inicio.Environment["PLAYERPREFS_FILE"] = prefs;
        using Process juego = Process.Start(inicio);
        juego.StandardInput.Write(ordenes);
        // Closing input ends the orders. Reading to the end before WaitForExit keeps a full output
        // pipe from blocking both sides.
        juego.StandardInput.Close();
        string salida = juego.StandardOutput.ReadToEnd();
        juego.WaitForExit();
        return salida.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    public static StringWriter Salida()
    {
        StringWriter salida = new StringWriter();
        // Redirects the process-wide console for the rest of the test, which is where
        // Motor.Pedido's lines are caught.
        Console.SetOut(salida);
        return salida;
    }

    public static string Texto(GameObject objeto) => objeto.GetComponent<Text>().text;

    public static int Indice(Escena escena) => Array.IndexOf(escena.cuerpo.pokemonactivo, escena.Dragon);

    // Un lanzamiento recto que caza al dragon, y la espera hasta que aparece el siguiente
    public static void Cazar(Escena escena)
    {
        escena.Lanzar(0, 300);
        escena.Esperar(2.5f);
    }

    // La bola suelta dentro del dragon, a la altura dada, y un fotograma mas para que vuelva a la mano
    public static void Tocar(Escena escena, float altura)
    {
        Vector3 dragon = escena.Dragon.transform.position;
        escena.bola.transform.position = new Vector3(dragon.x, altura, dragon.z);
        // Removes every constraint on the ball so it is free to fall.
        escena.bola.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        // Two frames: one for the hit and one for the ball to return to the hand.
        escena.Esperar(2 * Escena.paso);
    }
}

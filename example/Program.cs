using System;
using System.Globalization;

// Hace la parte de Unity: arma la escena, arranca el juego y corre los fotogramas a paso fijo,
// con las ordenes del jugador leidas de la entrada, una por linea:
//   wait S | flick DX DY | turn GRADOS | press METODO
// "--gyro" al arrancar pone el modo giroscopio, como lo haria el menu del juego.
public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        cachepok.modogyro = Array.IndexOf(args, "--gyro") >= 0;
        Escena escena = new Escena();
        escena.Esperar(Escena.paso);
        Console.WriteLine(escena.Estado());
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0) continue;
            float[] numeros = new float[partes.Length - 1];
            bool validos = true;
            for (int i = 1; i < partes.Length; i++)
                validos &= float.TryParse(partes[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numeros[i - 1]);
            string orden = partes[0] + "/" + numeros.Length;
            if (orden == "press/1")
            {
                if (!escena.Pulsar(partes[1]))
                {
                    Console.WriteLine("no hay boton " + partes[1]);
                    continue;
                }
            }
            else if (orden != "wait/1" && orden != "flick/2" && orden != "turn/1")
            {
                Console.WriteLine("orden desconocida: " + linea);
                continue;
            }
            else if (!validos)
            {
                Console.WriteLine("numero no valido: " + linea);
                continue;
            }
            else if (partes[0] == "wait") escena.Esperar(numeros[0]);
            else if (partes[0] == "flick") escena.Lanzar(numeros[0], numeros[1]);
            else escena.Girar(numeros[0]);
            Console.WriteLine(escena.Estado());
        }
    }
}

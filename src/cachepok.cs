/*
 * Holds the game's state in static fields, so all code reads and writes the same values; levelpok
 * and highscore start from their saved PlayerPrefs keys, or 0 when missing, once the class is
 * first used.
 */
using System;
using UnityEngine;

public class cachepok : MonoBehaviour
{
    // Estado de la partida, compartido por todos los scripts
    public static int levelpok = PlayerPrefs.GetInt("levelpok", 0);
    public static int highscore = PlayerPrefs.GetInt("highscore", 0);
    public static int tiempopartida;
    public static int contadormaxlevel;
    public static int porcentajedistancialevel;
    public static int bolamayor = 0;
    public static int pokmayor = 5;
    public static int dragmax = 52;
    /// <summary>
    /// Program.Main sets this from the --gyro start-up argument.
    /// </summary>
    public static bool modogyro;

    // Coleccion de dragones, la rellena movcuerpo
    public static int[] dragonId;
    public static int[] numberget;
    public static int[] potencia;
    public static int[] potenciatotal;
    public static String[] tipocomida;
    public static String[] tipohabitat;
    public static String[] dragonname;
    public static String[] alimentacion;
    public static String[] habitat;
}

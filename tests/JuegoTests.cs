/*
 * Plays whole rounds through Escena and checks what the player sees. Each test starts from Nueva,
 * which gives a fresh PlayerPrefs file, reset statics and one frame. Time then moves in fixed
 * steps, and the tests check texts, transforms, cachepok statics, PlayerPrefs and the service
 * lines printed to a captured console. The tests run one after another because they share static
 * game state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partida;

// Lo que hace el jugador, con la escena del ejemplo
public class JuegoTests
{
    [Fact]
    public void Ronda_empieza_con_cuenta_atras_y_un_dragon()
    {
        Escena e = Nueva();
        // The expected start values are countdown 18, record 0, level 0 and 5 remaining, with a
        // dragon that is still scaled below 0.1.
        Assert.Equal(new[] { "18", "0", "0", "5" }, new[] { e.bola.cuentaatras.text, e.bola.texth.text, e.bola.nivelpantalla.text, Texto(e.bola.pokemonsmaxlevel) });
        Assert.True(e.Dragon.transform.localScale.x < 0.1f);
        List<string> avisos = new List<string>();
        // Ninety frames make 3 s. Only changes of informa are recorded, giving 3, 2, 1, "G O", and
        // the countdown falls from 18 to 15.
        for (int i = 0; i < 90; i++)
        {
            if (avisos.LastOrDefault() != e.bola.informa.text) avisos.Add(e.bola.informa.text);
            e.Esperar(Escena.paso);
        }
        Assert.Equal(new[] { "3", "2", "1", "G O" }, avisos);
        Assert.Equal("15", e.bola.cuentaatras.text);
        GameObject dragon = e.Dragon;
        Assert.Equal(dragon.name, e.cuerpo.nombrepok.GetComponent<TextMesh>().text);
        // After this, the dragon has grown to full scale at z = 2.
        Assert.Equal(1f, dragon.transform.localScale.x, 3);
        Assert.Equal(2f, dragon.transform.position.z, 3);
        Assert.InRange(dragon.transform.position.x, -0.3f, 0.3f);
    }

    [Fact]
    public void Lanzamiento_solo_tras_G_O_y_la_bola_vuelve()
    {
        Escena e = Nueva();
        Vector3 enmano = e.bola.transform.position;
        // A flick during the countdown leaves the ball in hand.
        e.Lanzar(0, 300);
        e.Esperar(0.2f);
        Assert.Equal(enmano, e.bola.transform.position);
        e.Esperar(3);
        // A 30 px flick after "G O" still does not throw.
        e.Lanzar(0, 30);
        e.Esperar(0.2f);
        Assert.Equal(enmano, e.bola.transform.position);
        // A sideways flick goes past x = 5 within one second, misses, and the ball returns to hand
        // with the record still 0.
        e.Lanzar(600, 100);
        float maxx = 0;
        for (int i = 0; i < 30; i++)
        {
            maxx = Math.Max(maxx, e.bola.transform.position.x);
            e.Esperar(Escena.paso);
        }
        Assert.True(maxx > 5);
        Assert.Equal(enmano, e.bola.transform.position);
        Assert.Equal("0", e.bola.texth.text);
    }

    [Fact]
    public void Acierto_suma_y_cambia_de_dragon()
    {
        Escena e = Nueva();
        e.Esperar(3);
        // The index is taken before the hit because Dragon changes once the next dragon appears.
        int k = Indice(e);
        e.Lanzar(0, 300);
        e.Esperar(0.3f);
        // One straight hit gives record 3, remaining 2 and a "+3" floating text.
        Assert.Equal(new[] { "3", "2", "+3" }, new[] { e.bola.texth.text, Texto(e.bola.pokemonsmaxlevel), e.bola.textoquesube.GetComponent<TextMesh>().text });
        Assert.Equal((3, 1), (cachepok.potencia[k], cachepok.numberget[k]));
        Assert.True(e.cuerpo.explosi.activeSelf);
        Assert.True(e.Dragon.transform.localScale.x < 1);
        // After 2.5 s, a different dragon is at full scale.
        e.Esperar(2.5f);
        Assert.NotEqual(k, Indice(e));
        Assert.Equal(1f, e.Dragon.transform.localScale.x, 3);
    }

    [Fact]
    public void Subir_de_nivel_guarda_y_el_menu_abre_el_siguiente()
    {
        Escena e = Nueva();
        StringWriter salida = Salida();
        e.Esperar(3);
        int k = Indice(e);
        // Two catches finish level 0.
        Cazar(e);
        Cazar(e);
        Assert.Equal("L E V E L   UP!", e.bola.informa.text);
        Assert.Equal(1, cachepok.levelpok);
        Assert.True(cachepok.highscore > 6);
        // The level, the record and the caught dragon's potencia are all saved to PlayerPrefs.
        Assert.Equal((1, cachepok.highscore, 3), (PlayerPrefs.GetInt("levelpok"), PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt("potencia_" + k)));
        Assert.True(ganarpremios.ganarbola);
        Assert.Contains("Social.ReportScore(" + cachepok.highscore + ", PLAY_GAMES_ID_01)", salida.ToString());
        Assert.Contains("Social.ReportScore(1, PLAY_GAMES_ID_12)", salida.ToString());
        // Closing the menu starts level 1 with 23 s and 10 remaining.
        e.Pulsar("cerrarmenu");
        Assert.Equal(new[] { "23", "1", "10" }, new[] { e.bola.cuentaatras.text, e.bola.nivelpantalla.text, Texto(e.bola.pokemonsmaxlevel) });
        Assert.Contains("IncrementEvent(PLAY_GAMES_ID_13, 1)", salida.ToString());
    }

    [Fact]
    public void Fin_de_partida_y_reinicio()
    {
        Escena e = Nueva();
        StringWriter salida = Salida();
        e.Esperar(3);
        Cazar(e);
        // 3 s, one catch of about 2.7 s and 13 more seconds pass the 18 s of the round, so the
        // countdown ends at 0.
        e.Esperar(13);
        Assert.Equal(("G A M E  O V E R", "0"), (e.bola.informa.text, e.bola.cuentaatras.text));
        Assert.Same(e.bola.audiogameover, e.bola.GetComponent<AudioSource>().clip);
        Assert.True(ganarpremios.gameover);
        Assert.Contains("Analytics.CustomEvent(GameOver, DragonesCazados=3, LevelGameOver=0, DragonesTotales=3)", salida.ToString());
        Vector3 enmano = e.bola.transform.position;
        // After game over, flicks are ignored.
        e.Lanzar(0, 300);
        e.Esperar(0.2f);
        Assert.Equal(enmano, e.bola.transform.position);
        // reiniciarpartida goes back to "3" and 18.
        e.Pulsar("reiniciarpartida");
        Assert.Equal(("3", "18"), (e.bola.informa.text, e.bola.cuentaatras.text));
    }

    [Fact]
    public void Menu_esconde_y_devuelve_la_partida()
    {
        Escena e = Nueva();
        e.Esperar(3);
        Vector3 sitio = e.Dragon.transform.position;
        // Opening the menu hides the main canvas, ball, target and dragon.
        e.Pulsar("abrirmenu");
        Assert.True(e.bola.menujuego.activeSelf);
        Assert.False(e.bola.canvaprincipal.activeSelf || e.bola.bolita.activeSelf || e.bola.diana.activeSelf || e.Dragon != null);
        // potencia is set while the menu is open, so closing the menu must save it.
        cachepok.potencia[0] = 7;
        e.Pulsar("cerrarmenu");
        Assert.False(e.bola.menujuego.activeSelf);
        Assert.True(e.bola.canvaprincipal.activeSelf && e.bola.bolita.activeSelf);
        Assert.Equal(sitio, e.Dragon.transform.position);
        Assert.Equal(7, PlayerPrefs.GetInt("potencia_0"));
        // The dragon returns to the same spot, and the countdown restarts.
        Assert.Equal(("3", "18"), (e.bola.informa.text, e.bola.cuentaatras.text));
        e.Pulsar("abrirmenu");
        cachepok.potencia[0] = 8;
        e.Pulsar("cerrarmenubola");
        Assert.False(e.bola.menujuego.activeSelf);
        Assert.True(e.bola.canvaprincipal.activeSelf);
        Assert.Equal(8, PlayerPrefs.GetInt("potencia_0"));
        // After cerrarmenubola, the countdown stays at 18 for 2 s.
        e.Esperar(2);
        Assert.Equal("18", e.bola.cuentaatras.text);
        // The menu also opens when the dragons have no DragonController.
        e = Nueva(controlador: false);
        e.Pulsar("abrirmenu");
        Assert.True(e.bola.menujuego.activeSelf);
    }

    [Fact]
    public void Botones_de_Google_Play()
    {
        Escena e = Nueva();
        StringWriter salida = Salida();
        foreach (string boton in new[] { "cargargoogleplay", "cargarlogros", "cargarpuntos", "cargaramigos" })
            Assert.True(e.Pulsar(boton));
        // Each of the four buttons prints exactly one service line, in the order pressed.
        string[] lineas = salida.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(4, lineas.Length);
        Assert.StartsWith("[servicio] Application.OpenURL(", lineas[0]);
        Assert.Contains("id=com.elbevo.dragongowx", lineas[0]);
        Assert.Equal("[servicio] Social.ShowAchievementsUI()", lineas[1]);
        Assert.Equal("[servicio] PlayGamesPlatform.ShowLeaderboardUI(PLAY_GAMES_ID_01)", lineas[2]);
        Assert.Equal("[servicio] Social.ShowLeaderboardUI()", lineas[3]);
    }

    [Fact]
    public void Coleccion_se_guarda_y_se_lee_al_volver()
    {
        string prefs = Path.GetTempFileName();
        // The first run of the example process: two straight catches 2.5 s apart after the
        // countdown, which reach level 1.
        Jugar(prefs, "wait 3\nflick 0 300\nwait 2.5\nflick 0 300\nwait 0.5\n");
        Dictionary<string, string> guardado = Guardado(prefs);
        Escena e = Nueva();
        for (int i = 0; i < cachepok.dragmax; i++)
            Assert.Equal((e.cuerpo.pokemonactivo[i].name, cachepok.potenciatotal[i].ToString()), (guardado["dragonname_" + i], guardado["potenciatotal_" + i]));
        // Exactly two slots were caught once, which means the two catches were different dragons.
        Assert.Equal(2, Enumerable.Range(0, cachepok.dragmax).Count(i => guardado["numberget_" + i] == "1"));
        Assert.Equal("1", guardado["levelpok"]);
        // The second run reads the same file. Its first status line shows level 1 and the saved
        // record.
        string[] otravez = Jugar(prefs, "press cerrarmenu\n");
        Assert.StartsWith("informa=3 | cuentaatras=23 | record=" + guardado["highscore"] + " | nivel=1 | quedan=10", otravez.First(l => l.StartsWith("informa")));
        // The per-dragon keys, the ones containing '_', do not change across the second run.
        Assert.Equal(guardado.Where(c => c.Key.Contains('_')), Guardado(prefs).Where(c => c.Key.Contains('_')));
    }

    /// <summary>
    /// Splits each line at '=' and keeps the first two parts. A repeated key makes ToDictionary
    /// throw.
    /// </summary>
    static Dictionary<string, string> Guardado(string prefs) =>
        File.ReadAllLines(prefs).ToDictionary(l => l.Split('=')[0], l => l.Split('=')[1]);

    [Fact]
    public void Modo_gyro_dragon_alrededor_y_radar()
    {
        Escena e = Nueva(gyro: true);
        // Gyro mode sets the round to 33 s.
        Assert.Equal("33", e.bola.cuentaatras.text);
        float rumbo = e.cuerpo.transform.rotation.eulerAngles.y;
        Vector3 dragon = e.Dragon.transform.position;
        // Atan2(x, z), converted to degrees and wrapped to 0–360, should equal the placer's yaw to
        // one decimal.
        Assert.Equal(rumbo, (MathF.Atan2(dragon.x, dragon.z) * Mathf.Rad2Deg + 360) % 360, 1);
        // The turns are relative: the camera first faces rumbo+120, then rumbo+60, then rumbo. The
        // radar speed goes 1, 1.2, 1.5 as the camera comes back toward the dragon.
        e.Girar(rumbo + 120);
        Assert.Equal(1f, e.radar.speed);
        e.Girar(-60);
        Assert.Equal(1.2f, e.radar.speed);
        e.Girar(-60);
        Assert.Equal(1.5f, e.radar.speed);
        Assert.Equal(40f, e.radar.transform.localPosition.y, 1);
        e.Esperar(3);
        e.Lanzar(0, 300);
        e.Esperar(0.3f);
        Assert.Equal("3", e.bola.texth.text);
    }

    [Fact]
    public void Radar_parpadea_y_cada_punto_late_el_record()
    {
        Escena e = Nueva();
        List<float> luz = new List<float>();
        // Over 3 s the alpha both falls and rises by more than 0.03 in single frames, but never
        // changes by more than 0.1 per frame.
        for (int i = 0; i < 90; i++)
        {
            e.Esperar(Escena.paso);
            luz.Add(e.radar.GetComponent<Image>().color.a);
        }
        Assert.True(luz.Max() > 0.9f && luz.Min() < 0.3f);
        Assert.Contains(Enumerable.Range(1, luz.Count - 1), i => luz[i] < luz[i - 1] - 0.03f);
        Assert.Contains(Enumerable.Range(1, luz.Count - 1), i => luz[i] > luz[i - 1] + 0.03f);
        Assert.All(Enumerable.Range(1, luz.Count - 1), i => Assert.InRange(luz[i] - luz[i - 1], -0.1f, 0.1f));
        Transform record = e.bola.texth.transform;
        e.Lanzar(0, 300);
        List<float> escala = new List<float>();
        for (int i = 0; i < 45; i++)
        {
            e.Esperar(Escena.paso);
            escala.Add(record.localScale.x);
        }
        Assert.Equal("3", e.bola.texth.text);
        // The record pulse passes 1.25 and settles: frame 30 already equals frame 45.
        Assert.True(escala.Max() > 1.25f);
        Assert.Equal(escala[30], escala.Last());
    }
}

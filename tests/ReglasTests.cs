/*
 * Checks the rules the game rests on by forcing cases through cachepok statics after Nueva. Such
 * cases include scoring by drop height with a potencia cap, catches counted on the visible dragon,
 * time and goal per level, the collection tables, level-up prizes and the bounds of the pulse
 * scales. contadormaxlevel is often raised to 100 so that no level-up interrupts the hits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partida;

// Las reglas en las que descansa el juego
public class ReglasTests
{
    [Fact]
    public void Puntos_por_altura_y_potencia_con_tope()
    {
        Escena e = Nueva();
        e.Esperar(3);
        cachepok.contadormaxlevel = 100;
        int k = Indice(e);
        // With potencia at the total minus 4, the hits add 3, then 2, then 1, but potencia is
        // capped at the total. The record still reaches 3+2+1 = 6.
        cachepok.potencia[k] = cachepok.potenciatotal[k] - 4;
        foreach ((float altura, string puntos) in new[] { (0.7f, "+3"), (0.4f, "+2"), (0.15f, "+1") })
        {
            // Tocar drops the ball inside the dragon. Heights 0.7, 0.4 and 0.15 score +3, +2 and
            // +1.
            Tocar(e, altura);
            Assert.Equal(puntos, e.bola.textoquesube.GetComponent<TextMesh>().text);
        }
        Assert.Equal("6", e.bola.texth.text);
        Assert.Equal((cachepok.potenciatotal[k], 3), (cachepok.potencia[k], cachepok.numberget[k]));
    }

    [Fact]
    public void Caza_cuenta_para_el_dragon_que_se_ve_aunque_el_sorteo_se_repita()
    {
        Escena e = Nueva(nivel: 40); // 150 s de ronda, tiempo para ocho cazas
        e.Esperar(3);
        cachepok.contadormaxlevel = 100;
        cachepok.pokmayor = 1; // el sorteo da 0 o 1, y se repite uno de cada dos
        for (int i = 0; i < 8; i++)
        {
            // The index is read before each hit, so a repeated draw must still credit the dragon
            // that was on screen.
            int k = Indice(e), antes = cachepok.numberget[k];
            Tocar(e, 0.7f);
            e.Esperar(2.5f);
            Assert.Equal(antes + 1, cachepok.numberget[k]);
            Assert.InRange(Indice(e), 0, 1);
        }
    }

    /// <summary>
    /// Each row gives level, gyro, time, goal and distance percentage. For example, level 11 in
    /// gyro mode gives 140 s, goal 60 and distance 60.
    /// </summary>
    [Theory]
    [InlineData(0, false, 15, 5, 0)]
    [InlineData(11, true, 140, 60, 60)]
    [InlineData(40, false, 150, 150, 100)]
    public void Tiempo_y_meta_de_cada_nivel(int nivel, bool gyro, int tiempo, int meta, int distancia)
    {
        cachepok.levelpok = nivel;
        cachepok.modogyro = gyro;
        touchball.cambiardenivel();
        Assert.Equal((tiempo, meta, distancia), (cachepok.tiempopartida, cachepok.contadormaxlevel, cachepok.porcentajedistancialevel));
    }

    [Fact]
    public void Coleccion_potencia_comida_y_habitat()
    {
        // Nueva is called only for fresh statics, and these tables are checked at fixed indices.
        Nueva();
        Assert.Equal(new[] { 30, 100, 60 }, cachepok.potenciatotal.Take(3));
        Assert.Equal(new[] { "MELON", "APPLES", "STRAWBERRIES" }, cachepok.alimentacion.Skip(8).Take(3));
        Assert.Equal(new[] { "DESERTS", "HIGH MOUNTAIN", "GLACIERS" }, cachepok.habitat.Skip(8).Take(3));
        Assert.Equal(("APPLES", "HIGH MOUNTAIN"), (cachepok.alimentacion[51], cachepok.habitat[51]));
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void Premio_al_subir_de_nivel(int nivel, bool ganarbola)
    {
        Escena e = Nueva(nivel: nivel);
        e.Esperar(3);
        // A goal of 1 makes a single hit level up. From level 1 this grants subenivel, and from
        // level 2 it grants ganarbola.
        cachepok.contadormaxlevel = 1;
        Tocar(e, 0.7f);
        Assert.Equal(nivel + 1, cachepok.levelpok);
        Assert.Equal((ganarbola, !ganarbola), (ganarpremios.ganarbola, ganarpremios.subenivel));
    }

    [Fact]
    public void Latidos_entre_1_y_porcentaje()
    {
        Motor.Reiniciar();
        GameObject logo = new GameObject("logo"), texto = new GameObject("texto"), objeto = new GameObject("objeto");
        logo.AddComponent<RawImage>();
        texto.AddComponent<Text>();
        MonoBehaviour[] latidos = { logo.AddComponent<moverlogo>(), texto.AddComponent<movertexto>(), objeto.AddComponent<movergameobject>() };
        // dynamic sets porcentaje and speed on three component types by name at runtime.
        foreach (dynamic latido in latidos)
        {
            latido.porcentaje = 1.2f;
            latido.speed = 1f;
        }
        foreach (GameObject pieza in new[] { logo, texto, objeto })
        {
            // Sixty steps of 2 s in total keep each scale within 1–1.2, while still reaching above
            // 1.15 and below 1.05.
            float[] escalas = Enumerable.Range(0, 60).Select(i => { Motor.Paso(Escena.paso); return pieza.transform.localScale.x; }).ToArray();
            Assert.All(escalas, x => Assert.InRange(x, 1f, 1.2f));
            Assert.True(escalas.Max() > 1.15f && escalas.Min() < 1.05f);
        }
    }
}

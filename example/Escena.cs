/*
 * Builds the game scene in code and lets a caller drive it frame by frame. The constructor first
 * calls Motor.Reiniciar. It then creates the camera, the main canvas with its texts and blinking
 * radar dot, the hidden menu, the prize canvas, the ball and one inactive dragon per
 * cachepok.dragmax slot, and wires touchball and movcuerpo to these objects. After that, time
 * moves only through Motor, in fixed steps of paso. Esperar waits, Lanzar feeds touches, Girar
 * turns the camera and Pulsar presses a button by reflection. Estado reads the visible state back
 * as one line.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Lo que tiene la escena del juego, armado en codigo como lo haria Unity al cargarla.
// El arte y el sonido son marcadores vacios. La usan el ejemplo y las pruebas.
public class Escena
{
    /// <summary>
    /// One frame at 30 frames per second. Every helper below advances Motor by exactly this amount,
    /// and Tocar also stamps it as the touch deltaTime.
    /// </summary>
    public const float paso = 1f / 30f;
    public GameObject camara;
    public touchball bola;
    public movcuerpo cuerpo;
    public parpadeo radar;

    // controlador: si cada modelo de dragon trae su DragonController
    public Escena(bool controlador = true)
    {
        Motor.Reiniciar();
        camara = new GameObject("Main Camera");
        camara.transform.position = new Vector3(0, 1f, 0);

        // Pantalla principal: marcadores y radar
        GameObject canvaprincipal = new GameObject("canvaprincipal");
        canvaprincipal.AddComponent<Canvas>();
        Text texth = Nuevo<Text>("texth", canvaprincipal);
        // The record and level texts pulse up to porcentaje 1.3. The record pulse test expects the
        // scale to pass 1.25 after a hit.
        Pulso(texth.gameObject);
        Text nivelpantalla = Nuevo<Text>("nivelpantalla", canvaprincipal);
        Pulso(nivelpantalla.gameObject);
        Text quedan = Nuevo<Text>("pokemonsmaxlevel", canvaprincipal);
        quedan.gameObject.AddComponent<pokemonMAX>();
        GameObject punto = Nuevo<Image>("punto", canvaprincipal).gameObject;
        radar = punto.AddComponent<parpadeo>();
        // These are the radar dot's alpha bounds. The radar test expects the alpha to go above 0.9
        // and below 0.3 within 90 frames.
        radar.luzmax = 1f;
        radar.luzmin = 0.2f;

        // Menu y paneles de premios
        GameObject menujuego = new GameObject("menujuego");
        Nuevo<RawImage>("logo", menujuego).gameObject.AddComponent<moverlogo>().porcentaje = 1.2f;
        Text rankingmenu = Nuevo<Text>("rankingmenu", menujuego);
        rankingmenu.gameObject.AddComponent<movertexto>().porcentaje = 1.2f;
        // The menu starts inactive, and Estado adds "menu | " only while it is active.
        menujuego.SetActive(false);
        GameObject canvapremios = new GameObject("canvapremios");
        GameObject seguir = new GameObject("seguir");
        seguir.transform.parent = canvapremios.transform;
        seguir.AddComponent<movergameobject>().porcentaje = 1.2f;

        // La bola, con su salto y sus estrellas
        GameObject objetobola = new GameObject("bola");
        objetobola.AddComponent<Rigidbody>();
        objetobola.AddComponent<SphereCollider>().radius = 0.1f;
        // GetComponent<AudioSource> returns the first of these five sources. The game-over test
        // checks that this first source holds audiogameover.
        for (int i = 0; i < 5; i++) objetobola.AddComponent<AudioSource>();
        bola = objetobola.AddComponent<touchball>();
        GameObject bolita = new GameObject("bolita");
        bolita.transform.parent = objetobola.transform;
        bola.bolita = bolita;
        bola.mosterball = new GameObject("mosterball");
        bola.mosterball.transform.parent = bolita.transform;
        bola.mosterball.AddComponent<Animation>();
        bola.estrellas = Nuevo<SpriteRenderer>("estrellas", bolita).gameObject;
        bola.bolaestrella = new Sprite[] { new Sprite() };

        // Los dragones, hijos del objeto que los coloca
        GameObject dragones = new GameObject("dragones");
        dragones.AddComponent<AudioSource>();
        cuerpo = dragones.AddComponent<movcuerpo>();
        // Slot i here matches index i of the cachepok arrays, such as potencia and numberget. The
        // tests map the visible dragon to that index through Array.IndexOf.
        cuerpo.pokemonactivo = new GameObject[cachepok.dragmax];
        for (int i = 0; i < cachepok.dragmax; i++)
        {
            // The prefix cycles with i % 3: i=0 gives "Baby Dragon 1", i=1 "Big Dragon 2", i=2
            // "Dragon 3" and i=3 "Baby Dragon 4". The round test expects nombrepok to show this
            // name.
            GameObject dragon = new GameObject((i % 3 == 0 ? "Baby " : i % 3 == 1 ? "Big " : "") + "Dragon " + (i + 1));
            dragon.transform.parent = dragones.transform;
            dragon.tag = "dragones";
            // A default BoxCollider is 1 unit per side, so centring it at 0.5 spans local y 0 to
            // 1. This is the range the tests' drop heights of 0.15 to 0.7 fall into.
            dragon.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
            dragon.AddComponent<Animator>();
            if (controlador) dragon.AddComponent<DragonController>();
            // Each dragon starts inactive, so Dragon stays null until the game activates one.
            dragon.SetActive(false);
            cuerpo.pokemonactivo[i] = dragon;
        }
        GameObject plano = new GameObject("plano");
        plano.tag = "planocamara";
        BoxCollider suelo = plano.AddComponent<BoxCollider>();
        suelo.center = new Vector3(0, -0.5f, 0);
        // With centre -0.5 and height 1, the top face of this 40 by 40 floor sits at y = 0.
        suelo.size = new Vector3(40, 1, 40);

        // Textos en el mundo: nombre del dragon, su fondo y el punto que sube
        GameObject texto3d = new GameObject("texto3d");
        cuerpo.nombrepok = Nuevo<TextMesh>("nombrepok", texto3d).gameObject;
        cuerpo.fondonombre = Nuevo<RectTransform>("fondonombre", texto3d).gameObject;
        // A null parent leaves this object at the root. bola and cuerpo share the same instance.
        GameObject textoquesube = Nuevo<TextMesh>("textoquesube", null).gameObject;

        bola.speed = 0.6f;
        bola.speedvertical = 0.1f;
        bola.texth = texth;
        bola.informa = Nuevo<Text>("informa", canvaprincipal);
        bola.cuentaatras = Nuevo<Text>("cuentaatras", canvaprincipal);
        bola.nivelpantalla = nivelpantalla;
        bola.pokemonsmaxlevel = quedan.gameObject;
        bola.audiocuentaatras = new AudioClip();
        bola.audiolestgo = new AudioClip();
        bola.audiogameover = new AudioClip();
        bola.audiook = new AudioClip();
        bola.Levelup = new AudioClip();
        bola.camaraang = camara;
        bola.textoquesube = textoquesube;
        bola.diana = new GameObject("diana");
        bola.marcadordepuntos = new GameObject("marcadordepuntos");
        bola.marcadordepuntos.transform.parent = canvaprincipal.transform;
        bola.dragones = dragones;
        bola.movertextorecor = texth.gameObject;
        bola.movertextolevel = nivelpantalla.gameObject;
        bola.menujuego = menujuego;
        bola.rankingmenu = rankingmenu;
        bola.canvapremios = canvapremios;
        bola.canvaprincipal = canvaprincipal;
        bola.videopremio = new GameObject("videopremio");
        bola.premiolevel = new GameObject("premiolevel");
        bola.seguir = seguir;
        bola.texto3d = texto3d;

        cuerpo.explosi = new GameObject("explosion");
        cuerpo.particulacreacion = new GameObject("particulacreacion");
        cuerpo.posicioncamara = camara;
        // At level 0 the round test finds the dragon at z = 2 and x within ±0.3, which matches
        // distcercaz and distcercax.
        cuerpo.distcercaz = 2f;
        cuerpo.distlejosz = 3.5f;
        cuerpo.distcercax = 0.3f;
        cuerpo.distlejosx = 1.5f;
        cuerpo.textopunto = textoquesube;
        cuerpo.diana = bola.diana;
        cuerpo.aparecesonido = new AudioClip();
        cuerpo.marcadordepuntos = bola.marcadordepuntos;
        cuerpo.punto = punto;
    }

    /// <summary>
    /// Adds T to a new object named nombre, and parents it only when padre is not null. The new()
    /// constraint comes on top of the Component constraint.
    /// </summary>
    static T Nuevo<T>(string nombre, GameObject padre) where T : Component, new()
    {
        GameObject objeto = new GameObject(nombre);
        T componente = objeto.AddComponent<T>();
        if (padre != null) objeto.transform.parent = padre.transform;
        return componente;
    }

    static void Pulso(GameObject texto)
    {
        movertextostep pulso = texto.AddComponent<movertextostep>();
        pulso.porcentaje = 1.3f;
        pulso.speed = 1f;
    }

    /// <summary>
    /// Returns the first active dragon in slot order, or null when none is active, for example
    /// while the menu is open.
    /// </summary>
    public GameObject Dragon => cuerpo.pokemonactivo.FirstOrDefault(d => d.activeSelf);

    public void Esperar(float segundos)
    {
        // The bound is evaluated on every pass. The step count is segundos / paso rounded: 0.2 s
        // gives 6 steps, 2.5 s gives 75 and paso gives 1. Zero or negative values give none.
        for (int i = 0; i < Math.Round(segundos / paso); i++) Motor.Paso(paso);
    }

    // El lanzamiento: un toque que empieza, se mueve dx, dy pixeles en tres fotogramas y termina
    public void Lanzar(float dx, float dy)
    {
        // Lanzar takes five frames in all. Lanzar(0, 300) gives three Moved touches of 100 px
        // each, between a Began and an Ended.
        Tocar(TouchPhase.Began, 0, 0);
        for (int i = 0; i < 3; i++) Tocar(TouchPhase.Moved, dx / 3, dy / 3);
        Tocar(TouchPhase.Ended, 0, 0);
    }

    void Tocar(TouchPhase fase, float dx, float dy)
    {
        // The touch exists for exactly one step and is then cleared, so it never reaches the next
        // frame.
        Motor.toques.Add(new Touch { phase = fase, deltaPosition = new Vector2(dx, dy), deltaTime = paso });
        Motor.Paso(paso);
        Motor.toques.Clear();
    }

    // Lo que hace el giroscopio al girar el telefono
    public void Girar(float grados)
    {
        // Rotates about world Y by a relative amount, so successive calls add up. The following
        // step lets the game read the new heading.
        camara.transform.Rotate(0, grados, 0, Space.World);
        Motor.Paso(paso);
    }

    // Un boton de la interfaz que llama a un metodo publico de touchball
    public bool Pulsar(string nombre)
    {
        // DeclaredOnly excludes inherited MonoBehaviour methods. The method returns false for
        // unknown names or methods that take parameters, and in those cases nothing is invoked and
        // no step runs.
        MethodInfo metodo = typeof(touchball).GetMethod(nombre, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (metodo == null || metodo.GetParameters().Length > 0) return false;
        metodo.Invoke(bola, null);
        Motor.Paso(paso);
        return true;
    }

    public string Estado()
    {
        GameObject dragon = Dragon;
        // When the main canvas is inactive, every text field is replaced by "pantalla oculta".
        // informa appears only while enabled, for example "informa=3 | cuentaatras=23 | ...".
        return (bola.menujuego.activeSelf ? "menu | " : "")
            + (!bola.canvaprincipal.activeSelf ? "pantalla oculta"
                : (bola.informa.enabled ? "informa=" + bola.informa.text + " | " : "")
                + "cuentaatras=" + bola.cuentaatras.text + " | record=" + bola.texth.text + " | nivel=" + bola.nivelpantalla.text
                + " | quedan=" + bola.pokemonsmaxlevel.GetComponent<Text>().text)
            + " | dragon=" + (dragon == null ? "-" : cuerpo.nombrepok.GetComponent<TextMesh>().text + " " + dragon.transform.position)
            + " | bola=" + (bola.bolita.activeSelf ? bola.transform.position.ToString() : "oculta")
            + " | radar=" + radar.transform.localPosition + " x" + radar.speed;
    }
}

/*
 * Runs one creature-spawning round at a time in the scene and keeps the shared creature data in
 * cachepok filled from PlayerPrefs. On the first Update the data is either built and saved or read
 * back. cambiarpok then picks a creature from pokemonactivo, places it in front of or around the
 * origin, and starts a grow-in animation. When touchball reports a hit, Update plays the explosion
 * and floating score text and shrinks the creature to zero, then calls cambiarpok again for the
 * next one. Opening touchball's menu hides the creature and closing it restores the stored
 * position. Each frame a radar dot is placed from the creature's distance and its angle relative
 * to the camera.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class movcuerpo : MonoBehaviour
{
    public GameObject explosi;
    public GameObject particulacreacion;
    /// <summary>
    /// Scene creatures, indexed by the same numbers as cachepok.pokmayor and cachepok.dragmax;
    /// rellenarboladrag reads names from the first dragmax entries.
    /// </summary>
    public GameObject[] pokemonactivo;
    public GameObject posicioncamara;
    /// <summary>
    /// Spawn band: z runs from distcercaz to a level-dependent limit, and the allowed x half-width
    /// grows from distcercax at the near edge towards distlejosx at the far edge.
    /// </summary>
    public float distcercaz;
    public float distcercax;
    public float distlejosz;
    public float distlejosx;
    public bool Terrestre = true;
    /// <summary>
    /// When set, cambiarpok ignores the random pick and always shows the entry at index
    /// pokemonfijo.
    /// </summary>
    public bool fijo;
    public int pokemonfijo;
    public GameObject textopunto;
    public GameObject nombrepok;
    public GameObject fondonombre;
    public GameObject diana;
    public AudioClip aparecesonido;
    public GameObject marcadordepuntos;
    public DragonController.ActionsEmotions actionEmotions;

    /// <summary>
    /// Index of the creature on show, published for other scripts each time cambiarpok picks one.
    /// </summary>
    public static int poke;
    /// <summary>
    /// Radar dot; its local position and the blink speed of its parpadeo component are rewritten
    /// every frame.
    /// </summary>
    public GameObject punto;

    private int pokelegido;
    private DragonController mydrago;
    private int pokemonanterior;
    private Transform thisTransform;
    private Transform Transformref;
    private Transform startPoint;
    private Transform transdrag;
    private int longpok;
    private int pokanima;
    /// <summary>
    /// In gyro mode this is the yaw in degrees applied to this object; otherwise it is the
    /// creature's x offset. It is static, so other scripts read the latest value.
    /// </summary>
    public static float pokposicionx;
    /// <summary>
    /// Forward distance of the current creature; it also sets the radar dot's radius.
    /// </summary>
    private float pokposiciony;
    private float pokposicionteta;
    /// <summary>
    /// Far limit for spawning, set once in Start from the level percentage.
    /// </summary>
    private float distacialevel;
    private bool cambiapokemon;
    private Animator animator;
    private AnimatorStateInfo estadoanimacion;
    private float ejex;
    /// <summary>
    /// Shrink phase, started by a hit; it ends by spawning the next creature.
    /// </summary>
    private bool achicar;
    private float xscala;
    private float yscala;
    private float zscala;
    /// <summary>
    /// Scale the shrunk creature is restored to before it is hidden, so it is full size next time
    /// it is shown.
    /// </summary>
    private float xscalainicialachicar;
    /// <summary>
    /// Grow phase: scale rises from almost zero to xscalainicialagrandar after each spawn.
    /// </summary>
    private bool agrandar;
    private float xscalaagrandar;
    private float yscalaagrandar;
    private float zscalaagrandar;
    private float xscalainicialagrandar;
    private bool subirtexto;
    private float yscalasubir;
    /// <summary>
    /// Camera yaw relative to this object's yaw, in degrees, brought into 0..360 for the radar.
    /// </summary>
    private float anguloplus;
    private TextMesh textonombrepok;
    private RectTransform sombranombrepok;
    private AudioSource soundaparece;
    /// <summary>
    /// Remembers that the menu was open, so hiding and restoring each happen once per open/close.
    /// </summary>
    private bool salemenu;
    /// <summary>
    /// Spawn position, kept so the creature can be put back after the menu closes.
    /// </summary>
    private Vector3 posicionpok;
    /// <summary>
    /// Makes the first Update fill or load cachepok data once, after Start has run.
    /// </summary>
    private bool rellena;

    // Use this for initialization
    private void Start()
    {
        salemenu = false;
        nombrepok.SetActive(false);
        textonombrepok = nombrepok.GetComponent<TextMesh>();
        fondonombre.SetActive(false);
        sombranombrepok = fondonombre.GetComponent<RectTransform>();
        subirtexto = false;
        achicar = false;
        agrandar = false;
        explosi.SetActive(false);
        particulacreacion.SetActive(false);
        // Example: distcercaz 2, distlejosz 10, level percentage 50 gives 2 + 10 * 50 / 100 = 7.
        distacialevel = distcercaz + (distlejosz * cachepok.porcentajedistancialevel) / 100f;
        for (int i = 0; i < longpok; i++)
        {
            pokemonactivo[i].SetActive(false);
        }
        // Seeds the previous pick with the highest index, so the first cambiarpok picks a
        // different creature.
        pokelegido = cachepok.pokmayor;
        // Grow target starts at that creature's authored scale; grow counters start near zero.
        xscalainicialagrandar = pokemonactivo[pokelegido].transform.localScale.x;
        xscala = yscala = zscala = xscalainicialagrandar;
        xscalaagrandar = yscalaagrandar = zscalaagrandar = 0.00001f;
        soundaparece = GetComponent<AudioSource>();
        soundaparece.clip = aparecesonido;
        // The AudioSource clip must be set above, because cambiarpok plays it.
        cambiarpok();
        // Hands the same array to cambiacaracter.
        cambiacaracter.pokemonactivo = pokemonactivo;
        rellena = true;
    }


    // Update is called once per frame
    private void Update()
    {
        // Runs once on the first frame: a first run builds and saves the data, later runs load it.
        if (rellena)
        {
            rellenarboladrag();

            rellena = false;
        }

        // Horizontal camera angle from touchball, in radians, converted to degrees minus this
        // object's current yaw.
        anguloplus = ((touchball.angulocamerahorizontal * Mathf.Rad2Deg) - transform.rotation.eulerAngles.y);
        // On the frame the menu opens: shows the Angry emotion, resets scale and transforms, and
        // hides the creature.
        if (touchball.menuabierto && !salemenu)
        {
            salemenu = true;
            transdrag = pokemonactivo[pokelegido].transform;
            animator = pokemonactivo[pokelegido].GetComponent<Animator>();
            mydrago = pokemonactivo[pokelegido].GetComponent<DragonController>();
            actionEmotions = DragonController.ActionsEmotions.Angry;
            if (mydrago != null)
            {
                mydrago.ActionID = (int)actionEmotions;
                mydrago.Action = true;
            }
            // Restores full scale in case the menu opened in the middle of a shrink.
            pokemonactivo[pokelegido].transform.localScale = new Vector3(xscalainicialachicar, xscalainicialachicar, xscalainicialachicar);
            pokemonactivo[pokelegido].transform.position = Vector3.zero;
            transform.position = Vector3.zero;
            transform.rotation = Quaternion.Euler(0, 0, 0);
            pokemonactivo[pokelegido].transform.position = Vector3.zero;
            pokemonactivo[pokelegido].transform.rotation = Quaternion.Euler(0, 0, 0);
            pokemonactivo[pokelegido].SetActive(false);

        }
        else if (!touchball.menuabierto && salemenu)
        {
            // On the frame the menu closes: shows the creature again at its stored position. In
            // gyro mode the stored yaw is reapplied, because opening the menu reset this object's
            // rotation.
            pokemonactivo[pokelegido].SetActive(true);
            salemenu = false;
            pokemonactivo[pokelegido].transform.position = posicionpok;
            if (cachepok.modogyro)
            {
                transform.Rotate(0, pokposicionx, 0, Space.World);
            }
            // Turns the creature 180 degrees about its own axis, the same turn cambiarpok applies
            // at spawn.
            pokemonactivo[pokelegido].transform.Rotate(0, 180, 0, Space.Self);
        }

        // Adds or subtracts 360 only once, which is enough for an angle taken from a single
        // difference of two yaws.
        if (anguloplus > 360)
        {
            anguloplus = (anguloplus - 360);
        }
        else
        if (anguloplus < 0)
        {
            anguloplus = (anguloplus + 360);
        }
        // Polar to Cartesian: radius (pokposiciony - 1) * 100 / (distlejosz - 1) and angle
        // anguloplus + 90. Example: distance 5.5 with distlejosz 10 gives radius 50. An anguloplus
        // of 0 gives angle 90, so the dot sits at (0, 50), straight up on the radar.
        var x = ((pokposiciony - 1) * 100 / (distlejosz - 1) * Mathf.Cos(Mathf.Deg2Rad * (anguloplus + 90)));
        var y = ((pokposiciony - 1) * 100 / (distlejosz - 1) * Mathf.Sin(Mathf.Deg2Rad * (anguloplus + 90)));
       
        punto.transform.localPosition = new Vector3(x, y, 0);
        
        // Dot blinks fastest within 30 degrees of straight ahead, medium within 90 degrees, and
        // slowest when the creature is behind.
        if (anguloplus < 30 || anguloplus > 330)
        {
            punto.GetComponent<parpadeo>().speed = 1.5f;
        }
        else
        if (anguloplus < 90 || anguloplus > 270)
        {
            punto.GetComponent<parpadeo>().speed = 1.2f;
        }
        else
        {
            punto.GetComponent<parpadeo>().speed = 1;
        }

        // Shrinks all axes by one unit per second; a creature of scale 0.8 vanishes in about 0.8
        // s.
        if (achicar)
        {
            xscala -= 1 * Time.deltaTime;
            yscala -= 1 * Time.deltaTime;
            zscala -= 1 * Time.deltaTime;

            // At scale zero the creature is hidden, its scale and transforms are reset, and the
            // next creature is spawned at once.
            if (xscala < 0)
            {
                achicar = false;
                pokemonactivo[pokelegido].SetActive(false);
                explosi.SetActive(false);
                pokemonactivo[pokelegido].transform.localScale = new Vector3(xscalainicialachicar, xscalainicialachicar, xscalainicialachicar);
                pokemonactivo[pokelegido].transform.position = Vector3.zero;
                transform.position = Vector3.zero;
                transform.rotation = Quaternion.Euler(0, 0, 0);
                pokemonactivo[pokelegido].transform.position = Vector3.zero;
                pokemonactivo[pokelegido].transform.rotation = Quaternion.Euler(0, 0, 0);
                //==================cambiarpok
                cambiarpok();
                // Takes the new creature's authored scale as its grow target.
                xscalainicialagrandar = pokemonactivo[pokelegido].transform.localScale.x;
                xscala = yscala = zscala = xscalainicialachicar;
            }
            else
            {
                pokemonactivo[pokelegido].transform.localScale = new Vector3(xscala, yscala, zscala);
            }
        }
        else
        {
            // While not shrinking, the start point for a shrink follows the creature's current
            // scale every frame.
            xscalainicialachicar = pokemonactivo[pokelegido].transform.localScale.x;
            xscala = yscala = zscala = xscalainicialachicar;
        }

        // Grows by one unit per second from 0.00001. At the end it snaps to the exact target and
        // turns off the creation particles.
        if (agrandar)
        {
            xscalaagrandar += 1 * Time.deltaTime;
            yscalaagrandar += 1 * Time.deltaTime;
            zscalaagrandar += 1 * Time.deltaTime;
            if (xscalaagrandar > xscalainicialagrandar)
            {
                agrandar = false;
                xscalaagrandar = yscalaagrandar = zscalaagrandar = xscalainicialagrandar;
                pokemonactivo[pokelegido].transform.localScale = new Vector3(xscalaagrandar, yscalaagrandar, zscalaagrandar);
                particulacreacion.SetActive(false);
            }
            else
            {
                pokemonactivo[pokelegido].transform.localScale = new Vector3(xscalaagrandar, yscalaagrandar, zscalaagrandar);
            }
        }
        else
        {
            // While not growing, the grow target follows the current scale.
            xscalainicialagrandar = pokemonactivo[pokelegido].transform.localScale.x;
        }
        if (subirtexto)
        {
            
            // Score text moves forward in its own space and up in world space at one unit per
            // second, and is hidden once its world height passes 0.25.
            if (textopunto.transform.position.y > 0.25f)
            {
                subirtexto = false;
                textopunto.SetActive(false);
            }
            else
            {
                textopunto.transform.Translate(Vector3.forward * Time.deltaTime);
                textopunto.transform.Translate(Vector3.up * Time.deltaTime, Space.World);
            }
        }


        // A hit from touchball is handled once: contactomov is cleared below and the shrink
        // starts, unless the game is over.
        if (touchball.contactomov && !touchball.gameover)
        {
            explosi.transform.position = pokemonactivo[pokelegido].transform.position;
            explosi.SetActive(true);
            textopunto.transform.position= pokemonactivo[pokelegido].transform.position;

            textopunto.transform.LookAt(posicioncamara.transform);
            // LookAt points the text at the camera, and the extra 180 degree turn is the same step
            // used for the name label.
            textopunto.transform.Rotate(0, 180, 0);
            textopunto.SetActive(true);
            
            subirtexto = true;
            touchball.contactomov = false;
            achicar = true;
        }
    }

    /// <summary>
    /// Chooses and shows the next creature, sets its emotion, sound, name label, target marker and
    /// grow-in, and places it by the gyro or flat layout.
    /// </summary>
    private void cambiarpok()
    {
        // Random forward distance between distcercaz and distacialevel.
        pokposiciony = UnityEngine.Random.Range(distcercaz, distacialevel);
        pokemonanterior = pokelegido;
        longpok = cachepok.pokmayor;
        // Casting Random.Range(0, longpok + 0.99) to int gives an index from 0 to longpok
        // inclusive; with longpok 4 it is 0..4.
        pokelegido = (int)UnityEngine.Random.Range(0f, (longpok + 0.99f));
        // A repeat of the previous pick is moved one step up, or one step down when it is already
        // the top index. With longpok of at least 1, the same creature is not shown twice in a
        // row.
        if (pokelegido == pokemonanterior)
        {
            if (pokelegido == longpok)
            {
                pokelegido = pokelegido - 1;
            }
            else
            {
                pokelegido = pokelegido + 1;
            }
        }
        if (fijo)
        {
            pokelegido = pokemonfijo;
        }
        // Published after the fijo override, so poke holds the index actually shown.
        poke = pokelegido;


        pokemonactivo[pokelegido].SetActive(true);
        animator = pokemonactivo[pokelegido].GetComponent<Animator>();
        mydrago = pokemonactivo[pokelegido].GetComponent<DragonController>();
        // Random emotion only outside a level change; during a change the last emotion set is sent
        // again. The cast of Random.Range(1, 4.99) gives 1..4.
        if (!touchball.cambiarnivel)
        {
            pokanima = (int)UnityEngine.Random.Range(1f, (5 - 0.01f));
            switch (pokanima)
            {
                case 1:
                    actionEmotions = DragonController.ActionsEmotions.Angry;
                    break;
                case 2:
                    actionEmotions = DragonController.ActionsEmotions.Confuse;
                    break;
                case 3:
                    actionEmotions = DragonController.ActionsEmotions.Happy;
                    break;
                case 4:
                    actionEmotions = DragonController.ActionsEmotions.LevelUp;
                    break;
                default:
                    actionEmotions = DragonController.ActionsEmotions.Happy;
                    break;
            }
        }

        // DragonController is optional on a creature; without it the emotion is not sent.
        if (mydrago != null)
        {
            mydrago.ActionID = (int)actionEmotions;
            mydrago.Action = true;
        }
        nombrepok.SetActive(true);
        textonombrepok = nombrepok.GetComponent<TextMesh>();
        fondonombre.SetActive(true);
        
        // Both shrink and grow targets are the new creature's current, full scale.
        xscalainicialachicar = pokemonactivo[pokelegido].transform.localScale.x;
        xscalainicialagrandar = pokemonactivo[pokelegido].transform.localScale.x;
        soundaparece.Play();

        // Gyro layout: the creature is put straight ahead at distance pokposiciony. This whole
        // object is then turned about world Y by a random yaw, so the creature lands anywhere on a
        // circle around the origin.
        if (cachepok.modogyro)
        {
            pokposicionx = UnityEngine.Random.Range(-179.9f, 179.9f);
            posicionpok = new Vector3(0, 0, pokposiciony);
            pokemonactivo[pokelegido].transform.position = posicionpok;
        transform.Rotate(0, pokposicionx, 0, Space.World);
        // Turns the creature about its own Y so it faces back towards the origin instead of away.
        pokemonactivo[pokelegido].transform.Rotate(0, 180, 0, Space.Self);

        textonombrepok.text = pokemonactivo[pokelegido].name;
        int l = textonombrepok.text.Length;
        sombranombrepok.transform.position = pokemonactivo[pokelegido].transform.position + (new Vector3(0, 0.5f, 0));
        textonombrepok.transform.position = pokemonactivo[pokelegido].transform.position + (new Vector3(0, 0.5f, 0));
        textonombrepok.transform.LookAt(posicioncamara.transform);
        textonombrepok.transform.Rotate(0, 180, 0);
        sombranombrepok.transform.LookAt(posicioncamara.transform);
        // Background width grows with the name length: 0.035 per character, so a 10-character name
        // gives 0.35 by 0.2.
        sombranombrepok.sizeDelta = new Vector2(l*0.035f, 0.2f);


        // Target marker sits 0.1 above the creature's origin and faces the camera.
        diana.transform.position = pokemonactivo[pokelegido].transform.position + (new Vector3(0, 0.1f, 0));
        diana.transform.LookAt(posicioncamara.transform);
        agrandar = true;
        particulacreacion.transform.position = pokemonactivo[pokelegido].transform.position;
        // The grow phase restarts from near zero, so the creature pops in with the particles.
        xscalaagrandar = yscalaagrandar = zscalaagrandar = 0.00001f;
        particulacreacion.SetActive(true);
        pokemonactivo[pokelegido].SetActive(true);
        }
        else
        {
            // Flat layout draws its distance again from the same range.
            pokposiciony = UnityEngine.Random.Range(distcercaz, distacialevel);
            // Linear interpolation of the half-width between the near and far bands. Example:
            // distcercaz 2, distlejosz 10, distcercax 1, distlejosx 5 and distance 6 give (4 / 8)
            // * 4 + 1 = 3.
            ejex = ((pokposiciony - distcercaz) / (distlejosz - distcercaz) * (distlejosx - distcercax)+ distcercax);
            // With the half-width of 3 from the example, x is drawn from -3 to 3, so farther
            // creatures may sit farther to the side.
            pokposicionx = UnityEngine.Random.Range(-ejex, ejex);
            pokemonactivo[pokelegido].SetActive(true);
            posicionpok = new Vector3(pokposicionx, 0, pokposiciony);
            pokemonactivo[pokelegido].transform.position = posicionpok;

            pokemonactivo[pokelegido].transform.Rotate(0, 180, 0, Space.Self);

            textonombrepok.text = pokemonactivo[pokelegido].name;
            int l = textonombrepok.text.Length;
            sombranombrepok.transform.position = pokemonactivo[pokelegido].transform.position + (new Vector3(0, 0.5f, 0));
            textonombrepok.transform.position = pokemonactivo[pokelegido].transform.position + (new Vector3(0, 0.5f, 0));
            textonombrepok.transform.LookAt(posicioncamara.transform);
            textonombrepok.transform.Rotate(0, 180, 0);
            sombranombrepok.transform.LookAt(posicioncamara.transform);
            sombranombrepok.sizeDelta = new Vector2(l*0.035f, 0.2f);


            diana.transform.position = pokemonactivo[pokelegido].transform.position + (new Vector3(0, 0.1f, 0));
            diana.transform.LookAt(posicioncamara.transform);
            agrandar = true;
            particulacreacion.transform.position = pokemonactivo[pokelegido].transform.position;
            xscalaagrandar = yscalaagrandar = zscalaagrandar = 0.00001f;
            particulacreacion.SetActive(true);
            pokemonactivo[pokelegido].SetActive(true);
        }
    }

    /// <summary>
    /// Builds the creature table on the first run, or loads it from PlayerPrefs when the flag
    /// balliniciada is already set.
    /// </summary>
    public void rellenarboladrag()
    {
        if (PlayerPrefs.GetInt("balliniciada", 0) == 0)

        {
            //=====================================================================Relleno tipo comida

            cachepok.tipocomida = new String[10];
            // Ten food names and, below, ten habitat names form the lookup tables indexed by
            // tipocom.
            cachepok.tipocomida[0] = "APPLES";
            cachepok.tipocomida[1] = "STRAWBERRIES";
            cachepok.tipocomida[2] = "KIWIS";
            cachepok.tipocomida[3] = "CHERRIES";
            cachepok.tipocomida[4] = "BANANAS";
            cachepok.tipocomida[5] = "GRAPES";
            cachepok.tipocomida[6] = "PEACHES";
            cachepok.tipocomida[7] = "ORANGE";
            cachepok.tipocomida[8] = "MELON";
            cachepok.tipocomida[9] = "COCOS";

            //=====================================================================Relleno tipo habitat

            cachepok.tipohabitat = new String[10];
            cachepok.tipohabitat[0] = "HIGH MOUNTAIN";
            cachepok.tipohabitat[1] = "GLACIERS";
            cachepok.tipohabitat[2] = "LOW MOUNTAIN";
            cachepok.tipohabitat[3] = "VALLEYS";
            cachepok.tipohabitat[4] = "CLIFFS";
            cachepok.tipohabitat[5] = "LAKE";
            cachepok.tipohabitat[6] = "RIVER";
            cachepok.tipohabitat[7] = "PRAIRIE";
            cachepok.tipohabitat[8] = "DESERTS";
            cachepok.tipohabitat[9] = "JUNGLE";
            //=====================================================================Relleno balldrag
            cachepok.dragonId = new int[cachepok.dragmax];
            cachepok.dragonname = new String[cachepok.dragmax];
            cachepok.numberget = new int[cachepok.dragmax];
            cachepok.alimentacion = new String[cachepok.dragmax];
            cachepok.habitat = new String[cachepok.dragmax];
            cachepok.potencia = new int[cachepok.dragmax];
            cachepok.potenciatotal = new int[cachepok.dragmax];
            int tipocom = 0;
            for (int i = 0; i < cachepok.dragmax; i++)
            {
                cachepok.dragonId[i] = i;
                // Reads names from pokemonactivo, so that array needs at least dragmax entries.
                cachepok.dragonname[i] = pokemonactivo[i].name;
                cachepok.potencia[i] = 0;
                // Maximum power depends on the name: 30 for names containing "Baby", 100 for
                // "Big", and 60 otherwise. "Baby" is checked first.
                if (cachepok.dragonname[i].Contains("Baby"))
                {
                    cachepok.potenciatotal[i] = 30;
                }
                else
                if (cachepok.dragonname[i].Contains("Big"))
                {
                    cachepok.potenciatotal[i] = 100;
                }
                else
                {
                    cachepok.potenciatotal[i] = 60;
                }

                // tipocom counts up by one per creature and restarts at 0 at these indices.
                // Example: entries 9 to 16 get table entries 0 to 7.
                if (i == 9 || i == 17 || i == 21 || i == 25 || i == 31 || i == 39 || i == 48 || i == 51)
                {
                    tipocom = 0;
                }
                // Food and habitat use the same tipocom, so each creature gets the matching pair.
                cachepok.alimentacion[i] = cachepok.tipocomida[tipocom];

                if (i == 9 || i == 17 || i == 21 || i == 25 || i == 31 || i == 39 || i == 48 || i == 51)
                {
                    tipocom = 0;
                }
                cachepok.habitat[i] = cachepok.tipohabitat[tipocom];
                tipocom = tipocom + 1;

            }
            // The flag is stored before the table is written out by grabarballdrag.
            PlayerPrefs.SetInt("balliniciada", 1);
            PlayerPrefs.Save();
            grabarballdrag();
            //===============================================fin Relleno balldrag

        } else
        {
            // Later runs rebuild cachepok from the keys saved by grabarballdrag.
            rescatarballdrag();
        }
    }

    /// <summary>
    /// Writes seven values per creature under keys made of a field prefix plus the index, e.g.
    /// potencia_3. It is public and static, so other scripts can save changes to cachepok.
    /// </summary>
    public static void grabarballdrag()
    {
        for (int i = 0; i < cachepok.dragmax; i++)
        {
            String id = "dragonid_" + i;
            String name = "dragonname_" + i;
            String numget = "numberget_" + i;
            String food = "alimentacion_" + i;
            String hab = "habitat_" + i;
            String pot = "potencia_" + i;
            String pottot = "potenciatotal_" + i;

            PlayerPrefs.SetInt(id, cachepok.dragonId[i]);
            PlayerPrefs.SetString(name, cachepok.dragonname[i]);
            PlayerPrefs.SetInt(numget, cachepok.numberget[i]);
            PlayerPrefs.SetString(food, cachepok.alimentacion[i]);
            PlayerPrefs.SetString(hab, cachepok.habitat[i]);
            PlayerPrefs.SetInt(pot, cachepok.potencia[i]);
            PlayerPrefs.SetInt(pottot, cachepok.potenciatotal[i]);
        }
        // A single Save after the loop writes all keys to storage together.
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Reallocates the per-creature arrays and reads back each key written by grabarballdrag.
    /// </summary>
    private void rescatarballdrag()
    {
        cachepok.dragonId = new int[cachepok.dragmax];
        cachepok.dragonname = new String[cachepok.dragmax];
        cachepok.numberget = new int[cachepok.dragmax];
        cachepok.alimentacion = new String[cachepok.dragmax];
        cachepok.habitat = new String[cachepok.dragmax];
        cachepok.potencia = new int[cachepok.dragmax];
        cachepok.potenciatotal = new int[cachepok.dragmax];
        for (int i = 0; i < cachepok.dragmax; i++)
        {
            String id = "dragonid_" + i;
            String name = "dragonname_" + i;
            String numget = "numberget_" + i;
            String food = "alimentacion_" + i;
            String hab = "habitat_" + i;
            String pot = "potencia_" + i;
            String pottot = "potenciatotal_" + i;
            // Keys that are missing come back as 0 or an empty string, the PlayerPrefs defaults.
            cachepok.dragonId[i] = PlayerPrefs.GetInt(id);
            cachepok.dragonname[i] = PlayerPrefs.GetString(name);
            cachepok.numberget[i] = PlayerPrefs.GetInt(numget);
            cachepok.alimentacion[i] = PlayerPrefs.GetString(food);
            cachepok.habitat[i] = PlayerPrefs.GetString(hab);
            cachepok.potencia[i] = PlayerPrefs.GetInt(pot);
            cachepok.potenciatotal[i] = PlayerPrefs.GetInt(pottot);
        }

    }


}

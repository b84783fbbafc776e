/*
 * Turns screen swipes into physics throws of a ball and scores hits on objects tagged "dragones"
 * by how high they land. Update runs each frame as a small state machine over static flags
 * (actualizartodo, gameover, cambiarnivel, menuabierto), which Start, the menu buttons and other
 * scripts also set. It handles the intro countdown, the level timer, game over and returning the
 * ball to the camera through ponerbola. AddScore adds up catches until the quota in
 * cachepok.contadormaxlevel is reached, then levels up, saves progress to PlayerPrefs and reports
 * to the social platform. cambiardenivel loads the current level's settings into cachepok and sets
 * actualizartodo, so the next Update resets the round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.Analytics;

public class touchball : MonoBehaviour
{
	public float speed;
	public float speedvertical;
	public Text texth;
	public Text informa;
	public Text cuentaatras;
	public Text nivelpantalla;
	public GameObject pokemonsmaxlevel;
	/// <summary>
	/// Set when the level clock runs out; cleared by the reset block in Update and by the menu
	/// buttons.
	/// </summary>
	public static bool gameover;
	public AudioClip audiocuentaatras;
	public AudioClip audiolestgo;
	public AudioClip audiogameover;
	public AudioClip audiorecord;
	public AudioClip audiook;
	public AudioClip audioground;
	public AudioClip Levelup;
	public AudioClip audiolanzar;
	public GameObject camaraang;
	public GameObject bolapokemon;
	public GameObject textoquesube;
	public GameObject mosterball;
	/// <summary>
	/// Camera yaw in radians, added to every swipe angle so throws follow the camera's heading in
	/// gyro mode; zero otherwise.
	/// </summary>
	public static float angulocamerahorizontal;
	public GameObject diana;
	/// <summary>
	/// True after a level up or game over; it blocks throwing and freezes the on-screen level clock
	/// until cambiardenivel clears it.
	/// </summary>
	public static bool cambiarnivel;
	public static float LastTimelevel;
	/// <summary>
	/// Start time of the level clock; reset on every round reset and every level up.
	/// </summary>
	public static float tiempopartidainicio;
	/// <summary>
	/// Start time of the intro countdown that runs before throws are accepted.
	/// </summary>
	public static float LastTimeinicio;
	public GameObject marcadordepuntos;
	public static bool marcador;
	public GameObject dragones;
	public GameObject movertextorecor;
	public GameObject movertextolevel;
	public GameObject menujuego;
	public Text rankingmenu;
	public GameObject canvapremios;
	public GameObject canvaprincipal;
	public GameObject bolita;
	public GameObject videopremio;
	public GameObject premiolevel;
	public GameObject seguir;
	public GameObject texto3d;
	public Sprite[] bolaestrella;
	public GameObject estrellas;
	private Animation saltabola;
	private TextMesh textoparapuntos;
	private Rigidbody bola;
	private int contador;
	/// <summary>
	/// Set on the first collision of a throw, so each throw scores at most once; Update then
	/// returns the ball to the camera.
	/// </summary>
	private bool contacto;
	private Canvas letra;
	private float LastTime;
	private float tiempogameover = 5f;
	/// <summary>
	/// Seconds the info text stays visible after a score or a level up.
	/// </summary>
	private float Tiempo = 3f;
	private float LastTimeinfolevel;
	/// <summary>
	/// True during the intro countdown; swipes are ignored until it shows "G O".
	/// </summary>
	private bool inicio;
	/// <summary>
	/// Length of the intro countdown, also added to the level time so the intro does not use up the
	/// level clock.
	/// </summary>
	private float cuentainicio;
	/// <summary>
	/// Last countdown digit shown, so the tick sound plays once per digit change.
	/// </summary>
	private string valor;
	/// <summary>
	/// Taken in component order; Start needs at least five AudioSources on this object.
	/// </summary>
	private AudioSource[] sounds;
	private AudioSource soundsground;
	private AudioSource soundlevel;
	private AudioSource soundlanzar;
	private AudioSource soundcoin;
	private Component halobola;
	private bool solounabola;
	private Vector3 girobola;
	private Vector2 touchDeltaPosition;
	private Vector2 touchDeltaPositionmax;
	private float deltamax;
	private float delta;
	private int indicedeltamax;
	private GameObject BallParent;
	private int cuentafuerza;
	/// <summary>
	/// False from touch start until the touch ends or a throw fires; while it is false, Update
	/// keeps placing the ball back at the camera.
	/// </summary>
	private bool fuerzaleida;
	private Text pokmaxlevel;
	/// <summary>
	/// Points earned in the current level, compared against cachepok.contadormaxlevel.
	/// </summary>
	private int scoremax;
	private float bolaelejida;
	private int longmoster;
	private int levelpok;
	/// <summary>
	/// Running total that starts from cachepok.highscore and gets a time bonus on level up.
	/// </summary>
	private int highscore;
	private bool nuevabolaterreno;
	private bool nuevabolapulsacion;
	/// <summary>
	/// When set, the next Update reloads all round state from cachepok and respawns the ball.
	/// </summary>
	public static bool actualizartodo;
	/// <summary>
	/// While true, Update skips input, timers and respawn, and ponerbola does nothing.
	/// </summary>
	public static bool menuabierto;
	public static bool contactomov = false;


	/// <summary>
	/// Caches components and sound sources, holds the ball still, records start times, then calls
	/// cambiardenivel so the first Update runs the full round reset.
	/// </summary>
	private void Start ()
	{
		actualizartodo = true;
		base.gameObject.SetActive(true);
		this.marcadordepuntos.SetActive(true);
		this.pokmaxlevel = this.pokemonsmaxlevel.GetComponent<Text>();
		this.scoremax = 0;
		this.cuentainicio = 3f;
		this.textoparapuntos = this.textoquesube.GetComponent<TextMesh>();
		this.fuerzaleida = false;
		this.cuentafuerza = 0;
		this.contador = 0;
		this.contacto = false;
		contactomov = false;
		gameover = false;
		this.cuentainicio = 3f;
		cambiarnivel = false;
		this.bolaelejida = cachepok.bolamayor;
		this.bola = base.GetComponent<Rigidbody>();
		// The ball stays frozen in front of the camera until a fast enough swipe removes the
		// constraints.
		this.bola.constraints = RigidbodyConstraints.FreezeAll;
		this.bola.useGravity = true;
		this.sounds = base.GetComponents<AudioSource>();
		this.soundsground = this.sounds[0];
		this.soundlevel = this.sounds[2];
		this.soundlanzar = this.sounds[3];
		this.soundcoin = this.sounds[4];
		this.inicio = true;
		this.diana.SetActive(false);
		LastTimeinicio = Time.time;
		this.LastTime = Time.time;
		LastTimelevel = Time.time;
		tiempopartidainicio = Time.time;
		this.LastTimeinfolevel = Time.time;
		// cambiardenivel sets this back to false and raises actualizartodo.
		cambiarnivel = true;
		cambiardenivel();
	}

	/// <summary>
	/// Scores by hit height: y above 0.6 gives 3, above 0.3 gives 2, anything lower gives 1. For
	/// example, a hit at y = 0.45 adds 2 points and 2 potencia to the creature at index
	/// movcuerpo.poke.
	/// </summary>
	private void OnCollisionEnter (Collision col)
	{
		// The contacto guard limits each throw to one score and is cleared only when ponerbola
		// respawns the ball.
		if (col.gameObject.tag == "dragones" && !gameover && !this.contacto)
		{
			this.contacto = true;
			contactomov = true;
			this.diana.SetActive(false);
			if (base.transform.position.y > 0.6f)
			{
				this.textoparapuntos.text = "+3";
				cachepok.potencia[movcuerpo.poke] = cachepok.potencia[movcuerpo.poke]+3;
				cachepok.numberget[movcuerpo.poke] = cachepok.numberget[movcuerpo.poke]+1;
				this.AddScore(3);
			}
			else if (base.transform.position.y > 0.3f)
			{
				this.textoparapuntos.text = "+2";
				this.AddScore(2);
				cachepok.potencia[movcuerpo.poke] = cachepok.potencia[movcuerpo.poke]+2;
				cachepok.numberget[movcuerpo.poke] = cachepok.numberget[movcuerpo.poke]+1;
			}
			else
			{
				this.textoparapuntos.text = "+1";
				this.AddScore(1);
				cachepok.potencia[movcuerpo.poke] = cachepok.potencia[movcuerpo.poke]+1;
				cachepok.numberget[movcuerpo.poke] = cachepok.numberget[movcuerpo.poke]+1;
			}
			// Caps the added potencia at that creature's potenciatotal.
			if (cachepok.potencia[movcuerpo.poke] > cachepok.potenciatotal[movcuerpo.poke])
			{
				cachepok.potencia[movcuerpo.poke] = cachepok.potenciatotal[movcuerpo.poke];
			}
		}
		// Hitting the camera plane ends the throw without scoring; Update respawns the ball
		// because contacto is set.
		if (col.gameObject.tag == "planocamara" && !gameover && !this.contacto)
		{
			this.contacto = true;
			this.diana.SetActive(false);
		}
	}

	private void Update ()
	{
		// Full round reset: copies level, score, quota and time from cachepok into the HUD and
		// fields, restarts all timers and respawns the ball.
		if (actualizartodo) {
			this.informa.enabled = true;
			actualizartodo = false;
			this.marcadordepuntos.SetActive(true);
			this.pokmaxlevel = this.pokemonsmaxlevel.GetComponent<Text>();
			this.scoremax = 0;
			this.fuerzaleida = false;
			this.cuentafuerza = 0;
			this.contador = 0;
			this.contacto = false;
			contactomov = false;
			gameover = false;
			cambiarnivel = false;
			this.inicio = true;
			this.diana.SetActive(false);
			this.texth.text = cachepok.highscore.ToString ();
			this.highscore = cachepok.highscore;
			this.nivelpantalla.text = cachepok.levelpok.ToString ();
			this.levelpok = cachepok.levelpok;
			this.cuentaatras.text = cachepok.tiempopartida.ToString ();
			this.bolaelejida = cachepok.bolamayor;
			this.pokmaxlevel.text = cachepok.contadormaxlevel.ToString ();
			this.movertextolevel.GetComponent<movertextostep> ().puntuacion = true;
			this.movertextorecor.GetComponent<movertextostep> ().puntuacion = true;
			// scoremax was just zeroed, so this shows the whole quota as the number still to
			// catch.
			this.pokmaxlevel.text = (cachepok.contadormaxlevel - this.scoremax).ToString();
			this.ponerbola();
			LastTimeinicio = Time.time;
			this.LastTime = Time.time;
			LastTimelevel = Time.time;
			tiempopartidainicio = Time.time;
		}

		if (cachepok.modogyro) {
			angulocamerahorizontal = this.camaraang.transform.rotation.eulerAngles.y * Mathf.Deg2Rad;
		}
		else
		{
			angulocamerahorizontal = 0f;
		}
		// The body is skipped only when gameover and cambiarnivel are both set, which is the state
		// the game-over branch leaves behind.
		if (!gameover || !cambiarnivel)
		{
			if (!menuabierto)
			{
				if (Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0);
					// A new touch shows the target and clears fuerzaleida, which holds the ball at
					// the camera.
					if (touch.phase == TouchPhase.Began)
					{
						this.fuerzaleida = false;
						this.diana.SetActive(true);
						achicarcirculo.achicardiana = true;
					}
				}
				if (Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0);
					if (touch.phase == TouchPhase.Ended)
					{
						this.diana.SetActive(false);
						this.fuerzaleida = true;
					}
				}
				if (Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0);
					// Swipes count only after the intro countdown has finished.
					if (touch.phase == TouchPhase.Moved && !this.inicio)
					{
						this.deltamax = 0f;
						this.delta = 0f;
						this.indicedeltamax = 0;
						// Picks the touch with the largest frame-normalised movement.
						for (int i = 0; i < Input.touchCount; i++)
						{
							this.delta = touchball.FixTouchDelta(Input.GetTouch(i)).magnitude;
							if (this.delta > this.deltamax)
							{
								this.deltamax = this.delta;
								this.indicedeltamax = i;
							}
						}
						// A movement above 15 units releases the ball; a slower one clears
						// fuerzaleida, so the ball is respawned.
						if (this.delta > 15f && !cambiarnivel)
						{
							this.saltabola.Stop("jumpmoster");
							this.bola.constraints = RigidbodyConstraints.None;
							this.touchDeltaPosition = touchball.FixTouchDelta(Input.GetTouch(this.indicedeltamax));
							double modulo = System.Math.Sqrt(this.touchDeltaPosition.x * this.touchDeltaPosition.x + this.touchDeltaPosition.y * this.touchDeltaPosition.y);
							// The angle is measured clockwise from screen-up. For example, a
							// straight upward swipe of (0, 100) with no camera yaw gives angle 0,
							// fuerzax 0 and fuerzaz 100, so the force is (0, speedvertical*100,
							// speed*100).
							float angulo = touchball.Angle(new Vector2(this.touchDeltaPosition.x, this.touchDeltaPosition.y)) + angulocamerahorizontal;
							float fuerzax = (float)modulo * Mathf.Cos(1.570796f - angulo);
							float fuerzaz = (float)modulo * Mathf.Sin(1.570796f - angulo);
							Vector3 force = new Vector3(fuerzax * this.speed, this.speedvertical * (float)modulo, this.speed * fuerzaz);
							this.contador++;
							this.fuerzaleida = true;
							this.cuentafuerza++;
							// Moves the ball out from under the camera so later camera motion no
							// longer carries it.
							base.transform.parent = base.transform.root;
							this.bola.AddForce(force);
							force = new Vector3(0f, 0f, 0f);
						}
						else
						{
							this.fuerzaleida = false;
						}
					}
				}
				if (!cambiarnivel)
				{
					// Remaining time is the level time minus elapsed time plus the intro length.
					// For example, 15 − 10 + 3 shows "8". When it rounds to zero, the "#" format
					// gives an empty string.
					this.cuentaatras.text = (cachepok.tiempopartida - (Time.time - tiempopartidainicio) + this.cuentainicio).ToString("#");
				}
				if (cachepok.tiempopartida - (Time.time - tiempopartidainicio) + this.cuentainicio < 10)
				{
					this.cuentaatras.color = Color.red;
				}
				else
				{
					this.cuentaatras.color = Color.white;
				}
				// Intro countdown. The tick sound plays when the digit changes, and the empty
				// string at the end switches to "G O" and starts play.
				if (Time.time - LastTimeinicio < this.cuentainicio)
				{
					this.informa.text = (this.cuentainicio - (Time.time - LastTimeinicio)).ToString("#");
					if (this.informa.text != this.valor)
					{
						this.sounds[0].clip = this.audiocuentaatras;
						this.sounds[0].Play();
						this.valor = this.informa.text;
					}
					if (this.informa.text.Equals(string.Empty))
					{
						this.sounds[0].clip = this.audiolestgo;
						this.sounds[0].Play();
						this.informa.text = "G O";
						this.inicio = false;
					}
				}
				// An empty clock text is the game-over signal from the "#" format when the
				// remaining time reaches zero.
				if (this.cuentaatras.text == string.Empty)
				{
					this.cuentaatras.text = "0";
					this.informa.text = "G A M E  O V E R";
					this.sounds[0].clip = this.audiogameover;
					this.sounds[0].Play();
					gameover = true;
					this.informa.enabled = true;
					cambiarnivel = true;
					// Sends points this level, level reached and running total as the analytics
					// event's parameters.
					var parameters = new Dictionary<string, object> {
						{ "DragonesCazados", scoremax },
						{ "LevelGameOver", cachepok.levelpok },
						{ "DragonesTotales", highscore },
					};
					// Trigger a "GameOver" event with the supplied game parameters.
					Analytics.CustomEvent("GameOver", parameters);
					// Static flag read by the rewards script.
					ganarpremios.gameover = true;
					this.LastTime = Time.time;
				}
				// Hides the info text Tiempo seconds after the last score, or after the last level
				// up.
				if (Time.time - this.LastTime > this.Tiempo && !gameover)
				{
					this.informa.enabled = false;
					this.LastTime = Time.time;
				}
				else if (Time.time - LastTimelevel > this.Tiempo && !gameover)
				{
					this.informa.enabled = false;
				}
				// Respawns when the ball leaves the ±6 box on x and z, drops to y −7 or lower, has
				// hit something, or no throw is in flight.
				if (base.transform.position.y <= -7f || base.transform.position.z <= -6f || base.transform.position.z >= 6f || base.transform.position.x >= 6f || base.transform.position.x <= -6f || this.contacto || !this.fuerzaleida)
				{
					this.nuevabolaterreno = false;
					this.nuevabolapulsacion = false;
					this.ponerbola();
				}
				dragones.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Adds points to the level count and the running total, then either levels up or just
	/// refreshes the HUD through UpdateScore.
	/// </summary>
	public void AddScore (int newscore)
	{
		this.scoremax += newscore;
		this.highscore += newscore;
		this.movertextorecor.GetComponent<movertextostep>().puntuacion = true;
		// Quota reached. For example, with quota 5 and scoremax 4, a +3 hit gives 7; 5 − 7 = −2 is
		// at most zero, so the level goes up and the remaining count shows "0".
		if (cachepok.contadormaxlevel - this.scoremax <= 0)
		{
			this.levelpok++;
			this.informa.text = "L E V E L   UP!";
			this.informa.enabled = true;
			cambiarnivel = true;
			LastTimelevel = Time.time;

			if (cachepok.contadormaxlevel - this.scoremax >= 0)
			{
				this.pokmaxlevel.text = (cachepok.contadormaxlevel - this.scoremax).ToString();
			}
			else
			{
				this.pokmaxlevel.text = "0";
			}
			// The level-up bonus is the whole number of seconds left on the clock text. For
			// example, a total of 40 with "8" left becomes 48.
			int nuevahighscore = highscore + int.Parse(this.cuentaatras.text);
			this.texth.text = highscore.ToString ();
			tiempopartidainicio = Time.time;
			this.soundlevel.clip = this.Levelup;
			this.soundlevel.Play ();
			this.highscore = nuevahighscore;
			cachepok.highscore = this.highscore;
			cachepok.levelpok = this.levelpok;
				// Saves the level, the total, and potencia and numberget for indices 0 to
				// dragmax−1 under keys "potencia_i" and "numberget_i".
				PlayerPrefs.SetInt ("levelpok", levelpok);
				PlayerPrefs.SetInt ("highscore", highscore);
				for (int i = 0; i < cachepok.dragmax; i++) {
					string potenciaparametro = "potencia_" + i.ToString ();
					string numerogetcatch = "numberget_" + i.ToString ();
					PlayerPrefs.SetInt (potenciaparametro, cachepok.potencia[i]);
					PlayerPrefs.SetInt (numerogetcatch, cachepok.numberget[i]);
				}
				PlayerPrefs.Save ();

			// The check uses the level after the increment: levels 1, 3 and 5 raise the
			// ball-reward flag, and every other level raises the plain level-up flag.
			if ((cachepok.levelpok == 1) || (cachepok.levelpok == 3) || (cachepok.levelpok == 5))
			{
				ganarpremios.ganarbola = true;
			}
			else
			{
				ganarpremios.subenivel = true;
			}
			LastTimeinfolevel = Time.time;
			// Reports the total and the level to two leaderboards; the callbacks ignore the
			// result.
			Social.ReportScore (highscore, "PLAY_GAMES_ID_01", success => {
			});
			Social.ReportScore(cachepok.levelpok, "PLAY_GAMES_ID_12", success => {
			});
		}
		else
		{
			this.UpdateScore();
		}
	}

	/// <summary>
	/// Refreshes the remaining quota and total, plays the coin sound, shows the info text and
	/// restarts its Tiempo display timer.
	/// </summary>
	private void UpdateScore ()
	{
		this.pokmaxlevel.text = (cachepok.contadormaxlevel - this.scoremax).ToString();
		this.texth.text = highscore.ToString ();
		this.soundcoin.clip = this.audiook;
		this.soundcoin.Play();
		this.informa.enabled = true;
		this.LastTime = Time.time;
	}

	/// <summary>
	/// Places the ball back at the camera: sets the star sprite for cachepok.bolamayor, restarts
	/// the jump animation, freezes the body, copies the camera pose, reparents to the camera and
	/// offsets 0.2 down and 0.6 forward in camera-local space.
	/// </summary>
	private void ponerbola ()
	{
		if (!menuabierto)
		{
			this.estrellas.GetComponent<SpriteRenderer>().sprite = this.bolaestrella[cachepok.bolamayor];
			this.mosterball.SetActive(true);
			this.saltabola = this.mosterball.GetComponent<Animation>();
			this.saltabola.Play("jumpmoster");
			this.saltabola.enabled = true;
			this.bola.constraints = RigidbodyConstraints.FreezeAll;
			base.transform.position = this.camaraang.transform.position;
			base.transform.rotation = this.camaraang.transform.rotation;
			base.transform.parent = this.camaraang.transform;
			base.transform.Translate(new Vector3(0f, -0.2f, 0.6f));
			this.contacto = false;
			this.contador = 0;
		}
	}

	/// <summary>
	/// Returns the clockwise angle from +y in the range [0, 2π). For example, (1, 0) gives π/2, and
	/// (−1, 0) gives Atan2 = −π/2, which is shifted to 3π/2.
	/// </summary>
	public static float Angle (Vector2 p_vector2)
	{
		if (p_vector2.x < 0f)
		{
			return 6.283186f + Mathf.Atan2(p_vector2.x, p_vector2.y);
		}
		return Mathf.Atan2(p_vector2.x, p_vector2.y);
	}

	/// <summary>
	/// Rescales a touch's movement to the current frame's duration. For example, Time.deltaTime
	/// 0.016 and a touch deltaTime of 0.032 give a factor of 0.5, so (0, 40) becomes (0, 20). A
	/// zero touch time makes the ratio infinite or NaN, and the factor falls back to 1.
	/// </summary>
	public static Vector2 FixTouchDelta (Touch aT)
	{
		float factor = Time.deltaTime/aT.deltaTime;
		if (float.IsNaN(factor) || float.IsInfinity(factor))
		{
			factor = 1f;
		}
		return aT.deltaPosition * factor;
	}

	/// <summary>
	/// After one second, stops the shared abrircamera.mCamera and clears the reference if it is
	/// still playing.
	/// </summary>
	private IEnumerator volveraniveles ()
	{
		yield return new WaitForSeconds(1f);
		if (abrircamera.mCamera != null && abrircamera.mCamera.isPlaying)
		{
			Debug.Log("is still playing");
			abrircamera.mCamera.Stop();
			abrircamera.mCamera = null;
		}
	}

	/// <summary>
	/// Starts a coroutine that yields a three-second wait.
	/// </summary>
	public void hayqueesperar ()
	{
		base.StartCoroutine(this.esperar());
	}

	private IEnumerator esperar ()
	{
		yield return new WaitForSeconds(3f);
	}
	
	/// <summary>
	/// Loads level settings into cachepok; gyro mode doubles the time limit. For example, level 2
	/// gives 50 s in gyro mode or 25 s otherwise, a quota of 15 and a distance value of 10. Levels
	/// 15 and above, and negative levels, get 300 s or 150 s with a quota of 150.
	/// </summary>
	public static void cambiardenivel ()
	{
		actualizartodo = true;
		cambiarnivel = false;
		switch (cachepok.levelpok)
		{
		case 0:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 30;
			}
			else
			{
				cachepok.tiempopartida = 15;
			}
			cachepok.contadormaxlevel = 5;
			// Only level 0 resets bolamayor and pokmayor.
			cachepok.bolamayor = 0;
			cachepok.pokmayor = 5;
			cachepok.porcentajedistancialevel = 0;
			break;
		case 1:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 40;
			}
			else
			{
				cachepok.tiempopartida = 20;
			}
			cachepok.contadormaxlevel = 10;
			cachepok.porcentajedistancialevel = 5;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_13", 1);
			break;
		case 2:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 50;
			}
			else
			{
				cachepok.tiempopartida = 25;
			}
			cachepok.contadormaxlevel = 15;
			cachepok.porcentajedistancialevel = 10;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_14", 1);
			break;
		case 3:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 60;
			}
			else
			{
				cachepok.tiempopartida = 30;
			}
			cachepok.contadormaxlevel = 20;
			cachepok.porcentajedistancialevel = 15;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_15", 1);
			break;
		case 4:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 70;
			}
			else
			{
				cachepok.tiempopartida = 35;
			}
			cachepok.contadormaxlevel = 25;
			cachepok.porcentajedistancialevel = 20;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_16", 1);
			break;
		case 5:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 80;
			}
			else
			{
				cachepok.tiempopartida = 40;
			}
			cachepok.contadormaxlevel = 30;
			cachepok.porcentajedistancialevel = 25;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_17", 1);
			break;
		case 6:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 90;
			}
			else
			{
				cachepok.tiempopartida = 45;
			}
			cachepok.contadormaxlevel = 35;
			cachepok.porcentajedistancialevel = 30;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_18", 1);
			break;
		case 7:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 100;
			}
			else
			{
				cachepok.tiempopartida = 50;
			}
			cachepok.contadormaxlevel = 40;
			cachepok.porcentajedistancialevel = 35;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_19", 1);
			break;
		case 8:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 110;
			}
			else
			{
				cachepok.tiempopartida = 55;
			}
			cachepok.contadormaxlevel = 45;
			cachepok.porcentajedistancialevel = 40;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_20", 1);
			break;
		case 9:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 120;
			}
			else
			{
				cachepok.tiempopartida = 60;
			}
			cachepok.contadormaxlevel = 50;
			cachepok.porcentajedistancialevel = 45;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_21", 1);
			break;
		case 10:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 130;
			}
			else
			{
				cachepok.tiempopartida = 65;
			}
			cachepok.contadormaxlevel = 55;
			cachepok.porcentajedistancialevel = 50;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_22", 1);
			break;
		case 11:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 140;
			}
			else
			{
				cachepok.tiempopartida = 70;
			}
			cachepok.contadormaxlevel = 60;
			cachepok.porcentajedistancialevel = 60;
			break;
		case 12:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 150;
			}
			else
			{
				cachepok.tiempopartida = 75;
			}
			cachepok.contadormaxlevel = 65;
			cachepok.porcentajedistancialevel = 70;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_23", 1);
			break;
		case 13:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 160;
			}
			else
			{
				cachepok.tiempopartida = 80;
			}
			cachepok.contadormaxlevel = 70;
			cachepok.porcentajedistancialevel = 80;
			break;
		case 14:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 170;
			}
			else
			{
				cachepok.tiempopartida = 85;
			}
			cachepok.contadormaxlevel = 75;
			cachepok.porcentajedistancialevel = 90;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_24", 1);
			break;
		case 15:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 300;
			}
			else
			{
				cachepok.tiempopartida = 150;
			}
			cachepok.contadormaxlevel = 150;
			cachepok.porcentajedistancialevel = 100;
			GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_25", 1);
			break;
		default:
			if (cachepok.modogyro)
			{
				cachepok.tiempopartida = 300;
			}
			else
			{
				cachepok.tiempopartida = 150;
			}
			cachepok.contadormaxlevel = 150;
			cachepok.porcentajedistancialevel = 100;
			break;
		}
		// Achievement progress for milestone levels; some achievements get partial percentages
		// over several consecutive levels.
		switch (cachepok.levelpok)
		{
			case 3:
				Social.ReportProgress("PLAY_GAMES_ID_02", 100, success => {
				});
				break;
			case 6:
				Social.ReportProgress("PLAY_GAMES_ID_03", 100, success => {
				});
				break;
			case 9:
				Social.ReportProgress("PLAY_GAMES_ID_04", 100, success => {
				});
				break;
			case 10:
				Social.ReportProgress("PLAY_GAMES_ID_05", 30, success => {
				});
				break;
			case 11:
				Social.ReportProgress("PLAY_GAMES_ID_05", 60, success => {
				});
				break;
			case 12:
				Social.ReportProgress("PLAY_GAMES_ID_05", 100, success => {
				});
				break;
			case 13:
				Social.ReportProgress("PLAY_GAMES_ID_06", 30, success => {
				});
				break;
			case 14:
				Social.ReportProgress("PLAY_GAMES_ID_06", 60, success => {
				});
				break;
			case 15:
				Social.ReportProgress("PLAY_GAMES_ID_06", 100, success => {
				});
				break;
			case 16:
				Social.ReportProgress("PLAY_GAMES_ID_07", 100, success => {
				});
				break;
			case 17:
				Social.ReportProgress("PLAY_GAMES_ID_08", 20, success => {
				});
				break;
			case 18:
				Social.ReportProgress("PLAY_GAMES_ID_08", 40, success => {
				});
				break;
			case 19:
				Social.ReportProgress("PLAY_GAMES_ID_08", 60, success => {
				});
				break;
			case 20:
				Social.ReportProgress("PLAY_GAMES_ID_08", 80, success => {
				});
				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_08", 1);
				break;
			case 21:
				Social.ReportProgress("PLAY_GAMES_ID_08", 100, success => {
				});
				break;
			case 30:
				GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement("PLAY_GAMES_ID_09", 50, success => {
				});
				break;
			case 40:
				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_09", 1);
				break;
			case 41:
				Social.ReportProgress("PLAY_GAMES_ID_09", 100, success => {
				});
				break;
			case 100:
				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_10", 1);
				break;
			case 200:
				GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent ("PLAY_GAMES_ID_11", 1);
				break;
		}
	}

	/// <summary>
	/// Opens a store page through Application.OpenURL.
	/// </summary>
	public void cargargoogleplay()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.elbevo.dragongowx");
	}

	public void cargarlogros()
	{
		Social.ShowAchievementsUI();
	}

	public void cargarpuntos()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI ("PLAY_GAMES_ID_01");
	}

	public void cargaramigos()
	{
		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// Closes the menu, restores the HUD, saves through movcuerpo.grabarballdrag and reloads the
	/// level, so the next Update restarts the round with the full time.
	/// </summary>
	public void cerrarmenu ()
	{
		menuabierto = false;
		actualizartodo = true;
		gameover = false;
		this.hayqueesperar();
		this.canvaprincipal.SetActive(true);
		this.bolita.SetActive(true);
		this.diana.SetActive(true);
		this.menujuego.SetActive(menuabierto);
		this.texto3d.SetActive(true);
		movcuerpo.grabarballdrag();
		cambiardenivel();
	}

	/// <summary>
	/// Shows the HUD but leaves menuabierto true and actualizartodo false, so Update stays paused
	/// and ponerbola does nothing until another button clears the flag.
	/// </summary>
	public void cerrarmenubola()
	{
		menuabierto = true;
		actualizartodo = false;
		gameover = false;
		this.hayqueesperar();
		this.canvaprincipal.SetActive(true);
		this.bolita.SetActive(true);
		this.diana.SetActive(true);
		this.texto3d.SetActive(true);
		this.menujuego.SetActive(false);
		movcuerpo.grabarballdrag();
	}

	/// <summary>
	/// Pauses gameplay through menuabierto, restores a time scale of 1 and hides the HUD and reward
	/// panels.
	/// </summary>
	public void abrirmenu()
	{
		menuabierto = true;
		this.menujuego.SetActive(menuabierto);
		Time.timeScale = 1f;
		this.canvaprincipal.SetActive(false);
		this.bolita.SetActive(false);
		this.diana.SetActive(false);
		this.videopremio.SetActive(false);
		this.premiolevel.SetActive(false);
		this.seguir.SetActive(false);
		this.texto3d.SetActive(false);
	}

	/// <summary>
	/// Restarts at the current level: cambiardenivel reloads its settings and actualizartodo
	/// triggers the reset in the next Update.
	/// </summary>
	public void reiniciarpartida()
	{
		gameover = false;
		menuabierto = false;
		actualizartodo = true;
		cambiardenivel();
		this.canvaprincipal.SetActive(true);
		this.bolita.SetActive(true);
		this.diana.SetActive(true);
		this.texto3d.SetActive(true);
		this.menujuego.SetActive(menuabierto);
	}
}

// Stand-in for the Unity engine (namespace UnityEngine), written for this project from the calls in src/ and example/.
// Only the members they use. Motor, at the end, is the engine's own part: the frame loop, coroutines and a plain
// physics step. No renderer, no sound; colliders are boxes along the world axes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum Space { World, Self }
    public enum TouchPhase { Began, Moved, Ended }
    public enum RigidbodyConstraints { None, FreezeAll }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Turns about z, then x, then y, in degrees
        public static Quaternion Euler(float x, float y, float z) => Eje(0, 1, 0, y) * Eje(1, 0, 0, x) * Eje(0, 0, 1, z);

        static Quaternion Eje(float ax, float ay, float az, float grados)
        {
            float mitad = grados * Mathf.Deg2Rad / 2, s = MathF.Sin(mitad);
            return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(mitad));
        }

        public Vector3 eulerAngles => new Vector3(
            Grados(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
            Grados(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Grados(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Grados(float radianes)
        {
            float g = radianes * Mathf.Rad2Deg % 360;
            return g < 0 ? g + 360 : g;
        }

        internal Quaternion inversa => new Quaternion(-x, -y, -z, w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random generador = new System.Random();
        /// <summary>
        /// Draws from min up to just below max, because NextDouble stays under 1; Unity's float
        /// Range also takes in max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generador.NextDouble() * (max - min);
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    public static class Input
    {
        public static int touchCount => Motor.toques.Count;
        public static Touch GetTouch(int index) => Motor.toques[index];
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        readonly List<Component> componentes = new List<Component>();
        bool activo = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Motor.objetos.Add(this);
        }

        public bool activeSelf => activo;
        internal bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activo = value;

        // A RectTransform takes the place of the Transform, as in Unity
        public T AddComponent<T>() where T : Component, new()
        {
            T componente = new T { gameObject = this };
            if (componente is Transform nuevo)
            {
                componentes.Remove(transform);
                transform = nuevo;
            }
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Motor.Seguir(routine);
    }

    // World position and rotation follow the parent (its scale is left out)
    public class Transform : Component
    {
        Transform padre;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => padre;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                padre = value;
                position = p;
                rotation = r;
            }
        }

        public Transform root => padre == null ? this : padre.root;

        public Vector3 position
        {
            get => padre == null ? localPosition : padre.position + padre.rotation * localPosition;
            set => localPosition = padre == null ? value : padre.rotation.inversa * (value - padre.position);
        }

        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : padre.rotation.inversa * value;
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
                localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
            else
                rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        /// <summary>
        /// False on a new body in this stub, whereas a new Rigidbody in Unity has gravity on.
        /// </summary>
        public bool useGravity;
        internal Vector3 velocidad;
        internal List<GameObject> tocando = new List<GameObject>();

        // Mass 1, the force acting over one frame
        public void AddForce(Vector3 force) => velocidad += force * Time.deltaTime;
    }

    public abstract class Collider : Component
    {
        internal abstract Vector3 centro { get; }
        internal abstract Vector3 medio { get; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 centro => transform.position;
        /// <summary>
        /// Sized by localScale.x alone and without the parent's scale, whereas Unity scales a
        /// sphere by the largest axis of its world scale.
        /// </summary>
        internal override Vector3 medio => new Vector3(1, 1, 1) * (radius * transform.localScale.x);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        Vector3 escalado(Vector3 v) => new Vector3(v.x * transform.localScale.x, v.y * transform.localScale.y, v.z * transform.localScale.z);
        /// <summary>
        /// The center offset is not turned by the object's rotation, whereas Unity rotates it with
        /// the object.
        /// </summary>
        internal override Vector3 centro => transform.position + escalado(center);
        internal override Vector3 medio => escalado(size) * 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioClip { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Both empty in this stub: no clip is played or stopped.
        /// </summary>
        public void Play(string animation) { }
        public void Stop(string name) { }
    }

    public class Animator : Behaviour { }
    public struct AnimatorStateInfo { }
    public class Canvas : Behaviour { }
    public class Sprite { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public class WebCamTexture
    {
        /// <summary>
        /// Never true in this stub, since nothing here starts a camera; in Unity it becomes true
        /// after Play.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Stop() => isPlaying = false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // No store, no sign-in here: each call prints what was asked, and every callback answers false
    public static class Application
    {
        public static void OpenURL(string url) => Motor.Pedido("Application.OpenURL", url);
    }

    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Motor.Pedido("Social.ReportScore", score, board);
            callback(false);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Motor.Pedido("Social.ReportProgress", achievementID, progress);
            callback(false);
        }

        public static void ShowAchievementsUI() => Motor.Pedido("Social.ShowAchievementsUI");
        public static void ShowLeaderboardUI() => Motor.Pedido("Social.ShowLeaderboardUI");
    }

    // Keys kept in a text file, one "key=value" a line: playerprefs.txt in the working folder,
    // or the file that the PLAYERPREFS_FILE variable names (read again when it changes)
    public static class PlayerPrefs
    {
        static string ruta;
        static Dictionary<string, string> valores;

        static Dictionary<string, string> claves
        {
            get
            {
                string archivo = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
                // When the variable comes to name another file, keys that were set but not saved
                // are dropped and the new file is read, which Unity's store never does.
                if (archivo != ruta)
                {
                    ruta = archivo;
                    valores = new Dictionary<string, string>();
                    if (File.Exists(ruta))
                        foreach (string linea in File.ReadAllLines(ruta))
                        {
                            int igual = linea.IndexOf('=');
                            if (igual > 0) valores[linea.Substring(0, igual)] = linea.Substring(igual + 1);
                        }
                }
                return valores;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            claves.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : defaultValue;
        public static string GetString(string key, string defaultValue = "") => claves.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => claves[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => claves[key] = value;
        public static void Save()
        {
            Dictionary<string, string> guardar = claves;
            File.WriteAllLines(ruta, guardar.Select(c => c.Key + "=" + c.Value));
        }
    }

    // The engine's own part, driven by the program that stands in for Unity
    public static class Motor
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        public static readonly List<Touch> toques = new List<Touch>();
        static readonly HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();
        static readonly List<(IEnumerator rutina, float hasta)> rutinas = new List<(IEnumerator, float)>();

        // An empty scene, at time 0
        public static void Reiniciar()
        {
            objetos.Clear();
            toques.Clear();
            iniciados.Clear();
            rutinas.Clear();
            Time.time = 0;
            Time.timeScale = 1f;
        }

        // One frame: Start once, the physics step, Update, then the coroutines that are due; in the order the objects were made
        public static void Paso(float paso)
        {
            Time.deltaTime = paso * Time.timeScale;
            foreach (MonoBehaviour m in Activos())
                if (iniciados.Add(m)) Llamar(m, "Start");
            Fisica();
            foreach (MonoBehaviour m in Activos())
                if (m.enabled && m.gameObject.activeInHierarchy) Llamar(m, "Update");
            List<(IEnumerator rutina, float hasta)> listas = rutinas.FindAll(r => r.hasta <= Time.time);
            rutinas.RemoveAll(r => r.hasta <= Time.time);
            foreach (var r in listas) Seguir(r.rutina);
            Time.time += Time.deltaTime;
        }

        static List<MonoBehaviour> Activos() =>
            objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(m => m.enabled).ToList();

        static void Llamar(MonoBehaviour m, string metodo, params object[] argumentos)
        {
            MethodInfo llamado = m.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                llamado?.Invoke(m, llamado.GetParameters().Length == 0 ? null : argumentos);
            }
            catch (TargetInvocationException e)
            {
                // A script's exception leaves Paso and ends the frame loop, whereas Unity logs it
                // and goes on with the other scripts.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Seguir(IEnumerator rutina)
        {
            if (rutina.MoveNext())
                rutinas.Add((rutina, Time.time + (rutina.Current is WaitForSeconds espera ? espera.segundos : 0)));
        }

        // Moves each body that is not frozen, and calls OnCollisionEnter on its scripts when it first touches another collider
        static void Fisica()
        {
            foreach (GameObject cuerpo in objetos.ToList())
            {
                Rigidbody rb = cuerpo.GetComponent<Rigidbody>();
                Collider propio = cuerpo.GetComponent<Collider>();
                if (rb == null || !cuerpo.activeInHierarchy) continue;
                if (rb.constraints == RigidbodyConstraints.FreezeAll)
                    rb.velocidad = Vector3.zero;
                else
                {
                    if (rb.useGravity) rb.velocidad.y -= 9.81f * Time.deltaTime;
                    cuerpo.transform.position += rb.velocidad * Time.deltaTime;
                }
                if (propio == null) continue;
                List<GameObject> ahora = objetos.Where(o => o != cuerpo && o.activeInHierarchy && o.GetComponent<Collider>() != null && Tocan(propio, o.GetComponent<Collider>())).ToList();
                // Only this body's own scripts hear of the contact, and the bodies keep passing
                // through each other; Unity also calls OnCollisionEnter on the other object's
                // scripts and keeps the colliders apart.
                foreach (GameObject otro in ahora.Except(rb.tocando))
                    foreach (MonoBehaviour m in cuerpo.GetComponents<MonoBehaviour>())
                        Llamar(m, "OnCollisionEnter", new Collision { gameObject = otro });
                rb.tocando = ahora;
            }
        }

        static bool Tocan(Collider a, Collider b)
        {
            Vector3 d = a.centro - b.centro, m = a.medio + b.medio;
            return Math.Abs(d.x) <= m.x && Math.Abs(d.y) <= m.y && Math.Abs(d.z) <= m.z;
        }

        // What a store, sign-in, achievement or analytics call asked for
        internal static void Pedido(string que, params object[] datos) =>
            Console.WriteLine("[servicio] " + que + "(" + string.Join(", ", datos.Select(d => Convert.ToString(d, CultureInfo.InvariantCulture))) + ")");
    }
}

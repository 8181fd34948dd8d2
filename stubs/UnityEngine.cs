// Stand-in of the Unity engine, not the engine: what src/ and the host call, and a frame loop (Motor).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    N.Quaternion q;
    const float G = MathF.PI / 180;
    public static Quaternion Euler(float x, float y, float z) => // degrees, about Z, then X, then Y
        new() { q = N.Quaternion.CreateFromYawPitchRoll(y * G, x * G, z * G) };
    public static Quaternion operator *(Quaternion a, Quaternion b) => new() { q = a.q * b.q };
    public static Vector3 operator *(Quaternion a, Vector3 v) { var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q); return new(r.X, r.Y, r.Z); }
}

public static class Mathf { public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max); }
/// <summary>
/// This stub fixes each frame at 0.02 s, while Unity measures every frame, so here 50 frames are
/// always one second.
/// </summary>
public static class Time { public static readonly float deltaTime = 0.02f; }
public static class Debug { public static void Log(object mensaje) => Console.WriteLine(mensaje); }
public enum KeyCode { Space, Mouse0 }
public enum ForceMode { Impulse }
public enum CursorLockMode { None, Locked }
public static class Cursor { public static CursorLockMode lockState; }

public static class Input
{
    public static Dictionary<string, float> ejes = new();
    public static HashSet<KeyCode> teclasAbajo = new();
    public static float GetAxis(string nombre) => ejes.GetValueOrDefault(nombre);
    public static bool GetKeyDown(KeyCode tecla) => teclasAbajo.Contains(tecla);
}

public class Transform
{
    public GameObject gameObject;
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
    public Vector3 position // set on roots only
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = value;
    }
    public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public void Translate(Vector3 v) => position += rotation * v;
    public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    public void Rotate(Vector3 angulos) => Rotate(angulos.x, angulos.y, angulos.z);
    public Transform Find(string nombre) => Motor.escena.FirstOrDefault(o => o.transform.parent == this && o.name == nombre)?.transform;
}

public class GameObject
{
    public string name, tag;
    public bool activeSelf = true;
    internal bool iniciado;
    public Transform transform;
    public List<Component> componentes = new();

    public GameObject(string name, string tag = "", Transform parent = null, bool prefab = false)
    {
        (this.name, this.tag) = (name, tag);
        transform = new Transform { gameObject = this, parent = parent };
        if (!prefab) Motor.escena.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; componentes.Add(c); return c; }
    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    public bool CompareTag(string t) => tag == t;
    public void SetActive(bool valor) => activeSelf = valor;
    public static GameObject Find(string nombre) => Motor.escena.FirstOrDefault(o => o.name == nombre && o.activeSelf);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Copia(GameObject o) { var c = (Component)MemberwiseClone(); c.gameObject = o; return c; }
}

public class Rigidbody : Component // of mass 1, without gravity
{
    public Vector3 velocity;
    public void AddForce(Vector3 fuerza, ForceMode modo) => velocity += fuerza;
}
public class Collider : Component { public bool enabled = true; }
public class Collision { public GameObject gameObject; }

public class MonoBehaviour : Component
{
    /// <summary>
    /// This stub rounds the delay to whole frames; Unity schedules by elapsed time.
    /// </summary>
    public void Invoke(string metodo, float segundos) =>
        Motor.invocaciones.Add((this, metodo, Motor.cuadro + (int)Math.Round(segundos / Time.deltaTime)));

    public static GameObject Instantiate(GameObject prefab, Vector3 posicion, Quaternion giro)
    {
        var copia = new GameObject(prefab.name + "(Clone)", prefab.tag);
        // This stub copies only components; Unity's Instantiate also clones the prefab's children.
        copia.componentes.AddRange(prefab.componentes.Select(c => c.Copia(copia)));
        copia.transform.position = posicion;
        copia.transform.localRotation = giro;
        return copia;
    }

    public static void Destroy(GameObject obj)
    {
        // Removal happens at once here, while Unity destroys the object after the current frame's
        // updates.
        Motor.escena.Remove(obj);
        foreach (var hijo in Motor.escena.Where(o => o.transform.parent == obj.transform).ToList()) Destroy(hijo);
    }
}

// The frame loop.
public static class Motor
{
    public static List<GameObject> escena = new();
    internal static List<(MonoBehaviour b, string metodo, int cuadro)> invocaciones = new();
    internal static int cuadro;

    static bool Vivo(GameObject o) => escena.Contains(o) && o.activeSelf;

    // Found by name, private too; only for active objects still in the scene.
    static void Llamar(MonoBehaviour b, string mensaje, object arg = null)
    {
        var m = b.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null && Vivo(b.gameObject))
            m.Invoke(b, m.GetParameters().Length == 0 ? null : [arg]);
    }
    static void Enviar(string mensaje, GameObject o = null, object arg = null)
    {
        foreach (var b in (o == null ? escena.ToList() : [o]).SelectMany(o => o.componentes.OfType<MonoBehaviour>()))
            Llamar(b, mensaje, arg);
    }

    // Each pair in contactos touches unless a Collider of theirs is off.
    public static void Cuadro(params (GameObject a, GameObject b)[] contactos)
    {
        cuadro++;
        foreach (var o in escena.Where(o => !o.iniciado && Vivo(o)).ToList()) { o.iniciado = true; Enviar("Start", o); }
        Enviar("FixedUpdate");
        foreach (var rb in escena.SelectMany(o => o.componentes.OfType<Rigidbody>()))
            rb.transform.position += rb.velocity * Time.deltaTime;
        foreach (var (a, b) in contactos.Where(c => new[] { c.a, c.b }.All(o => Vivo(o) && o.GetComponent<Collider>()?.enabled != false)))
        {
            Enviar("OnCollisionEnter", a, new Collision { gameObject = b });
            Enviar("OnCollisionEnter", b, new Collision { gameObject = a });
        }
        Enviar("Update");
        foreach (var i in invocaciones.Where(i => i.cuadro <= cuadro).ToList()) { invocaciones.Remove(i); Llamar(i.b, i.metodo); }
        Input.teclasAbajo.Clear();
        SceneManagement.SceneManager.CargarPendiente();
    }
}

// The start: builds the scenes the editor held and plays typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// With no argument the game starts in SampleScene; a name other than SampleScene or final still
// builds a level, and that level has the tiger layout, as Construir's else branch shows.
Escenas.Cargar(args.FirstOrDefault() ?? "SampleScene");
// Reads until the input ends; each line runs its frames and prints one status line.
for (string linea; (linea = Console.ReadLine()) != null;) Console.WriteLine(Escenas.Jugar(linea));

public static class Escenas
{
    public static void Cargar(string nombre)
    {
        // The builder must be set before the pending load runs, because LoadScene only records the
        // name and CargarPendiente clears the old scene and then calls the builder.
        SceneManager.construir = Construir;
        SceneManager.LoadScene(nombre);
        SceneManager.CargarPendiente();
    }

    // One line of input: its words, its frames, then the status line.
    public static string Jugar(string linea)
    {
        // Axes set by a line hold for all of that line's frames and end with it, while
        // Motor.Cuadro clears the keys after the first frame.
        Input.ejes.Clear();
        (GameObject, GameObject)[] contactos = [];
        int cuadros = 1;
        foreach (var palabra in linea.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Splitting on both signs gives [name, value] for "Vertical=1" and [bullet, target]
            // for "Bala(Clone)>Gallina1"; for a plain key the word itself is both the first and
            // the last part.
            var p = palabra.Split('=', '>');
            var (a, b) = (GameObject.Find(p[0]), GameObject.Find(p[^1]));
            // A pair is kept only when both names find active objects in the scene; a pair naming
            // a missing object falls through to the later cases.
            if (palabra.Contains('>') && a != null && b != null) contactos = [.. contactos, (a, b)];
            else if (p[0] == "frames") cuadros = int.Parse(p[1]);
            else if (p[0] == "call")
                foreach (var c in Motor.escena.SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList())
                    c.GetType().GetMethod(p[1], Type.EmptyTypes)?.Invoke(c, null);
            else if (palabra.Contains('=')) Input.ejes[p[0].Replace('_', ' ')] = float.Parse(p[1]);
            else if (Enum.TryParse(palabra, out KeyCode tecla)) Input.teclasAbajo.Add(tecla);
            else Console.WriteLine("No hay: " + palabra);
        }
        // Contacts happen only in the first frame, so "Mouse0 frames=10" fires once and then runs
        // nine more frames with no key down.
        for (int i = 0; i < cuadros; i++) Motor.Cuadro(i == 0 ? contactos : []);
        // The final scene has no Jugador, so the status is then only the scene and the cursor, as
        // in "final | cursor None".
        var j = GameObject.Find("Jugador")?.GetComponent<PlayerController>();
        return $"{SceneManager.GetActiveScene().name} | cursor {Cursor.lockState}" + (j == null ? "" :
            $" | Jugador {j.transform.position} vida {j.vidaJugador} puntos {j.puntosAcumulados} | {j.textoGanar.text}");
    }

    // SampleScene, Nivel2 and final, built when SceneManager.LoadScene names them.
    static void Construir(string nombre)
    {
        // The final scene holds only the restart button.
        if (nombre == "final") { new GameObject("BotonReiniciar").AddComponent<ReiniciarJuego>(); return; }
        new GameObject("Suelo", "Suelo");
        var jugador = new GameObject("Jugador");
        jugador.AddComponent<Rigidbody>();
        var control = jugador.AddComponent<PlayerController>();
        (control.PlayerSpeed, control.FuerzaSalto) = (5, 5);
        control.textoGanar = new GameObject("TextoGanar").AddComponent<Text>();
        // As a child, the camera follows the player's position and turn, because
        // Transform.position is worked out through the parent.
        var camara = new GameObject("Camara", parent: jugador.transform);
        camara.AddComponent<CamaraController>().PlayerBody = jugador.transform;
        var arma = new GameObject("Arma", parent: camara.transform).AddComponent<ArmaController>();
        arma.salidaBala = new GameObject("SalidaBala", parent: arma.transform).transform;
        // prefab: true keeps the bullet template out of the scene, so it gets no Start or Update
        // and GameObject.Find cannot see it; Instantiate copies its components.
        arma.prefabBala = new GameObject("Bala", prefab: true);
        arma.prefabBala.AddComponent<Rigidbody>();
        arma.prefabBala.AddComponent<Bala>().poder = 30;
        if (nombre == "SampleScene")
        {
            new GameObject("ArmaExhibida").AddComponent<Gun_rotation>();
            for (int i = 1; i <= 3; i++) new GameObject("Gallina" + i, "Gallina");
            // SampleScene gets two horses that chase the player; any other name gets the lone
            // tiger.
            for (int i = 1; i <= 2; i++) Enemigo("Caballo" + i, "Caballo").AddComponent<IAEnemigo>().target = jugador.transform;
        }
        else Enemigo("Tiger_001", "Tigre").AddComponent<IAEnemigoTigre>().target = jugador.transform;
    }

    static GameObject Enemigo(string nombre, string tag)
    {
        var enemigo = new GameObject(nombre, tag);
        enemigo.AddComponent<Collider>();
        enemigo.AddComponent<NavMeshAgent>();
        // The model child is named in lower case, so Find keeps Tiger_001 and tiger_001 apart.
        new GameObject(nombre.ToLower(), parent: enemigo.transform); // its model
        return enemigo;
    }
}

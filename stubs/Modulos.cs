// Stand-in of the engine's UI, AI and scene modules, not the engine.
namespace UnityEngine.UI { public class Text : Component { public string text = ""; } }

namespace UnityEngine.AI // keeps its destination; no path-finding
{
    public class NavMeshAgent : Component { public Vector3 destination; public void SetDestination(Vector3 d) => destination = d; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static System.Action<string> construir; // by the host
        static string activa, pendiente;
        public static Scene GetActiveScene() => new() { name = activa };
        public static void LoadScene(string nombre) => pendiente = nombre;

        // At a frame's end the old scene and its invokes go and the new one is built.
        public static void CargarPendiente()
        {
            if (pendiente == null) return;
            Motor.escena.Clear(); Motor.invocaciones.Clear();
            (activa, pendiente) = (pendiente, null);
            construir(activa);
        }
    }
}

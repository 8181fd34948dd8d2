using UnityEngine;
using UnityEngine.AI;

public class IAEnemigoTigre : MonoBehaviour
{
    // VARIABLES PUBLICAS, APARECEN EN EL EDITOR
    public Transform target;   //Position of pierda, it follows it
    public float vidaTigre = 150f;
    public bool tigreVivo = true; 


    // VARIABLES PRIVADAS 
    private NavMeshAgent agent; //Movement of mosnter
    void Start()
    {
        agent = GetComponent<NavMeshAgent>(); 
    }

    void Update()
    {
        
        // A dead tiger also stops choosing new destinations.
        if ((agent!= null) && (GameObject.Find("Jugador").GetComponent<PlayerController>().jugadorVivo == true) && (tigreVivo == true)){ // DIRIGIR ENEMIGO HACIA EL JUGADOR
            agent.SetDestination(target.position); // Ajustar el punto de destino
            }
    }
    /// <summary>
    /// With vidaTigre 150 and 20 per hit, the eighth hit takes it to -10 and marks it dead.
    /// </summary>
    public void restarvida(int vida){
            vidaTigre -= vida; 
            if (vidaTigre <= 0){
                tigreVivo = false;
            }
        }
}

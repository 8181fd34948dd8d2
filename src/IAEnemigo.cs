using UnityEngine;
using UnityEngine.AI;

public class IAEnemigo : MonoBehaviour
{
    // VARIABLES PUBLICAS, APARECEN EN EL EDITOR
    public Transform target;   //Position of pierda, it follows it
    public float vida = 100f; 


    // VARIABLES PRIVADAS 
    private NavMeshAgent agent; //Movement of mosnter
    void Start()
    {
        agent = GetComponent<NavMeshAgent>(); 
    }

    void Update()
    {
        
        // Chasing stops once the player is dead; the agent then keeps its last destination.
        if((agent!= null) && (GameObject.Find("Jugador").GetComponent<PlayerController>().jugadorVivo == true)){ // DIRIGIR ENEMIGO HACIA EL JUGADOR
            // The destination is refreshed every frame so the agent follows a moving target.
            agent.SetDestination(target.position); // Ajustar el punto de destino
            }
    }
}

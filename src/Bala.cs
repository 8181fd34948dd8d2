/*
 * Sets the bullet's velocity to its forward axis times poder and destroys it after tiempoVida
 * seconds. On collision it scores Gallina 1, Caballo 5 and Tigre 20 points on Jugador's
 * PlayerController, and a Tigre hit also takes 20 life from the tiger script on Tiger_001.
 */
using UnityEngine;

public class Bala : MonoBehaviour
{
    private Rigidbody balaRb;
    public float poder;
    public float tiempoVida = 4f;
    private float time;
    void Start(){
        balaRb = GetComponent<Rigidbody>();
        balaRb.velocity = transform.forward * poder;
    }

    void FixedUpdate(){
        // In FixedUpdate, deltaTime returns the fixed step, so time still counts seconds.
        time += Time.deltaTime;
       if(time >= tiempoVida){
            Destroy(gameObject);
        }
        
    }
    

    private void OnCollisionEnter (Collision collision){

        
        if (collision.gameObject.CompareTag("Gallina")){
            Destroy(collision.gameObject);
            GameObject.Find("Jugador").GetComponent<PlayerController>().SumarPuntos(1);
        }

        if (collision.gameObject.CompareTag("Caballo")){
            Destroy(collision.gameObject);
            GameObject.Find("Jugador").GetComponent<PlayerController>().SumarPuntos(5);

        }
        if (collision.gameObject.CompareTag("Tigre")){
            GameObject.Find("Jugador").GetComponent<PlayerController>().SumarPuntos(20);
            IAEnemigoTigre script_temporal = GameObject.Find("Tiger_001").GetComponent<IAEnemigoTigre>();
            // From the default 150, the eighth hit leaves -10 and sets tigreVivo false.
            script_temporal.restarvida(20);
            if (script_temporal.vidaTigre <= 0){
            GameObject temporal = collision.gameObject;
            Transform tigre = temporal.transform.Find("tiger_001");
            
            // The tiger object is kept, but its collider is disabled and its tiger_001 child
            // hidden.
            temporal.GetComponent<Collider>().enabled = false;
            tigre.gameObject.SetActive(false);           
            }
        }  
    }
}

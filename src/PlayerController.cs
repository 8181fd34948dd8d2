/*
 * Moves the player with the axis inputs, jumps with Space, loses health on contact with Caballo or
 * Tigre, and checks the outcome every frame. Other scripts read jugadorVivo to gate firing and
 * chasing, and Bala calls SumarPuntos to score. In SampleScene, 12 points shows a win message and
 * loads Nivel2 after five seconds. In any other scene, the win comes from tigreVivo turning false
 * on Tiger_001. Dying in any scene, or the tiger's death, unlocks the cursor and loads the final
 * scene after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    private Rigidbody PlayerRb; //Declarar el componente rigidbody
    public float PlayerSpeed;

    public float vidaJugador = 100f;
    public Text textoGanar;
    public bool jugadorVivo = true;

    public float FuerzaSalto;
    public bool enSuelo;
    public bool salto;

    public float puntosAcumulados;


    void Start()
    {
        PlayerRb = GetComponent<Rigidbody>(); 
        textoGanar.text = "";
    }
    
    public void SumarPuntos(int puntos){
        puntosAcumulados += puntos;
        Debug.Log("Total puntos acumulados: " + puntosAcumulados);
    }

    void Update()
    {
        if(jugadorVivo==true){
        float movH = Input.GetAxis("Horizontal");
        float movV = Input.GetAxis("Vertical");
        Vector3 Movement = new Vector3(movH, 0.0f, movV);
        // Translate uses local space, so the input moves the player relative to its own facing.
        transform.Translate(Movement * PlayerSpeed * Time.deltaTime); //VECTOR3(X Y Z)
        salto = Input.GetKeyDown(KeyCode.Space);
        
        if (salto && enSuelo)
        {
            PlayerRb.AddForce(Vector3.up * FuerzaSalto, ForceMode.Impulse);
            // Set true again only by touching an object tagged Suelo, which blocks a second jump
            // in mid-air.
            enSuelo = false;
        }
        
        } 

        if (vidaJugador <= 0){
            textoGanar.text = "MORISTE";
            jugadorVivo = false;
            Invoke("reintentar",5f);
        }

        if (SceneManager.GetActiveScene().name == "SampleScene"){
            if (puntosAcumulados >= 12){
            textoGanar.text = "GANASTE:! CON " + puntosAcumulados;
                Invoke("pasarNivel", 5f);
           
            }
        }else{
            if (GameObject.Find("Tiger_001").GetComponent<IAEnemigoTigre>().tigreVivo == false){
                textoGanar.text = "GANASTE!, HAS ELIMINADO AL TIGRE";
                Invoke("reintentar",5f);
            }
        }


        
    }

    public void pasarNivel(){
        SceneManager.LoadScene("Nivel2");
    }

        public void reiniciarPrimerNivel(){
            SceneManager.LoadScene("SampleScene");
        }

        public void reintentar(){
            Cursor.lockState = CursorLockMode.None; 
            SceneManager.LoadScene("final");
        }

    
    private void OnCollisionEnter(Collision collision)
    {
        
        if (collision.gameObject.CompareTag("Suelo"))
        {
            enSuelo = true;
        }

        if (collision.gameObject.CompareTag("Caballo")){
            // From 100, five Caballo hits at 20 each reach zero. A Tigre hit costs 22.
            vidaJugador -= 20f;
        }
        if (collision.gameObject.CompareTag("Tigre")){
            vidaJugador -= 22f;
        }
    }
        
    
        
}

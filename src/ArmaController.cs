/*
 * Spawns one prefabBala at salidaBala's position and rotation per left click, but only while the
 * Jugador object's PlayerController reports jugadorVivo.
 */
using UnityEngine;

public class ArmaController : MonoBehaviour
{
    public Transform salidaBala;
    public bool disparando;
    public GameObject prefabBala;
    
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        Cursor.lockState = CursorLockMode.Locked;
        
        // True only on the frame the button goes down, so holding it fires once.
        disparando = Input.GetKeyDown(KeyCode.Mouse0);
        
        if ( GameObject.Find("Jugador").GetComponent<PlayerController>().jugadorVivo == true){
            if (disparando){
            InstantiateBala();
            }    
        }
        
    }

   public void InstantiateBala(){
        Instantiate(prefabBala, salidaBala.position, salidaBala.rotation);
       
   }
}

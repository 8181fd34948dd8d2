/*
 * Provides a public method that loads the SampleScene scene when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReiniciarJuego : MonoBehaviour
{
    public void reiniciarPrimerNivel(){
        SceneManager.LoadScene("SampleScene");
    }
}

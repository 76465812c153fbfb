/*
 * Menu handlers: IniciarJuego spawns the entry sound object, loads the named scene and destroys
 * this object after time seconds; Salir quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlador : MonoBehaviour
{
    public float time=8f;
    public GameObject EnrtySound;

    public void IniciarJuego(string nombre)
     {
         Debug.Log("cambiando a la escena " + nombre);
         Instantiate(EnrtySound);
         SceneManager.LoadScene(nombre);
         Destroy(gameObject, time);
 
     }

     public void Salir(){
         Debug.Log("saliendo");
         Application.Quit();
     }
}

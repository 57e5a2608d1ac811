using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class ControlEscenas : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int getEscenaActual(){
        return SceneManager.GetActiveScene().buildIndex;
    }

    public void siguienteEscena(){
        // Loads the next scene by build index.
        SceneManager.LoadScene(getEscenaActual()+1);
    }

    /// <summary>
    /// Loads a scene by name, such as the menu.
    /// </summary>
    public void menuPrincipal(string Menu){
        SceneManager.LoadScene(Menu);
    }

    public void Salir(){
        Debug.Log("Salidose");
        Application.Quit();
    }
    public void reiniciarEscenaActual(){
        SceneManager.LoadScene(getEscenaActual());
    }
}

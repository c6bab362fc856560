using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title screen that only forwards to the main menu.
/// </summary>
public class InicioController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void pulsoStart(){
        SceneManager.LoadScene("MenuPrincipal");
    }
}

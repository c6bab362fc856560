/*
 * Main menu: Start resets the shared game state so a new game begins at level 1, stage 1, with
 * truck 0. The buttons open other scenes, and Escape returns to "Inicio".
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MenuPrincipalController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GlobalVars.FINISH = false;
        GlobalVars.GAME_OVER = false;
        GlobalVars.NEED_STOP = false;
        // Selects the first entry of GameController's truck material arrays.
        GlobalVars.PLAYER_TRUCK = 0;
        GlobalVars.GAME_LEVEL = 1;
        GlobalVars.GAME_FASE = 1;
    }

    // Update is called once per frame
    void Update()
    {
            
        if (Input.GetKeyUp(KeyCode.Escape)) {
			UnityManager.GetActiveUnityManager.LoadSceneMute("Inicio");
		}
    }
    public void pulsoNewGame(){
        SceneManager.LoadScene("SelectTruck");
    }

    public void pulsoSettings(){
        SceneManager.LoadScene("Settings");
    }

    public void pulsoControls(){
        SceneManager.LoadScene("Controls");
    }
}

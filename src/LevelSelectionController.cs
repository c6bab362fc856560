/*
 * Level selection screen: it hides the lock overlay on every level button that PlayerPrefs marks
 * as unlocked, starts the chosen level at the stage 1 scene, and returns to the main menu on
 * Escape or Back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionController : MonoBehaviour
{
    public GameObject[] listaNiveles;
    public GameObject Loading;

    private bool isLoading= false;
    /// <summary>
    /// Level 1 has no lock key, so the button at listaNiveles[i] is checked against level i+2. For
    /// example, LockLevel3 == 1 unlocks listaNiveles[1].
    /// </summary>
    private int checkLevel = 2;
    // Start is called before the first frame update
    void Start()
    {
        Loading.SetActive(false);
        for(int i = 0; i < listaNiveles.Length; i++){
            if(PlayerPrefs.GetInt("LockLevel"+checkLevel,0) == 1){
                listaNiveles[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            checkLevel++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape)) {
			UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
		}
    }

    public void pulsoBack(){
        // Once a level load starts, isLoading blocks any further presses.
        if(!isLoading){
            UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
        }
    }

    public void pulsoNivel(int nivel){
        if(!isLoading){
            // Level 1 is always playable; any other level needs its LockLevel key set to 1.
            if(nivel == 1 || PlayerPrefs.GetInt("LockLevel"+nivel,0) == 1){
                    isLoading = true;
                    Loading.SetActive(true);
                    
                    GlobalVars.GAME_LEVEL = nivel;
                    SceneManager.LoadSceneAsync("Game_1_Collect");
            }
        } 
    }
}

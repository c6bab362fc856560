/*
 * Runs one stage of a level. Start reads GlobalVars and the active scene name to pick the stage
 * number, then sets the time limit, shows the matching site, vehicles and controls, and paints the
 * trucks. Update counts the timer down, moves the demolition arm or the excavator from flags that
 * the UI button handlers set, and watches the timer and GlobalVars.FINISH to end the stage.
 * Finishing stages 1 to 3 pays 250 into the PlayerPrefs "Money" total and loads the next stage
 * scene. Finishing stage 4 unlocks the next level, and running out of time shows the game-over
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class GameController : MonoBehaviour
{
    /** TIEMPO DE LA PARTIDA */
    public Text txtTiempo;
    /// <summary>
    /// Shows the PlayerPrefs "Money" total; it is refreshed in Start and after each 250 payout
    /// here.
    /// </summary>
    public Text txtMoney;
    /// <summary>
    /// Visible exactly while GlobalVars.NEED_STOP is set; Update mirrors the flag every frame.
    /// </summary>
    public GameObject imgStop;

    /// <summary>
    /// Found in Start by the tag "Player". It is hidden in stage 2, its second child's tagged parts
    /// are repainted by loadTruck, and its third child is shown in stage 4.
    /// </summary>
    private GameObject TransportTruck;

    /// <summary>
    /// Found by the tag "BolaDemolicion"; its second child is the part that Update swings around
    /// Pivote in stage 2.
    /// </summary>
    private GameObject DemolitionTruck;

    /// <summary>
    /// Found by the tag "Excavadora"; shown in stages 1 and 3, hidden in stages 2 and 4.
    /// </summary>
    private GameObject ExcavatorTruck;

    /// <summary>
    /// Found by the tag "PalaExcavadora"; in stage 3 it must carry the Rotations and UpMove
    /// components that Update calls every frame.
    /// </summary>
    private GameObject Excavator;

    /// <summary>
    /// Shown in every stage except 4, where it is hidden and the three CierreObra objects are shown
    /// instead.
    /// </summary>
    public GameObject CierreVertedero;

    public GameObject CierreObra1;

    public GameObject CierreObra2;

    public GameObject CierreObra3;

    /** VENTANA EMERGENTE */
    public GameObject Pause;

    /// <summary>
    /// Opened only when stage 4 is completed, with time frozen.
    /// </summary>
    public GameObject Success;
    
    /// <summary>
    /// Opened when the timer reaches zero, with time frozen.
    /// </summary>
    public GameObject GameOver;

    /// <summary>
    /// Shown before every scene load started from this class except pulsoExit.
    /// </summary>
    public GameObject Loading;

    /// <summary>
    /// Control set for stages 1 and 4; ControlesB is used only in stage 2 and ControlesC only in
    /// stage 3.
    /// </summary>
    public GameObject ControlesA;

    public GameObject ControlesB;

    public GameObject ControlesC;

    /// <summary>
    /// Acelerador, Freno and btnCamera are visible only in stages 1 and 4, the driving stages.
    /// </summary>
    public GameObject Acelerador;

    public GameObject Freno;

    public GameObject btnCamera;

    /// <summary>
    /// World point that the demolition arm rotates around.
    /// </summary>
    public GameObject Pivote;

    /// <summary>
    /// Each site needs at least two children: child 0 is shown when the site is inactive, child 1
    /// when it is the active site. Child 1's fourth child must hold at least five children, because
    /// stages 3 and 4 select index 4.
    /// </summary>
    public GameObject[] ZonasObras;

    /// <summary>
    /// In stage 4 all of these are hidden, then the one with the same index as the active site is
    /// shown.
    /// </summary>
    public GameObject[] CamionesEscombros;

    /// <summary>
    /// Indexed by GlobalVars.PLAYER_TRUCK in loadTruck, so it needs more entries than the highest
    /// truck index; the same holds for truckCapoMaterialList.
    /// </summary>
    public Material[] truckBodyMaterialList;

    public Material[] truckCapoMaterialList;

    /// <summary>
    /// Enabled or disabled in Start to match GlobalVars.TIENE_SONIDO.
    /// </summary>
    public AudioSource musicaJuego;


    /// <summary>
    /// Set by pulsoPause and cleared by pulsoResume.
    /// </summary>
    private bool veoEmergente = false;

    /// <summary>
    /// Latched once the stage ends by timeout or completion, so the countdown stops and the end
    /// handling runs once.
    /// </summary>
    private bool isFinish;
    /// <summary>
    /// Held-button flags; the arm turns only while exactly one of the two is true.
    /// </summary>
    private bool rotoIzquierda = false;
    private bool rotoDerecha = false;

    /// <summary>
    /// Index of the active camera among the children of the transport truck's first child; cycled
    /// by pulsoCamera.
    /// </summary>
    private int cameraOn = 0;
    /// <summary>
    /// 1 for left, -1 for right and 0 when released; passed to Rotations.doRotate every frame of
    /// stage 3.
    /// </summary>
    private int excavatorRotation = 0;
    /// <summary>
    /// excavatorUp and excavatorDwn are 1 while their button is held and 0 after release.
    /// </summary>
    private int excavatorUp = 0;
    private int excavatorDwn = 0;

    // array of AudioListeners in the scene
    private AudioListener[] listaAudioListener;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Level --> "+GlobalVars.GAME_LEVEL);
        // GlobalVars fields keep their values across scene loads, and every stage ending sets
        // timeScale to 0, so both the flags and the time scale are reset here.
        GlobalVars.FINISH = false;
        GlobalVars.GAME_OVER = false;
        GlobalVars.NEED_STOP = false;
        Time.timeScale = 1;

        if(GlobalVars.TIENE_SONIDO){
            musicaJuego.enabled = (true);
        }else{
            musicaJuego.enabled = (false);
        }

        Pause.SetActive(false);
        Success.SetActive(false);
        GameOver.SetActive(false);
        Loading.SetActive(false);
        txtMoney.text = PlayerPrefs.GetInt("Money",0)+"";


        // The first digit found in the order 1 to 4 decides the stage. For example,
        // "Game_3_Excavator" contains neither "1" nor "2", so it gives stage 3. If the name has
        // none of these digits, GAME_FASE keeps its previous value.
        if(SceneManager.GetActiveScene().name.Contains("1")){
            GlobalVars.GAME_FASE = 1;
        }else if(SceneManager.GetActiveScene().name.Contains("2")){
            GlobalVars.GAME_FASE = 2;
        }else if(SceneManager.GetActiveScene().name.Contains("3")){
            GlobalVars.GAME_FASE = 3;
        }else if(SceneManager.GetActiveScene().name.Contains("4")){
            GlobalVars.GAME_FASE = 4;
        }

        if(GlobalVars.GAME_FASE == 1  || GlobalVars.GAME_FASE == 4){
            Acelerador.SetActive(true);
            Freno.SetActive(true);
            btnCamera.SetActive(true);
        }else{
            Acelerador.SetActive(false);
            Freno.SetActive(false);
            btnCamera.SetActive(false);
        }

        if(GlobalVars.GAME_FASE != 4){
            CierreVertedero.SetActive(true);
            CierreObra1.SetActive(false);
            CierreObra2.SetActive(false);
            CierreObra3.SetActive(false);
        }else{
            CierreVertedero.SetActive(false);
            CierreObra1.SetActive(true);
            CierreObra2.SetActive(true);
            CierreObra3.SetActive(true);
        }
        
        // Levels 1 to 3 get 150 s for stages 1 and 4 and 90 s for stages 2 and 3; higher levels
        // get half of that, 75 s and 45 s.
        if(GlobalVars.GAME_LEVEL <= 3){
            switch(GlobalVars.GAME_FASE){
                case 1:
                    GlobalVars.TIEMPO_PARTIDA = 150f;
                    break;
                case 2:
                    GlobalVars.TIEMPO_PARTIDA = 90f;
                    break;
                case 3:
                    GlobalVars.TIEMPO_PARTIDA = 90f;
                    break;
                case 4:
                    GlobalVars.TIEMPO_PARTIDA = 150f;
                    break;
            }
        }else{
            switch(GlobalVars.GAME_FASE){
                case 1:
                    GlobalVars.TIEMPO_PARTIDA = 75f;
                    break;
                case 2:
                    GlobalVars.TIEMPO_PARTIDA = 45f;
                    break;
                case 3:
                    GlobalVars.TIEMPO_PARTIDA = 45f;
                    break;
                case 4:
                    GlobalVars.TIEMPO_PARTIDA = 75f;
                    break;
            }
        }

        // Every site starts inactive; the branch below activates one.
        for(int i = 0; i < ZonasObras.Length; i++){
            ZonasObras[i].gameObject.transform.GetChild(0).gameObject.SetActive(true);
            ZonasObras[i].gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
        //Si es la fase de transporte de escombros desactivo todos los camiones de los escombros para activar solo los que correspondan.
        if(GlobalVars.GAME_FASE == 4){
            for(int i = 0; i < CamionesEscombros.Length; i++){
                CamionesEscombros[i].gameObject.SetActive(false);
            }
        }

        // Stages 2 and 3 always use site 0. Stages 1 and 4 pick the site by level: levels 1 and 4
        // use site 0, 2 and 5 use site 1, 3 and 6 use site 2. This matches the (GAME_LEVEL-1)%3
        // index used further down.
        if(GlobalVars.GAME_FASE == 2 || GlobalVars.GAME_FASE == 3){
            ZonasObras[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            ZonasObras[0].gameObject.transform.GetChild(1).gameObject.SetActive(true);
            if(GlobalVars.GAME_FASE == 4){
                CamionesEscombros[0].gameObject.SetActive(true);
            }
        }else{
            switch(GlobalVars.GAME_LEVEL){
                case 1:
                    ZonasObras[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    ZonasObras[0].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    if(GlobalVars.GAME_FASE == 4){
                        CamionesEscombros[0].gameObject.SetActive(true);
                    }
                    break;
                case 2:
                    ZonasObras[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    ZonasObras[1].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    if(GlobalVars.GAME_FASE == 4){
                        CamionesEscombros[1].gameObject.SetActive(true);
                    }
                    break;
                case 3:
                    ZonasObras[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    ZonasObras[2].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    if(GlobalVars.GAME_FASE == 4){
                        CamionesEscombros[2].gameObject.SetActive(true);
                    }
                    break;
                case 4:
                    ZonasObras[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    ZonasObras[0].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    if(GlobalVars.GAME_FASE == 4){
                        CamionesEscombros[0].gameObject.SetActive(true);
                    }
                    break;
                case 5:
                    ZonasObras[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    ZonasObras[1].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    if(GlobalVars.GAME_FASE == 4){
                        CamionesEscombros[1].gameObject.SetActive(true);
                    }
                    break;
                case 6:
                    ZonasObras[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    ZonasObras[2].gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    if(GlobalVars.GAME_FASE == 4){
                        CamionesEscombros[2].gameObject.SetActive(true);
                    }
                    break;
            }
        }

        /**
         * Busca los objetos dependiendo de la fase.
         */
        TransportTruck = GameObject.FindGameObjectWithTag("Player");
        // FindGameObjectWithTag returns null when no active object has the tag, so each stage
        // below needs the objects it touches to be present and active in its scene.
        DemolitionTruck = GameObject.FindGameObjectWithTag("BolaDemolicion");
        ExcavatorTruck = GameObject.FindGameObjectWithTag("Excavadora");
        Excavator = GameObject.FindGameObjectWithTag("PalaExcavadora");

        if(GlobalVars.GAME_FASE == 2 ){
            TransportTruck.SetActive(false);
        }
        // loadTruck reads the truck fields, so it must run after the tag lookups above.
        loadTruck();
        switch(GlobalVars.GAME_FASE){
            case 1:
                ExcavatorTruck.SetActive(true);
                ControlesA.SetActive(true);
                ControlesB.SetActive(false);
                ControlesC.SetActive(false);
                // Shows only one child of the active site's fourth child: index 0 for stages 1 and 2,
                // index 4 for stages 3 and 4.
                for(int i=0; i < ZonasObras[(GlobalVars.GAME_LEVEL-1)%3].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).childCount; i++){
                    ZonasObras[(GlobalVars.GAME_LEVEL-1)%3].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
                // All children are hidden first and then child 0 is enabled, so exactly one of
                // them stays visible.
                ZonasObras[(GlobalVars.GAME_LEVEL-1)%3].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                break;
            case 2:
                // The demolition stage hides both trucks and uses ControlesB.
                ExcavatorTruck.SetActive(false);
                TransportTruck.SetActive(false);
                ControlesA.SetActive(false);
                ControlesB.SetActive(true);
                ControlesC.SetActive(false);
                for(int i=0; i < ZonasObras[0].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).childCount; i++){
                    ZonasObras[0].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
                ZonasObras[0].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                
                break;
            case 3:
                ExcavatorTruck.SetActive(true);
                ControlesA.SetActive(false);
                ControlesB.SetActive(false);
                ControlesC.SetActive(true);
                for(int i=0; i < ZonasObras[0].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).childCount; i++){
                    ZonasObras[0].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
                // Index 4 requires at least five children under that node.
                ZonasObras[0].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(4).gameObject.SetActive(true);
                break;
            case 4:
                ExcavatorTruck.SetActive(false);
                // Stage 4 shows the transport truck's third child.
                TransportTruck.gameObject.transform.GetChild(2).gameObject.SetActive(true);
                ControlesA.SetActive(true);
                ControlesB.SetActive(false);
                ControlesC.SetActive(false);
                for(int i=0; i < ZonasObras[(GlobalVars.GAME_LEVEL-1)%3].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).childCount; i++){
                    ZonasObras[(GlobalVars.GAME_LEVEL-1)%3].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
                ZonasObras[(GlobalVars.GAME_LEVEL-1)%3].gameObject.transform.GetChild(1).gameObject.transform.GetChild(3).gameObject.transform.GetChild(4).gameObject.SetActive(true);
                break;
        }

        // find AudioListeners 
        if(!GlobalVars.TIENE_SONIDO){
            // FindObjectsOfType returns only active objects, so listeners on cameras that are
            // currently inactive are left untouched; pulsoCamera repeats this sync after switching
            // cameras.
            listaAudioListener = FindObjectsOfType<AudioListener>();
            // loop through all AudioListeners and set enabled to false.
            for (int i=0; i<listaAudioListener.Length; i++){
                listaAudioListener[i].enabled = false;
            }
        }else{
            listaAudioListener = FindObjectsOfType<AudioListener>();
            // loop through all AudioListeners and set enabled to true.
            for (int i=0; i<listaAudioListener.Length; i++) {
                listaAudioListener[i].enabled = true;
            }
        }  
    }

    // Update is called once per frame
    void Update()
    {
        if(!isFinish){
            // Time.deltaTime is scaled, so the countdown stops while timeScale is 0 during pause.
            // Example: 75.4 s gives minutes 1 and seconds 15, shown as "01:15".
            GlobalVars.TIEMPO_PARTIDA -= Time.deltaTime;
            var minutes = Mathf.Floor(GlobalVars.TIEMPO_PARTIDA / 60);
            var seconds = Mathf.Floor(GlobalVars.TIEMPO_PARTIDA % 60);
            string FormattedTime = string.Format("{0:00}:{1:00}",minutes,seconds);  
            txtTiempo.text ="TIME : "+FormattedTime;
        }

        // Holding right turns the arm at 10 degrees per second about the up axis until its local
        // rotation quaternion's y component falls to -0.24. Holding left uses the flipped axis,
        // turning it the other way until y reaches 0.05.
        if(GlobalVars.GAME_FASE == 2){
            if(rotoDerecha && !rotoIzquierda){
                if(DemolitionTruck.transform.GetChild(1).gameObject.transform.localRotation.y > -0.24f){
                    DemolitionTruck.transform.GetChild(1).gameObject.transform.RotateAround(Pivote.transform.position, new Vector3(0, 1, 0), -(Time.deltaTime*10));
                }
            }

            if(rotoIzquierda && !rotoDerecha){
                if(DemolitionTruck.transform.GetChild(1).gameObject.transform.localRotation.y < 0.05f){
                    DemolitionTruck.transform.GetChild(1).gameObject.transform.RotateAround(Pivote.transform.position, new Vector3(0, -1, 0), -(Time.deltaTime*10));
                }
            }
        }
        if(GlobalVars.GAME_FASE == 3){
            // Called every frame, including with 0 when no rotation button is held.
            Excavator.GetComponent<Rotations>().doRotate(excavatorRotation);
            if(excavatorUp == 1){
                Excavator.GetComponent<UpMove>().doUp();
            }
            if(excavatorDwn == 1){
                Excavator.GetComponent<UpMove>().doDown();
            }
        }
        if(GlobalVars.NEED_STOP){
            imgStop.SetActive(true);
        }else{
            imgStop.SetActive(false);
        }
        
        // Checked before completion, so if time runs out in the same frame the flag is set, game
        // over wins and isFinish blocks the completion branch.
        if(GlobalVars.TIEMPO_PARTIDA <= 0 && !isFinish){
            isFinish = true;
            txtTiempo.text = "00:00";
            GameOver.SetActive(true);
            Time.timeScale = 0;
            if(GlobalVars.TIENE_VIBRACION){
                Vibration.Vibrate(750);
            }
            
        }
        // GlobalVars.FINISH is raised by TransportTruckEvents. Stage 1 ends at once; stages 2 and
        // 3 end through LanzoSiguienteFase after one second.
        if(GlobalVars.FINISH && !isFinish && GlobalVars.GAME_FASE != 4){
            isFinish = true;
            if(GlobalVars.GAME_FASE == 1){
                Time.timeScale = 0;
                if(GlobalVars.TIENE_VIBRACION){
                    Vibration.Vibrate(750);
                }
                // Adds 250 to the saved total and saves it straight away.
                PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money",0)+250);
                PlayerPrefs.Save();
                txtMoney.text = PlayerPrefs.GetInt("Money",0)+"";    
                Loading.SetActive(true);
                switch(GlobalVars.GAME_FASE){
                    case 1:
                    SceneManager.LoadSceneAsync("Game_2_Demolition");
                    break;
                    case 2:
                    SceneManager.LoadSceneAsync("Game_3_Excavator");
                    break;
                    case 3:
                    SceneManager.LoadSceneAsync("Game_4_Transport");
                    break;
                }
            }else{
                StartCoroutine(LanzoSiguienteFase());
            }
            
        }
        else if(GlobalVars.FINISH && !isFinish && GlobalVars.GAME_FASE == 4)
        {
            isFinish = true;
            //Si la mision es completada y es menor que el nivel maximo abriremos el smiguente nivel
            if(GlobalVars.GAME_LEVEL < 6){
                PlayerPrefs.SetInt("LockLevel"+(GlobalVars.GAME_LEVEL+1),1); 
                PlayerPrefs.Save(); 
            }
            Success.SetActive(true);
            // Time stays frozen until the next scene's Start resets timeScale to 1.
            Time.timeScale = 0;
            if(GlobalVars.TIENE_VIBRACION){
                Vibration.Vibrate(750);
            }
        }
    }

    IEnumerator LanzoSiguienteFase(){
        // WaitForSeconds uses scaled time, so this wait runs while timeScale is still 1; time is
        // frozen only afterwards.
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        if(GlobalVars.TIENE_VIBRACION){
            Vibration.Vibrate(750);
        }
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money",0)+250);
        PlayerPrefs.Save();
        txtMoney.text = PlayerPrefs.GetInt("Money",0)+"";    
        Loading.SetActive(true);
        // Stage 2 loads Game_3_Excavator and stage 3 loads Game_4_Transport; the stage 1 case
        // matches the direct path in Update.
        switch(GlobalVars.GAME_FASE){
            case 1:
            SceneManager.LoadSceneAsync("Game_2_Demolition");
            break;
            case 2:
            SceneManager.LoadSceneAsync("Game_3_Excavator");
            break;
            case 3:
            SceneManager.LoadSceneAsync("Game_4_Transport");
            break;
        }
    }

    public void pulsoCamera(){
        // This local variable hides the field, so each press does a fresh tag lookup, and nothing
        // happens to the cameras if no truck is found.
        GameObject TransportTruck;
        TransportTruck = GameObject.FindGameObjectWithTag("Player");
        if(TransportTruck){
            // Wraps around the camera count. For example, with 3 cameras and cameraOn at 2, the
            // increment gives 3, which is at least 3, so it resets to 0.
            cameraOn++;
            if(cameraOn >= TransportTruck.transform.GetChild(0).gameObject.transform.childCount){
                cameraOn = 0;
            }

            for(int i = 0; i < TransportTruck.transform.GetChild(0).gameObject.transform.childCount; i++){
                TransportTruck.transform.GetChild(0).gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
            TransportTruck.transform.GetChild(0).gameObject.transform.GetChild(cameraOn).gameObject.SetActive(true);
        }

        // find AudioListeners 
        if(!GlobalVars.TIENE_SONIDO){
            // The newly enabled camera can bring an active AudioListener with it, so listeners are
            // re-synced with TIENE_SONIDO after every switch.
            listaAudioListener = FindObjectsOfType<AudioListener>();
            // loop through all AudioListeners and set enabled to false.
            for (int i=0; i<listaAudioListener.Length; i++){
                listaAudioListener[i].enabled = false;
            }
        }else{
            listaAudioListener = FindObjectsOfType<AudioListener>();
            // loop through all AudioListeners and set enabled to true.
            for (int i=0; i<listaAudioListener.Length; i++) {
                listaAudioListener[i].enabled = true;
            }
        }  

    }
    
    public void pulsoPause(){
        // Setting timeScale to 0 freezes the scaled timer and the arm movement until pulsoResume
        // sets it back to 1.
        Time.timeScale = 0;
        veoEmergente = true;
        Pause.SetActive(true);
    }

    public void pulsoResume(){
        Time.timeScale = 1;
        veoEmergente = false;
        Pause.SetActive(false);
    }

    public void pulsoRestart(){
        Loading.SetActive(true);
        // A restart reloads stage 1 of the same level.
        SceneManager.LoadSceneAsync("Game_1_Collect");
    }

    public void pulsoNextLevel(){
        Loading.SetActive(true);
        // Capped at 6; from level 6 this reloads stage 1 of level 6.
        if(GlobalVars.GAME_LEVEL < 6){
            GlobalVars.GAME_LEVEL ++;
        }

        SceneManager.LoadSceneAsync("Game_1_Collect");
    }
    public void pulsoExit(){
        SceneManager.LoadScene("MenuPrincipal");
    }

    /// <summary>
    /// Bound to button press (true) and release (false); Update reads the flag every frame.
    /// </summary>
    public void rotateMachineLeft(bool pulso){
        rotoIzquierda = pulso;
    }

    public void rotateMachineRight(bool pulso){
        rotoDerecha = pulso;
    }

    /// <summary>
    /// Each press method here pairs with a release method that resets its field to 0.
    /// </summary>
    public void excavadoraIzq(){
        excavatorRotation = 1;
    }

    public void excavadoraDer(){
         excavatorRotation = -1;
    }

    public void excavadoraUp(){
        excavatorUp = 1;
    }

    public void excavadoraUpRelease(){
        excavatorUp = 0;
    }

    public void excavadoraDownRelease(){
        excavatorDwn = 0;
    }

    public void excavadoraDown(){
        excavatorDwn = 1;
    }

    public void excavatorRotationRelease(){
        excavatorRotation = 0;
    }

/***
 * Selecciona el tipo de camión a utilizar en el juego
 */
    private void loadTruck(){
        // For stages 1, 3 and 4, parts under the transport truck's second child tagged PintarBody
        // get the body material and those tagged PintarCapo get the capo material, both in slot 0.
        // Renderer.materials returns a copy, so the edited array must be assigned back for the
        // change to show.
        if(GlobalVars.GAME_FASE == 1 || GlobalVars.GAME_FASE == 3 || GlobalVars.GAME_FASE == 4){
            //Camión de transporte a utilizar
            for(int i= 0; i < TransportTruck.transform.GetChild(1).gameObject.transform.childCount; i++){
                if(TransportTruck.transform.GetChild(1).gameObject.transform.GetChild(i).gameObject.tag.Equals("PintarBody")){
                    Material[] materiales = TransportTruck.transform.GetChild(1).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials;
                    materiales[0] = truckBodyMaterialList[GlobalVars.PLAYER_TRUCK];
                    TransportTruck.transform.GetChild(1).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials = materiales;
                }else if(TransportTruck.transform.GetChild(1).gameObject.transform.GetChild(i).gameObject.tag.Equals("PintarCapo")){
                    Material[] materiales = TransportTruck.transform.GetChild(1).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials;
                    materiales[0] = truckCapoMaterialList[GlobalVars.PLAYER_TRUCK];
                    TransportTruck.transform.GetChild(1).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials = materiales;
                }
            }

            // Stage 3 also paints PintarBody parts under the excavator truck's first child.
            if(GlobalVars.GAME_FASE == 3){
                for(int i = 0; i < ExcavatorTruck.transform.GetChild(0).gameObject.transform.childCount; i++){
                    if(ExcavatorTruck.transform.GetChild(0).gameObject.transform.GetChild(i).gameObject.tag.Equals("PintarBody")){
                        Material[] materiales = ExcavatorTruck.transform.GetChild(0).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials;
                        materiales[0] = truckBodyMaterialList[GlobalVars.PLAYER_TRUCK];
                        ExcavatorTruck.transform.GetChild(0).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials = materiales;
                    }

                }
            }
        }else if(GlobalVars.GAME_FASE == 2){
            // Stage 2 paints only the demolition truck's PintarBody parts under its second child.
            for(int i= 0; i < DemolitionTruck.transform.GetChild(1).gameObject.transform.childCount; i++){
                if(DemolitionTruck.transform.GetChild(1).gameObject.transform.GetChild(i).gameObject.tag.Equals("PintarBody")){
                    Material[] materiales = DemolitionTruck.transform.GetChild(1).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials;
                    materiales[0] = truckBodyMaterialList[GlobalVars.PLAYER_TRUCK];
                    DemolitionTruck.transform.GetChild(1).gameObject.transform.GetChild(i).GetComponent<Renderer>().materials = materiales;
                }
            }
        }
    }
}

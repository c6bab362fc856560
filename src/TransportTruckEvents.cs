using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Ends the transport stage when the truck halts inside a stop zone or touches a finish trigger, by
/// raising the shared finish flag.
/// </summary>
public class TransportTruckEvents : MonoBehaviour
{
    private float currentSpeed;

    private bool stopOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame so the trigger callbacks below compare against the latest speed.
        currentSpeed = transform.GetComponent<CarController>().CurrentSpeed;

        if(stopOn){
            Debug.Log("Velocidad --> "+currentSpeed);
            // Below 0.45 counts as stopped; the finish check keeps the flag from being reset once
            // raised.
            if(currentSpeed < 0.45f && !GlobalVars.FINISH){
                GlobalVars.FINISH = true;
            }
        }
    }

    /**
     * Detecta la entrada del punto triger del camión
     */
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Entra en  --> "+other.gameObject.tag);
        // Entering a stop zone shows the stop prompt and arms the speed check in Update.
        if(other.gameObject.tag.Equals("Parada")){
            GlobalVars.NEED_STOP = true;
            stopOn = true;
        }else if(other.gameObject.tag.Equals("Finish") && !GlobalVars.FINISH){
            
            // Reaching a finish trigger before the stage is finished pays 250 here, on top of
            // whatever GameController pays when it sees the flag.
            GlobalVars.FINISH = true;
            PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money",0)+250);
            PlayerPrefs.Save();
        }
        
    }

    /**
     * Detecta la salida del punto triger del camión
     */
    void OnTriggerExit(Collider other)
    {
        Debug.Log("Sale de --> "+other.gameObject.tag);
        // Leaving the stop zone disarms the check, so stopping outside it never finishes the
        // stage.
        if(other.gameObject.tag.Equals("Parada")){
            
            GlobalVars.NEED_STOP = false;
            stopOn = false;
        }
    }

    void OnTriggerStay(Collider other) {
        // Matches by object name rather than tag, unlike the enter and exit handlers; it pays 250
        // once, because the flag blocks repeats.
        if(other.gameObject.name.Trim().Equals("Parada")){
            Debug.Log("Velocidad --> "+currentSpeed);
            if(currentSpeed < 0.45f && !GlobalVars.FINISH){
                PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money",0)+250);
                PlayerPrefs.Save();
                GlobalVars.FINISH = true;
            }
        }
    }
}

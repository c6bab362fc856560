/*
 * Runs a loader through numbered steps held in movimientoActual. doUp and doDown each move the
 * current step by speed × deltaTime, and refreshMove loads that step's speed, limits and cached
 * angles whenever the step changes. A step advances when its angle or position hits a limit.
 * Finishing step 3 enables the Monticulo collider and switches doDown to steps 4 and 5, which pick
 * up a load. Step 6 tips it into the truck once PaladaController.canDrop is set. Rotations reads
 * canGirar to allow or block turning.
 */
using UnityEngine;

public class UpMove : MonoBehaviour
{
    /*
     * FOR cada transformada, establecer la posición/rotación correcta.
     * 
     * PASO 1 --->  SUBE PALA
     * PASO 2 --->  RETROSEDE PALA
     * PASO 3 --->  BASCULA PALA CAMION
     * 
     */

    private int movimientoActual;

    public float minValueMovimiento1;
    public float maxValueMovimiento1;

    public Vector3 forwardPos;
    public Vector3 rearPos;

    public float minValueMovimiento3;
    public float maxValueMovimiento3;

    //Para abstraernos del paso actual.
    private float minValue;
    private float maxValue;
    /// <summary>
    /// Holds the Euler angles of whichever target the current step moves. Only z is changed, and
    /// refreshMove reloads the vector on each step change.
    /// </summary>
    private Vector3 myRotation;

    public Transform target1;
    public Transform target2;
    public Transform target3;

    public float minValueMovimiento4;
    public float maxValueMovimiento4;

    public float minValueMovimiento5;
    public float maxValueMovimiento5;

    public RotAxis myRotAxis1;
    public RotAxis myRotAxis3;

    public float speed1;
    public float speed2;
    public float speed3;

    private float speed;

    /// <summary>
    /// Records whether doUp or doDown ran last, so refreshMove knows which end of step 1 or 3 to
    /// start at.
    /// </summary>
    private bool fromDown;
    /// <summary>
    /// Set when step 3 completes and never cleared in this class; from then on doDown handles only
    /// steps 4 and 5.
    /// </summary>
    private bool posicionUpMaxima;

    public GameObject Monticulo;
    public GameObject Palada;
    public bool canGirar;
    public bool camionLleno;

    public enum RotAxis
    {
        XAxis,
        YAxis,
        ZAxis
    };

    // Use this for initialization
    void Start()
    {
        canGirar = true;
        fromDown = false;
        posicionUpMaxima = false;
        movimientoActual = 1;
        // refreshMove must follow the step assignment, since it copies that step's values.
        // fromDown is false here, so step 1 keeps target1's current z.
        refreshMove();
        camionLleno = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void doUp()
    {
        fromDown = false;
        switch (movimientoActual)
        {
            case 1:
                // Clamp pins z exactly at the limit, so the equality test below can match. For
                // example, with minValue 0, z 5, speed 30 and deltaTime 0.2, 5 − 6 = −1 clamps to
                // 0 and step 2 begins.
                myRotation.z = Mathf.Clamp(myRotation.z - speed * Time.deltaTime, minValue, maxValue);
                target1.transform.localRotation = Quaternion.Euler(myRotation);
                if (myRotation.z == minValue)
                {
                    movimientoActual++;
                    refreshMove();
                }
                    
                break;
            case 2:
                // MoveTowards lands exactly on rearPos once the remaining distance fits in one
                // step, so this equality matches.
                target2.transform.localPosition = Vector3.MoveTowards(target2.transform.localPosition, rearPos, speed * Time.deltaTime);
                if (target2.transform.localPosition == rearPos)
                {
                    movimientoActual++;
                    refreshMove();
                }
                break;
            case 3:
                myRotation.z = Mathf.Clamp(myRotation.z + speed * Time.deltaTime, minValue, maxValue);
                target3.transform.localRotation = Quaternion.Euler(myRotation);
                if (myRotation.z == maxValue)
                {
                    // Reaching the top of step 3 opens the second phase: the Monticulo collider
                    // turns on, doDown switches branches, and the step is set straight to 4.
                    posicionUpMaxima = true;
                    Monticulo.GetComponent<MonticuloTrigger>().setMontiColliderEnabled(true);
                    movimientoActual=4;
                    refreshMove();
                }
                break;
            // Step 4 only lowers here; it advances from doDown.
            case 4:
                //La pala baja hasta que detecta que toca el montón.
                myRotation.z = Mathf.Clamp(myRotation.z - speed * Time.deltaTime, minValue, maxValue);
                target1.transform.localRotation = Quaternion.Euler(myRotation);
                break;
            // Step 5 has no case in doUp, so only doDown moves it. Step 6 tips only while the load
            // sits over Escombros.
            case 6:
                //Comprobar si el camion puede recibir el montón
                //cuando cae en la zona de destino del camión
                if (Palada.GetComponent<PaladaController>().canDrop)
                {
                    myRotation.z = Mathf.Clamp(myRotation.z + speed * Time.deltaTime, minValue, maxValue);
                    target3.transform.localRotation = Quaternion.Euler(myRotation);
                    canGirar = false;
                    // camionLleno lets the drop happen once; later calls at maxValue skip this
                    // block.
                    if (myRotation.z == maxValue && !camionLleno)
                    {
                        // Finds the truck by name, shows the first child of its third child, hides
                        // Palada and sets GlobalVars.FINISH.
                        GameObject truck = GameObject.Find("TransportTruck");
                        camionLleno = true;
                        truck.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        Palada.SetActive(false);
                        GlobalVars.FINISH = true;
                    }
                }
                break;
            default:
                break;
        }
    }

    public void doDown()
    {
        fromDown = true;
        //No bajar por debajo del montículo, si el monticulo esta rectificado
        if (!posicionUpMaxima)
        {
            switch (movimientoActual)
            {
                
                case 1:
                    myRotation.z = Mathf.Clamp(myRotation.z + speed * Time.deltaTime, minValue, maxValue);
                    target1.transform.localRotation = Quaternion.Euler(myRotation);
                    break;
                
                case 2:
                    // Backing out of step 2 returns to step 1. Because fromDown is true,
                    // refreshMove starts z at minValueMovimiento1, the end where step 1 left off.
                    target2.transform.localPosition = Vector3.MoveTowards(target2.transform.localPosition, forwardPos, speed * Time.deltaTime);
                    if (target2.transform.localPosition == forwardPos)
                    {
                        movimientoActual--;
                        refreshMove();
                    }
                    break;
                case 3:
                    // Returning to step 2 changes only speed and the cache, so the limits from
                    // step 3 stay loaded.
                    myRotation.z = Mathf.Clamp(myRotation.z - speed * Time.deltaTime, minValue, maxValue);
                    target3.transform.localRotation = Quaternion.Euler(myRotation);
                    if (myRotation.z == minValue)
                    {
                        movimientoActual--;
                        refreshMove();
                    }
                    break;
                default:
                    break;
            }
        }
        //Comportamiento si el monticulo esta listo.
        else
        {
            switch (movimientoActual)
            {
                case 4:
                    // Raises at half speed. The step advances only when z is at
                    // maxValueMovimiento4 and MonticuloTrigger has seen a Pala entry; until then
                    // it waits at the limit.
                    myRotation.z = Mathf.Clamp(myRotation.z + (speed / 2) * Time.deltaTime, minValue, maxValue);
                    target1.transform.localRotation = Quaternion.Euler(myRotation);
                    if (myRotation.z == maxValue && Monticulo.GetComponent<MonticuloTrigger>().tocaArena)
                    {
                        canGirar = false;
                        Palada.SetActive(true);
                        movimientoActual++;
                        refreshMove();
                    }
                    break;

                case 5:
                    // refreshMove started z at maxValueMovimiento5, so this tips down to the
                    // minimum, re-enables turning and moves to step 6.
                    myRotation.z = Mathf.Clamp(myRotation.z - speed * Time.deltaTime, minValue, maxValue);
                    target3.transform.localRotation = Quaternion.Euler(myRotation);
                    if (myRotation.z == minValue)
                    {
                        canGirar = true;
                        movimientoActual++;
                        refreshMove();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Steps 4 and 5 always start at a fixed end. Steps 1 and 3 start at min only when entered from
    /// the matching direction. Step 6 has no case, so step 5's speed and limits stay in force.
    /// </summary>
    private void refreshMove()
    {
        switch(movimientoActual)
        {
            case 1:
                speed = speed1;
                minValue = minValueMovimiento1;
                maxValue = maxValueMovimiento1;
                myRotation = target1.localEulerAngles;

                if (fromDown)
                {
                    myRotation.z = minValue;
                }
                break;
            case 2:
                speed = speed2;
                myRotation = target2.localEulerAngles;
                break;
            case 3:
                speed = speed3;
                minValue = minValueMovimiento3;
                maxValue = maxValueMovimiento3;
                myRotation = target3.localEulerAngles;

                if (!fromDown)
                {
                    myRotation.z = minValue;
                }
                break;
            case 4:
                speed = speed1;
                minValue = minValueMovimiento4;
                maxValue = maxValueMovimiento4;
                myRotation = target1.localEulerAngles;
                myRotation.z = minValue;
                break;
            case 5:
                speed = speed3;
                minValue = minValueMovimiento5;
                maxValue = maxValueMovimiento5;
                myRotation = target3.localEulerAngles;
                myRotation.z = maxValue;
                break;
        }
    }
}

/*
 * Turns an arm and a plate while key chords are held, and keeps four kinm pairs aimed at each
 * other. Update advances the cached Euler angles armRot and plateRot inside their limits and
 * writes them to the transforms. LateUpdate then re-aims each pair, so it sees the pose set that
 * frame. Moving the arm turns the plate by the opposite step.
 */
using UnityEngine;

/// <summary>
/// Update and LateUpdate also run in the editor, and the null checks let LateUpdate skip any pair
/// with an unassigned end.
/// </summary>
[ExecuteInEditMode]
public class FrontLoader : MonoBehaviour
{
    //Brazo
    public Transform kinm_1A;
    public Transform kinm_2A;
    //Plataforma
    public Transform kinm_1B;
    public Transform kinm_2B;

    //Extra
    public Transform kinm_1C;
    public Transform kinm_2C;
    public Transform kinm_1D;
    public Transform kinm_2D;

    public KeyCode KeyFOR1;//Brazo hacia arriba
    public KeyCode KeyAB1;//Pulsado correspondiente a lo de arriba
    public KeyCode KeyBAK1;//Brazo hacia Abajo
    public KeyCode KeyFOR2;//Plataforma hacia arriba
    public KeyCode KeyAB2;//Pulsado correspondiente a lo de arriba
    public KeyCode KeyBAK2;//Plataforma hacia abajo

    public Transform arm;
    public Transform plate;

    /// <summary>
    /// These angles are only written to the transforms, never read back, so the limit checks test
    /// these stored values. Start seeds them from the local angles.
    /// </summary>
    private Vector3 armRot;
    private Vector3 plateRot;

    public float armSpeed = 0.0f;
    public float plateSpeed = 0.0f;

    public float minArmAngle = 0.0f;
    public float maxArmAngle = 0.0f;

    public float minPlateAngle = 0.0f;
    public float maxPlateAngle = 0.0f;

    // Use this for initialization
    void Start()
    {
        armRot = arm.localEulerAngles;
        plateRot = plate.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        //########################################
        //Primero ordenamos los limites si vienen invertidos.
        //########################################
        if (minArmAngle > maxArmAngle)
        {
            // Swapping keeps the range test valid when the limits are entered backwards; for
            // example min 30 and max -10 become -10 and 30.
            float temp = maxArmAngle;
            maxArmAngle = minArmAngle;
            minArmAngle = temp;
        }
        
        if (minPlateAngle > maxPlateAngle)
        {
            float temp = maxPlateAngle;
            maxPlateAngle = minPlateAngle;
            minPlateAngle = temp;
        }
        //########################################
        //Aplicamos los giros
        //########################################
        if (Input.GetKey(KeyAB1) && Input.GetKey(KeyFOR1) && armRot.z + armSpeed * Time.deltaTime >= minArmAngle && armRot.z + armSpeed * Time.deltaTime <= maxArmAngle)
        {
            // KeyAB1 must be held with a direction key. A step that would leave the arm range is
            // skipped whole, not clamped, so the arm can stop up to one step short of a limit. If
            // both directions are held, forward wins.
            armRot.z += armSpeed * Time.deltaTime;
            // The plate counter-turns by the same amount, and only the arm limits gate this.
            plateRot.z -= armSpeed * Time.deltaTime;
        }//Aplicamos los giros en sentido inverso
        else if (Input.GetKey(KeyAB1) && Input.GetKey(KeyBAK1) && armRot.z - armSpeed * Time.deltaTime >= minArmAngle && armRot.z - armSpeed * Time.deltaTime <= maxArmAngle)
        {
            armRot.z -= armSpeed * Time.deltaTime;
            plateRot.z += armSpeed * Time.deltaTime;
        }

        if (Input.GetKey(KeyAB2) && Input.GetKey(KeyFOR2) && plateRot.z + plateSpeed * Time.deltaTime >= minPlateAngle && plateRot.z + plateSpeed * Time.deltaTime <= maxPlateAngle)
        {
            plateRot.z += plateSpeed * Time.deltaTime;
        }
        else if (Input.GetKey(KeyAB2) && Input.GetKey(KeyBAK2) && plateRot.z - plateSpeed * Time.deltaTime >= minPlateAngle && plateRot.z - plateSpeed * Time.deltaTime <= maxPlateAngle)
        {
            plateRot.z -= plateSpeed * Time.deltaTime;
        }
        
        // The whole vector is written, so x and y stay at the values read in Start.
        arm.localEulerAngles = armRot;
        plate.localEulerAngles = plateRot;
    }

    private void LateUpdate()
    {
        if (kinm_1A != null && kinm_2A != null)
        {
            // Each end looks at the other, using its own up as the hint. Both ends then lie along
            // one line and keep roughly their current roll.
            kinm_1A.LookAt(kinm_2A.position, kinm_1A.up);
            kinm_2A.LookAt(kinm_1A.position, kinm_2A.up);
        }
        if (kinm_1B != null && kinm_2B != null)
        {
            kinm_1B.LookAt(kinm_2B.position, kinm_1B.up);
            kinm_2B.LookAt(kinm_1B.position, kinm_2B.up);
        }
        if (kinm_1C != null && kinm_2C != null)
        {
            kinm_1C.LookAt(kinm_2C.position, kinm_1C.up);
            kinm_2C.LookAt(kinm_1C.position, kinm_2C.up);
        }
        if (kinm_1D != null && kinm_2D != null)
        {
            kinm_1D.LookAt(kinm_2D.position, kinm_1D.up);
            kinm_2D.LookAt(kinm_1D.position, kinm_2D.up);
        }
    }
}

/*
 * Slides arron1 toward forwardPos or rearPos while KeyAB is held with KeyFOR or KeyBAK, and keeps
 * nine Stan pairs aimed at each other. Update moves the arm first, then LateUpdate re-aims each
 * pair at the other's new position, so the links follow the arm in the same frame. Pairs with an
 * unassigned end are skipped.
 */
using UnityEngine;

public class miniexcavator : MonoBehaviour
{

    public Transform arron1;//primer brazo

    //Transformada para enlazar el brazo primero con el segundo(conectarlos), primer transformada con el primer brazo
    public Transform Stan_1A;
    public Transform Stan_2A;

    public Transform Stan_1B;
    public Transform Stan_2B;

    public Transform Stan_1C;
    public Transform Stan_2C;

    public Transform Stan_1D;
    public Transform Stan_2D;

    public Transform Stan_1E;
    public Transform Stan_2E;

    public Transform Stan_1F;
    public Transform Stan_2F;

    public Transform Stan_1G;
    public Transform Stan_2G;

    public Transform Stan_1Q;
    public Transform Stan_2Q;

    public Transform Stan_1H;
    public Transform Stan_2H;

    /// <summary>
    /// Units per second. MoveTowards never overshoots, so the arm stops exactly on forwardPos or
    /// rearPos.
    /// </summary>
    [Range(0.0f, 10.0f)]
    public float speed;//velocidad

    public KeyCode KeyFOR;//Brazo hacia arriba
    public KeyCode KeyAB;//Pulsado correspondiente a lo de arriba
    public KeyCode KeyBAK;//Brazo hacia Abajo

    public Vector3 forwardPos;
    public Vector3 rearPos;

    void Update()
    {
        // Both branches can run in one frame if KeyFOR and KeyBAK are held together; the move
        // toward rearPos then follows the first move.
        if (Input.GetKey(KeyAB) && Input.GetKey(KeyFOR))
        {
            // MoveTowards works on localPosition, so forwardPos and rearPos are in the parent's
            // space.
            arron1.transform.localPosition = Vector3.MoveTowards(arron1.transform.localPosition, forwardPos, speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyAB) && Input.GetKey(KeyBAK))
        {
            arron1.transform.localPosition = Vector3.MoveTowards(arron1.transform.localPosition, rearPos, speed * Time.deltaTime);
        }
    }

    void LateUpdate()
    {
        // Each end looks at the other, using its own up as the hint. Both ends lie along one line
        // and keep roughly their current roll. Pairs are handled in field order.
        if (Stan_1A != null && Stan_2A != null)
        {
            Stan_1A.LookAt(Stan_2A.position, Stan_1A.up);
            Stan_2A.LookAt(Stan_1A.position, Stan_2A.up);
        }
        if (Stan_1B != null && Stan_2B != null)
        {
            Stan_1B.LookAt(Stan_2B.position, Stan_1B.up);
            Stan_2B.LookAt(Stan_1B.position, Stan_2B.up);
        }
        if (Stan_1C != null && Stan_2C != null)
        {
            Stan_1C.LookAt(Stan_2C.position, Stan_1C.up);
            Stan_2C.LookAt(Stan_1C.position, Stan_2C.up);
        }
        if (Stan_1D != null && Stan_2D != null)
        {
            Stan_1D.LookAt(Stan_2D.position, Stan_1D.up);
            Stan_2D.LookAt(Stan_1D.position, Stan_2D.up);
        }
        if (Stan_1E != null && Stan_2E != null)
        {
            Stan_1E.LookAt(Stan_2E.position, Stan_1E.up);
            Stan_2E.LookAt(Stan_1E.position, Stan_2E.up);
        }
        if (Stan_1F != null && Stan_2F != null)
        {
            Stan_1F.LookAt(Stan_2F.position, Stan_1F.up);
            Stan_2F.LookAt(Stan_1F.position, Stan_2F.up);
        }
        if (Stan_1G != null && Stan_2G != null)
        {
            Stan_1G.LookAt(Stan_2G.position, Stan_1G.up);
            Stan_2G.LookAt(Stan_1G.position, Stan_2G.up);
        }
        if (Stan_1Q != null && Stan_2Q != null)
        {
            Stan_1Q.LookAt(Stan_2Q.position, Stan_1Q.up);
            Stan_2Q.LookAt(Stan_1Q.position, Stan_2Q.up);
        }
        if (Stan_1H != null && Stan_2H != null)
        {
            Stan_1H.LookAt(Stan_2H.position, Stan_1H.up);
            Stan_2H.LookAt(Stan_1H.position, Stan_2H.up);
        }
    }

}

/*
 * Keeps six Stan pairs aimed at each other and puts both front suspension transforms on their
 * wheels. It also steers the susLook transforms toward their wheelLook targets on the horizontal
 * plane. All of it runs in LateUpdate, after every Update of the frame, and ExecuteInEditMode
 * makes it run in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class KinematicsTaillift : MonoBehaviour
{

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

    public Transform suspensionFL;
    public Transform suspensionFR;
    public Transform wheelFL;
    public Transform wheelFR;
    public Transform susLook_FL;
    public Transform susLook_FR;
    public Transform wheelLook_FL;
    public Transform wheelLook_FR;

    private Vector3 wheelTran;
    private Quaternion targetRotation;

    /// <summary>
    /// This is the Slerp fraction when multiplied by deltaTime. At 60 fps it is 20 × 1/60 ≈ 0.33,
    /// so each frame covers about a third of the remaining turn. Below 20 fps the fraction reaches
    /// 1 and the rotation snaps to the target.
    /// </summary>
    private float turnSpeed = 20f;

    void LateUpdate()
    {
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

        //move the suspensions to hit ground
		suspensionFL.position = wheelFL.position;
		// These suspension and wheel fields have no null check, so LateUpdate needs them assigned
		// to get past this point.
		suspensionFR.position = wheelFR.position;

        //figure out which way to turn the wheels
        wheelTran = wheelLook_FL.position - susLook_FL.position;
        // Zeroing y keeps the steering on the horizontal plane, so the susLook turns only about
        // the vertical axis.
        wheelTran.y = 0f;

        // The vector is negated, so the susLook's forward axis points away from its wheelLook.
        targetRotation = Quaternion.LookRotation(-wheelTran);
        susLook_FL.rotation = Quaternion.Slerp(susLook_FL.rotation, targetRotation, Time.deltaTime * turnSpeed);

        wheelTran = wheelLook_FR.position - susLook_FR.position;
        wheelTran.y = 0f;

        targetRotation = Quaternion.LookRotation(-wheelTran);
        susLook_FR.rotation = Quaternion.Slerp(susLook_FR.rotation, targetRotation, Time.deltaTime * turnSpeed);
    }
}

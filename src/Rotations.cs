using UnityEngine;

public class Rotations : MonoBehaviour
{
    public float speed;
    public float minValue;
    public float maxValue;
    public Transform target;

    private Vector3 myRotation;

    // Use this for initialization
    void Start()
    {
        // The angles are kept in this copy, so clamping works on accumulated values.
        myRotation = target.localEulerAngles;
    }

    /// <summary>
    /// n == 1 turns toward minValue and n == -1 toward maxValue; any other value does nothing. An
    /// UpMove is required on the same object. The step uses deltaTime, so it should be called once
    /// per frame.
    /// </summary>
    public void doRotate(int n)
    {
        //Comprobamos que actualmente es posible girar
        if(this.GetComponent<UpMove>().canGirar)
        {
            if (n == 1)
            {
                myRotation.y = Mathf.Clamp(myRotation.y - speed * Time.deltaTime, minValue, maxValue);
                target.transform.localRotation = Quaternion.Euler(myRotation);
            }
            else if (n == -1)
            {
                // Clamp holds the angle inside the limits swapped into order by Update.
                myRotation.y = Mathf.Clamp(myRotation.y + speed * Time.deltaTime, minValue, maxValue);
                target.transform.localRotation = Quaternion.Euler(myRotation);
            }   
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Comprobamos, en orden, valores de Rotacion.
        //Por si acaso nos juegan una mala pasada en el editor.
        if (minValue > maxValue)
        {
            float temp = maxValue;
            maxValue = minValue;
            minValue = temp;
        }
    }
}

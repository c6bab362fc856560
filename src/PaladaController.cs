/*
 * Sets canDrop while this trigger overlaps a collider named Escombros and clears it on exit.
 * UpMove reads the flag before tipping into the truck.
 */
using UnityEngine;

public class PaladaController : MonoBehaviour
{
    public bool canDrop;

    // Use this for initialization
    void Start()
    {
        canDrop = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Escombros")
        {
            canDrop = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.name == "Escombros")
        {
            canDrop = false;
        }
    }
}

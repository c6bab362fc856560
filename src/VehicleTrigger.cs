/*
 * Handles a vehicle entering named trigger zones and shows sand for the GlobalVars.PLAYER_TRUCK
 * entry. doActivateArena turns that truck's emitter on at once and its sand image a quarter second
 * later, then starts cambiaStado. Staying in Aparcamiento is counted, and the zone's collider is
 * disabled after a long stay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleTrigger : MonoBehaviour
{
    /// <summary>
    /// Reset to 0 on entering and on leaving Aparcamiento, so only an unbroken stay counts up.
    /// </summary>
    int contadorTrigger;

    GameObject GameControllerOBj;

	//Imagen de arena
	public GameObject[] paladaArena;

    //Emisor de arena
    public GameObject[] arenaEmitter;

	public void doActivateArena()
	{
		StartCoroutine(saleArena(0.25f));

        arenaEmitter[GlobalVars.PLAYER_TRUCK].SetActive(true);
    }

	IEnumerator saleArena(float delay)
	{

		yield return new WaitForSeconds(delay);

		paladaArena[GlobalVars.PLAYER_TRUCK].SetActive(true);

		StartCoroutine(cambiaStado(2.0f));
	}

	IEnumerator cambiaStado(float delay)
	{
		

		yield return new WaitForSeconds(delay);

		GameObject GameControllerOBj = GameObject.Find ("Controller");

	}
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Aparcamiento")
        {
            contadorTrigger = 0;

            if (GlobalVars.TIENE_VIBRACION)
            {
                Vibration.Vibrate(100);
            }
        }

        if (other.name == "DescargaFinal")
        {
            if (GlobalVars.TIENE_VIBRACION)
            {
                Vibration.Vibrate(250);
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.name == "Aparcamiento")
        {
            contadorTrigger = 0;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.name == "Aparcamiento")
        {
            // The counter reaches 500 on the 500th stay call, and the 501st call turns off the
            // zone's collider, which stops its trigger calls.
            if (contadorTrigger >= 500)
            {
                other.gameObject.GetComponent<Collider>().enabled = false;

                GameControllerOBj = GameObject.Find("Controller");
            }
            else
            {
                contadorTrigger++;
            }
        }
    }
}

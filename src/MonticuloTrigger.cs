using UnityEngine;

public class MonticuloTrigger : MonoBehaviour {

	
	public bool tocaArena;
	public Collider montiCollider;

    // Use this for initialization
    void Start()
    {
        // The heap collider stays off until UpMove turns it on at the end of its step 3.
        montiCollider.enabled = false;
        tocaArena = false;
    }
	
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log(collision.gameObject.name);
	}
	void OnTriggerEnter (Collider other)
	{
		//Este if es para que solo cuente la primera vez que entra una palada
		if (other.name.StartsWith ("Pala") && !tocaArena) {
			// tocaArena is never cleared here, so it stays true after the first scoop entry.
			tocaArena = true;
		}
		
	}

    public void setMontiColliderEnabled(bool enab)
    {
        montiCollider.enabled = enab;
    }
}

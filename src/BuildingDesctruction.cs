using UnityEngine;

public class BuildingDesctruction : MonoBehaviour {

	/// <summary>
	/// Each Ball hit hides every child and shows child fase, which stops at the last child. Reaching
	/// fase 4 needs at least five children.
	/// </summary>
	int fase = 0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("RECIBE GOLPE DE --> " + other.gameObject.name);

		if (other.gameObject.tag.Equals ("Ball")) {

			if (fase < transform.childCount - 1) {
				fase ++;
			}

			for(var i = 0; i < transform.childCount; i ++) {
				transform.GetChild(i).gameObject.SetActive(false);
			}

			transform.GetChild(fase).gameObject.SetActive(true);

		}

		// From the fourth hit on, this ends the level once.
		if (fase >= 4 && !GlobalVars.FINISH) {
			GlobalVars.FINISH = true;
		}

	}
}

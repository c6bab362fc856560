using UnityEngine;

/// <summary>
/// Static fields outlive scene loads but are not saved, so each launch starts from these defaults.
/// </summary>
public class GlobalVars : MonoBehaviour
{
    public static bool TIENE_SONIDO = true;
    public static bool TIENE_VIBRACION = true;

    public static int GAME_LEVEL = 1;
    public static int GAME_FASE = 1;

    public static float TIEMPO_PARTIDA = 240.0f;
    public static bool FINISH;
    public static bool GAME_OVER;
    public static bool NEED_STOP;

    /// <summary>
    /// Truck index 0..4, set when a truck is confirmed.
    /// </summary>
    public static int PLAYER_TRUCK;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}

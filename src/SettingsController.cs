/*
 * Shows and toggles the sound and vibration settings held in GlobalVars, swapping each icon's
 * sprite through checkConfig after every change. Start snapshots both values so Back can restore
 * them, while Save keeps the toggled values and leaves for the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour
{
    public Image imgSound;
    public Image imgVibration;

    public Sprite spSoundOn;
    public Sprite spSoundOff;
    public Sprite spVibrationOn;
    public Sprite spVibrationOff;

    private bool oldSoundState;
    private bool oldVibrationState;

	// Use this for initialization
	void Start ()
    {
        // Taken once per scene entry, before any toggle.
        oldSoundState = GlobalVars.TIENE_SONIDO;
        oldVibrationState = GlobalVars.TIENE_VIBRACION;

        checkConfig();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape leaves without restoring the snapshot, so toggled values stay as they are, as
            // with Save.
            UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
        }
    }

    public void pulsoBack()
    {
        GlobalVars.TIENE_SONIDO = oldSoundState;
        GlobalVars.TIENE_VIBRACION = oldVibrationState;

        UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
    }

    public void pulsoSave()
    {
        // The toggles already wrote GlobalVars, so nothing further is stored here.
        UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
    }

    public void pulsoSound()
    {
        if (GlobalVars.TIENE_SONIDO)
        {
            GlobalVars.TIENE_SONIDO = false;
        }
        else
        {
            GlobalVars.TIENE_SONIDO = true;
        }

        checkConfig();
    }

    public void pulsoVibration()
    {
        if (GlobalVars.TIENE_VIBRACION)
        {
            GlobalVars.TIENE_VIBRACION = false;
        }
        else
        {
            GlobalVars.TIENE_VIBRACION = true;
        }

        checkConfig();
    }

    /// <summary>
    /// Reads the current globals, not the snapshot, so the icons always match the live values.
    /// </summary>
    private void checkConfig()
    {
        if (GlobalVars.TIENE_SONIDO)
        {
            imgSound.sprite = spSoundOn;
        }
        else
        {
            imgSound.sprite = spSoundOff;
        }

        if (GlobalVars.TIENE_VIBRACION)
        {
            imgVibration.sprite = spVibrationOn;
        }
        else
        {
            imgVibration.sprite = spVibrationOff;
        }
    }
}

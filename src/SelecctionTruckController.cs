/*
 * Drives the truck selection screen: the arrows cycle a position through five trucks, and
 * loadTruck shows that truck's sprite plus either the lock overlay or the OK button, based on its
 * saved lock flag. The veoEmergente flag marks an open popup and blocks navigation, selection and
 * Back until a popup handler clears it. Unlocking costs 1000 of the saved Money. Short of that, a
 * rewarded-video offer appears when online, and a rewarded ad or the no-video fallback adds 150
 * through doReward. OK stores the position in GlobalVars.PLAYER_TRUCK before loading the level
 * selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelecctionTruckController : MonoBehaviour, AdMobVideoRewardScript.IAdMobVideoRewardListener
{
    public Text txtMoney;
    public GameObject UnlockTruck;
    public GameObject NoMoney;
    public GameObject VideoReward;
    public GameObject TruckLock;
    public GameObject BtnOk;

    public Image imgTruck;

    public Sprite spTruck1;
    public Sprite spTruck2;
    public Sprite spTruck3;
    public Sprite spTruck4;
    public Sprite spTruck5;

    private int position;
    private bool veoEmergente;

    private bool onReward = false;

	void Start ()
    {
        txtMoney.text = "" + PlayerPrefs.GetInt("Money", 0);

        // Registers as the ad listener only if none is set, so a listener already assigned is
        // kept.
        if (GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().Listener == null)
        {
            GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().Listener = this;
        }
        loadTruck();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape closes every popup when one is open instead of leaving the scene.
            if (!veoEmergente)
            {
                UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
            }
            else
            {
                veoEmergente = false;
                UnlockTruck.SetActive(false);
                NoMoney.SetActive(false);
                VideoReward.SetActive(false);
            }
        }
    }

    public void pulsoBack()
    {
        if (!veoEmergente)
        {
            UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
        }
    }

    public void pulsoFlechaDerecha()
    {
        if (!veoEmergente)
        {
            position++;

            // Wraps from the last truck (4) back to the first (0).
            if (position >= 5)
            {
                position = 0;
            }

            loadTruck();
        }
    }

    public void pulsoFlechaIzquierda()
    {
        if (!veoEmergente)
        {
            position--;

            if (position < 0)
            {
                position = 4;
            }

            loadTruck();
        }
    }

    public void pulsoOk()
    {
        if (!veoEmergente)
        {
            GlobalVars.PLAYER_TRUCK = position;
            SceneManager.LoadScene("SelectLevel");
        }
    }

    public void pulsoUnlockTruck()
    {
        if (!veoEmergente)
        {
            veoEmergente = true;
            UnlockTruck.SetActive(true);
        }
    }

    public void pulsoYesUnlock()
    {
        // Example: with 1200 saved, the purchase leaves 200 and sets the truck's lock key to 1,
        // marking it unlocked.
        if (PlayerPrefs.GetInt("Money", 0) >= 1000)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) - 1000);
            PlayerPrefs.Save();

            // The key uses a 1-based number, so position 2 is stored as Truck_3_Lock.
            PlayerPrefs.SetInt("Truck_" + (position + 1) + "_Lock", 1);
            PlayerPrefs.Save();

            txtMoney.text = "" + PlayerPrefs.GetInt("Money", 0);

            veoEmergente = false;
            UnlockTruck.SetActive(false);

            loadTruck();
        }
        else
        {
            // veoEmergente stays true here, so navigation remains blocked until the video or
            // no-money popup is dismissed.
            UnlockTruck.SetActive(false);

            if (AndroidNativeFunctions.isConnectInternet())
            {
                VideoReward.SetActive(true);
            }
            else
            {
                NoMoney.SetActive(true);
            }
        }
    }

    public void pulsoNoUnlock()
    {
        veoEmergente = false;
        UnlockTruck.SetActive(false);
    }

    public void pulsoOkNoMoney()
    {
        veoEmergente = false;
        NoMoney.SetActive(false);
    }

    public void pulsoVerVideo()
    {
        veoEmergente = false;
        VideoReward.SetActive(false);

        if (AndroidNativeFunctions.isConnectInternet())
        {
            if (GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().isVideoLoaded())
            {
                // The reward then arrives through the listener callbacks below.
                GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().ShowAd();
            }
            else
            {
                // With no video loaded, the reward is granted straight away after ForcePub.
                UnityManager.GetActiveUnityManager.ForcePub();

                onReward = true;
                doReward();
            }
        }
        else
        {
            AndroidNativeFunctions.ShowToast("You need internet connection");
        }
    }

    public void pulsoCancelVideo()
    {
        veoEmergente = false;
        VideoReward.SetActive(false);
    }

    private void loadTruck()
    {
        switch (position)
        {
            case 0:
                imgTruck.sprite = spTruck1;
                break;
            case 1:
                imgTruck.sprite = spTruck2;
                break;
            case 2:
                imgTruck.sprite = spTruck3;
                break;
            case 3:
                imgTruck.sprite = spTruck4;
                break;
            case 4:
                imgTruck.sprite = spTruck5;
                break;
        }

        // The first truck has no lock check and is always selectable.
        if (position == 0)
        {
            TruckLock.SetActive(false);
            BtnOk.SetActive(true);
        }
        else
        {
            // A missing key reads as 0, so every other truck starts locked.
            if (PlayerPrefs.GetInt("Truck_" + (position + 1) + "_Lock", 0) == 0)
            {
                TruckLock.SetActive(true);
                BtnOk.SetActive(false);
            }
            else
            {
                TruckLock.SetActive(false);
                BtnOk.SetActive(true);
            }
        }
    }

    public void doReward()
    {
        // The onReward flag limits each grant to one payout of 150 and is cleared after paying.
        if (onReward)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + 150);
            PlayerPrefs.Save();
            txtMoney.text = "" + PlayerPrefs.GetInt("Money", 0) + " $";
            onReward = false;
        }
    }

    public void OnAdReceiveReward()
    {
        onReward = true;
        doReward();
    }

    public void OnAdCloseReward()
    {
        // Clears the flag first, so closing the ad pays nothing through doReward.
        onReward = false;
        doReward();
    }

    public void onErrorReward(string err)
    {
        // Only logs the ad error; the screen state is left unchanged.
        Debug.Log("HACIA EL SERVIDOR VA ROGELIO RIN RIN NOSOTROS LO QUERIAMO EL NOS LO MONTO, ES UN PUTO FIERA NOS VA A ENTERRAR A TOS, CUANDO SEA NUES-TRO JEEEEE-EFE ==> " + err);
    }
}

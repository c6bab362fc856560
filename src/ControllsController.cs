/*
 * Shows one of two help sprites on a UI Image and leaves for the MenuPrincipal scene on Escape or
 * on pulsoBack. The arrow handlers step position through 0 and 1 with wrap-around, then call
 * ajustarInfo, which maps that index to a sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllsController : MonoBehaviour
{
    public Image info;
    public Sprite sp_info1;
    public Sprite sp_info2;
    private int position;

    // Use this for initialization
    void Start()
    {
        ajustarInfo();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
        }
    }

    public void pulsoBack()
    {
        UnityManager.GetActiveUnityManager.LoadSceneMute("MenuPrincipal");
    }

    public void pulsoFlechaDerecha()
    {
        position++;
        // Wraps forward: from 1 the increment gives 2, which resets to 0.
        if (position > 1)
        {
            position = 0;
        }
        ajustarInfo();
    }

    public void pulsoFlechaIzquierda()
    {
        position--;
        if (position < 0)
        {
            position = 1;
        }
        ajustarInfo();
    }

    private void ajustarInfo()
    {
        switch(position)
        {
            case 0:
                info.sprite = sp_info1;
                break;
            case 1:
                info.sprite = sp_info2;
                break;
            // Any other index falls back to the first sprite, the same as position 0 at start.
            default:
                info.sprite = sp_info1;
                break;
        }
    }

}

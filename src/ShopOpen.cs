/*
 * Switches between the shop panel and the pause panel. The static _open is read by PauseGame so
 * that Escape closes the shop instead of pausing or leaving.
 */
using UnityEngine;

public class ShopOpen : MonoBehaviour 
{

    public GameObject PanelShop;
    public GameObject PanelPause;
    public static bool _open = false;
    
	void OnClick()
    {
        if(!_open)
        {
            NGUITools.SetActive(PanelShop, true);
            NGUITools.SetActive(PanelPause, false);
            _open = true;
        }
        else{
            NGUITools.SetActive(PanelShop, false);
            NGUITools.SetActive(PanelPause, true);
            _open = false;
            // When the shop closes, an interstitial ad is shown through an object named "AdMob",
            // but only if that object exists.
            GameObject AdMob = GameObject.Find("AdMob");
            if(null != AdMob)
            {
                AdMob.GetComponent<AdMobPlugin>().DisplayInterstitial();
            }
            else
            {
                return;
            }
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && _open)
        {
            OnClick();
        }
    }
}

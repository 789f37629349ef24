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
            GameObject AdMob = GameObject.Find("AdMob");
            if(null != AdMob)
            {
                AdMob.GetComponent<AdMobPlugin>().DisplayInterstitial();
            }
            else
            {
                return;
            }
            _open = false;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
    }
}

/*
 * Requests an interstitial each time this object becomes enabled, through the assigned plugin's
 * gated display call.
 */
using UnityEngine;

public class AdMobInterOnEnable : MonoBehaviour
{
    public AdMobPlugin plugin;

    private void OnEnable()
    {
        ButtonClicked();
        Debug.Log("dgfgdfgdfg");
    }

    private void ButtonClicked()
    {
        plugin.DisplayInterstitial();
    }
}

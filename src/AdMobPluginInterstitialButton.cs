/*
 * Requests an interstitial from the AdMobPlugin on the object tagged Admob when this object is
 * clicked; the plugin's delay and limit checks still decide whether it appears.
 */
using UnityEngine;

public class AdMobPluginInterstitialButton : MonoBehaviour
{
    private AdMobPlugin plugin;

    private void Start()
    {
        GameObject pluginObject = GameObject.FindGameObjectWithTag("Admob");
        if (null != pluginObject)
        {
            plugin = pluginObject.GetComponent<AdMobPlugin>();
        }

        // Warns only when no tagged object exists; a tagged object without the component leaves
        // plugin null and clicks do nothing.
        if (null == pluginObject && null == plugin)
        {
            Debug.LogWarning("Кнопка для отображения реклами типа 'Interstitial' присутствует на объекте " + this.name + ".\r\n А сам плагин 'AdMobPlugin' на сцене не найде.");
        }
    }

    private void OnClick()
    {
        ButtonClicked();
    }

    private void OnMouseUpAsButton()
    {
        ButtonClicked();
    }

    private void ButtonClicked()
    {
        if (null == plugin)
        {
            return;
        }

        plugin.DisplayInterstitial();
    }
}

/*
 * Wraps a native Android ad object reached through AndroidJavaObject. Start builds that object
 * from the inspector settings, loads the banner and starts a coroutine that reloads a visible
 * banner at intervals. An interstitial shows only after two checks pass: a minimum delay since the
 * last counted show, and a per-day or per-session count limit. The last show time, the day and the
 * daily count are kept in PrefsObject so they persist between runs. The public show, hide, load,
 * reconfigure and target calls forward to the native object and mostly return early when their ad
 * type is disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
    public string publisherIdBanner = "YOUR_PUBLISHER_ID";
    public string publisherIdInterstitial = "YOUR_PUBLISHER_ID";
    [Tooltip("Для отображения тестовой рекламы.")]
    public bool isTesting = true;
    [Tooltip("Не обязательно указывать можно просто включить галочку 'guessSelfDeviceId'.")]
    public string[] testDeviceIds = {"TEST_DEVICE_ID"};
    [Tooltip("Подставить в testDeviceIds ID устройства на котором запущена игра.")]
    public bool guessSelfDeviceId = true;
    [Tooltip("Тип ограничения показов полноэкранной рекламы.")]
    public AdLimitation limitationType;
    [Tooltip("Сколько полноэкранных реклам (в сутки)/(за сессию) можно показывать.")]
    public int interstitialsLimitation;
    [Tooltip("(s) Сколько секунд выждать между паказами рекламы.")]
    public int interstitialsDelayBetween;
    [Tooltip("Включена ли банерная реклама.")]
    public bool enableBanner;
    [Tooltip("Включена ли меж сценная реклама.")]
    public bool enableInterstitial;
    public AdSize size;
    [HideInInspector]
    public AdOrientation orientation;
    public AdVerticalPosition verticalPosition = AdVerticalPosition.BOTTOM;
    public AdHorizontalPosition horizontalPosition;
    /// <summary>
    /// Refresh never waits less than 30 seconds, and a value of zero or below stops periodic
    /// reloads.
    /// </summary>
    public float refreshInterval = 30;
    public bool bannerShowOnStart = true;
    public bool interstitialShowOnStart = true;
    [HideInInspector]
    public bool loadOnReconfigure =  true;
    [HideInInspector]
    public bool setTargetOnStart;
    public AdMobTarget target = new AdMobTarget();
    /// <summary>
    /// Tracks whether the banner should be shown; LoadBanner and Refresh read it, and ShowBunner
    /// and HideBunner set it.
    /// </summary>
    private bool visible = false;
    /// <summary>
    /// Being static, it counts across every instance and scene load for the life of the process and
    /// is never persisted, which is what makes the per-session limit work.
    /// </summary>
    private static int InterstitialsSessionShownCount = 0;
    /// <summary>
    /// Loaded from prefs in Start and reset in memory when the stored day changes; the reset
    /// reaches prefs only at the next counted show.
    /// </summary>
    private int InterstitialsTodayShownCount = 0;
    private readonly string keyInterstitialsTodayShownCount = "InterstitialsTodayShownCount";
    private readonly string keyInterstitialsShownSeconds = "InterstitialsShownSeconds";
    private readonly string keyInterstitialsShownDate = "InterstitialsShownDate";

    /// <summary>
    /// Null until Start runs Initialize, and every native call goes through it.
    /// </summary>
    private AndroidJavaObject plugin;

    void Start()
    {
        // Set before LoadBanner, because LoadBanner passes it on and shows the banner when it is
        // true.
        visible = bannerShowOnStart;
        // Loaded before Initialize so that the limit check there sees the stored daily count.
        InterstitialsTodayShownCount = PrefsObject.GetInstance().GetPref<int>(keyInterstitialsTodayShownCount, 0);
        Initialize();
        if (enableBanner) LoadBanner();
        if (setTargetOnStart && enableBanner) SetTarget();
        StartCoroutine(Refresh());
    }

    public void DisplayInterstitial()
    {
        // Returning here skips both checks, so a disabled interstitial records nothing.
        if (!enableInterstitial) return;

        DisplayInterstitial(this);
    }

    public void ShowBanner()
    {
        if (!enableBanner) return;

        ShowBunner(this);
    }

    public void HideBanner()
    {
        if (!enableBanner) return;

        HideBunner(this);
    }

    private void Initialize()
    {
        AndroidJavaClass pluginClass = new AndroidJavaClass("org.disponet.admobLibrary.AdMobPlugin");
        // Arguments are passed by position with enums cast to int, so their order must match the
        // native getInstance; Reconfigure sends the same list.
        this.plugin = pluginClass.CallStatic<AndroidJavaObject>("getInstance", new object[] { publisherIdBanner, isTesting, testDeviceIds, guessSelfDeviceId, (int)size, (int)orientation, (int)horizontalPosition, (int)verticalPosition });
        if (enableInterstitial)
        {
            // A start-up interstitial is requested only when both checks pass, and it then counts
            // toward the delay and the limits just like a displayed one.
            bool create = interstitialShowOnStart && IfDelayTimeBetweenInterstitialsPassed() && IfDaylyLimitNorm();
            this.plugin.Call("createInterstitial", new object[] { publisherIdInterstitial, create});
            if (create) UpdateLastCallInterstitialInfo();
        }
    }

    public void Reconfigure()
    {
        if (!enableBanner) return;
        this.plugin.Call("reconfigure", new object[] { publisherIdBanner, isTesting, testDeviceIds, guessSelfDeviceId, (int)size, (int)orientation, (int)horizontalPosition, (int)verticalPosition });
        // Reloading after a reconfigure depends on loadOnReconfigure, which defaults to true.
        if (loadOnReconfigure)
        {
            LoadBanner();
        }
    }

    public void SetTarget()
    {
        if (!enableBanner) return;
        // AdMobTarget defaults the location fields to NaN and the keywords to an empty array, so
        // unset values are sent as those.
        this.plugin.Call("setTarget", new object[] { (int)target.gender, target.birthday.year, (int)target.birthday.month, target.birthday.day, target.keywords, target.location.latitude, target.location.longitude, target.location.altitude });
    }

    public void LoadBanner()
    {
        // Loads shown or hidden according to visible, only when banners are enabled.
        if (!enableBanner) return;
        this.plugin.Call("loadBanner", new object[] { visible });
        if (visible) ShowBanner();
    }

    public string GetLastError()
    {
        return this.plugin.Call<string>("getLastError", new object[] { });
    }

    public int GetReceived()
    {
        return this.plugin.Call<int>("getReceived", new object[] { });
    }

    private bool IfDelayTimeBetweenInterstitialsPassed()
    {
        double lastShownSeconds = PrefsObject.GetInstance().GetPref<double>(keyInterstitialsShownSeconds, 0);
        // Example: a last show stored at 1000 s with a 60 s delay allows a show from 1061 s on,
        // and with nothing stored the default 0 lets the first show through.
        return GetCurrentTimeInS() > lastShownSeconds + interstitialsDelayBetween;
    }

    private bool IfDaylyLimitNorm()
    {
        int lastShownDate = PrefsObject.GetInstance().GetPref<int>(keyInterstitialsShownDate, 0);
        
        // A new day resets the daily count and stores today's value, so this check changes state
        // even when it returns false.
        if (lastShownDate != GetDayOfYear())
        {
            PrefsObject.GetInstance().SetPref(keyInterstitialsShownDate, GetDayOfYear());
            InterstitialsTodayShownCount = 0;
        }

        // PerDay uses the daily count, and any other limitation type uses the static session
        // count.
        return limitationType == AdLimitation.PerDay ? InterstitialsTodayShownCount < interstitialsLimitation : InterstitialsSessionShownCount < interstitialsLimitation;
    }

    private void UpdateLastCallInterstitialInfo()
    {
        // Both counters advance on every counted show, whichever limitation type is selected.
        InterstitialsTodayShownCount++;
        InterstitialsSessionShownCount++;
        PrefsObject.GetInstance().SetPref(keyInterstitialsTodayShownCount, InterstitialsTodayShownCount);
        // The timestamp saved here is what IfDelayTimeBetweenInterstitialsPassed compares against.
        PrefsObject.GetInstance().SetPref(keyInterstitialsShownSeconds, GetCurrentTimeInS());
    }

    private double GetCurrentTimeInS()
    {
        System.TimeSpan time = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1);
        double result = time.TotalMilliseconds;
        // Milliseconds since the Unix epoch are floored to whole seconds, e.g. 1234567899 ms
        // becomes 1234567 s.
        return System.Math.Floor(result / 1000);
    }

    private int GetDayOfYear()
    {
        return System.DateTime.Today.DayOfYear;
    }

    private void DisplayInterstitial(AdMobPlugin plugin)
    {
        // Both the delay and the limit must pass before the ad is counted and shown, and Start must
        // have made the native object.
        if (this.plugin == null || !IfDelayTimeBetweenInterstitialsPassed())
        {
            return;
        }

        if (IfDaylyLimitNorm())
        {
            // The show is recorded before the native call, so it counts whatever the native side
            // then does.
            UpdateLastCallInterstitialInfo();
            this.plugin.Call("displayInterstitial", new object[] { });
        }
        else
        {
            return;
        }
    }

    private void ShowBunner(AdMobPlugin plugin)
    {
        // The flag is set before the native call, so IsVisible and Refresh follow the requested
        // state.
        visible = true;
        this.plugin.Call("show", new object[] { });
    }

    private void HideBunner(AdMobPlugin plugin)
    {
        visible = false;
        this.plugin.Call("hide", new object[] { });
    }

    void OnDestroy()
    {
        // Hides the banner when this component is destroyed; it does nothing if banners are
        // disabled.
        HideBanner();
    }

    public bool IsVisible()
    {
        return visible;
    }

    IEnumerator Refresh()
    {
        while (true)
        {
            if (refreshInterval > 0)
            {
                // Example: an interval of 10 waits 30 s, and an interval of 45 waits 45 s.
                yield return new WaitForSeconds(refreshInterval < 30 ? 30 : refreshInterval);
                // Only a visible banner is reloaded, and LoadBanner then shows it again.
                if (visible)
                {
                    LoadBanner();
                }
            }
            else
            {
                // Waits one frame so the loop rechecks refreshInterval without blocking.
                yield return null;
            }
        }
    }
}

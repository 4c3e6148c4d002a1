// Stand-in of the AppsFlyer Unity plugin (install and event tracking): logs what it is told, sends nothing.
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("AppsFlyer.setAppsFlyerKey: " + key);
    }

    public static void trackAppLaunch()
    {
        Debug.Log("AppsFlyer.trackAppLaunch");
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        Debug.Log("AppsFlyer.trackEvent: " + eventName + " = " + eventValue);
    }

    public static void setCurrencyCode(string currencyCode)
    {
        Debug.Log("AppsFlyer.setCurrencyCode: " + currencyCode);
    }
}

/*
 * Thin wrappers over Unity Analytics custom events. Each method sends one event; BuyNoAds and
 * RestoreIAP send no parameters, and every other method attaches a single key, either gamemode,
 * button or skin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class UnityAnalytics : Singleton<UnityAnalytics>
{
    public void OnGameOver(GameMode gamemode)
    {
        string eventName = "GameOver";
        var parameters = new Dictionary<string, object>();
        // The enum is sent by name, so GameMode.TwoPlayer becomes the string TwoPlayer.
        parameters.Add("gamemode", gamemode.ToString());
        Analytics.CustomEvent(eventName, parameters);
    }

    public void OnStartMatch(GameMode gamemode)
    {
        string eventName = "StartMatch";
        var parameters = new Dictionary<string, object>();
        parameters.Add("gamemode", gamemode.ToString());
        Analytics.CustomEvent(eventName, parameters);
    }

    public void OnClickButton(string btnName)
    {
        string eventName = "ClickButton";
        var parameters = new Dictionary<string, object>();
        parameters.Add("button", btnName);

        Analytics.CustomEvent(eventName, parameters);
    }

    /// <summary>
    /// RateUs and Promotion carry the same button parameter as ClickButton but under their own
    /// event names, so they are counted apart from it.
    /// </summary>
    public void OnClickRateUs(string btnName)
    {
        string eventName = "RateUs";
        var parameters = new Dictionary<string, object>();
        parameters.Add("button", btnName);

        Analytics.CustomEvent(eventName, parameters);
    }

    public void OnClickPromotion(string btnName)
    {
        string eventName = "Promotion";
        var parameters = new Dictionary<string, object>();
        parameters.Add("button", btnName);

        Analytics.CustomEvent(eventName, parameters);
    }

    public void BuyNoAds()
    {
        Analytics.CustomEvent("BuyNoAds", null);
    }

    public void WatchVideoAds(int id)
    {
        string eventName = "WatchVideoAds";
        var parameters = new Dictionary<string, object>();
        // The id is prefixed into the value, so id 3 is sent as skin_3 under the key skin.
        parameters.Add("skin", "skin_" + id);

        Analytics.CustomEvent(eventName, parameters);
    }

    public void RestoreIAP()
    {
        Analytics.CustomEvent("RestoreIAP", null);
    }
}

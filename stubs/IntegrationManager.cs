// Stand-in for the ad, billing and analytics SDK (IntegrationManager, EventName), not the SDK's code.
// Events are printed; billing answers unpaid, so a purchase's callback never runs; a rewarded video
// counts as watched and its callback runs.
using System;
using UnityEngine;

public enum EventName
{
    REPLAY_LEVEL,
    DailyRewardPopUp,
    PurchasePopUp,
    SettingPopUp,
    GameOver,
    LevelComplete,
    LevelStart,
}

public class IntegrationManager
{
    public static IntegrationManager Instance { get; set; } = new IntegrationManager();

    public void GameEvent(EventName eventName)
    {
        Debug.Log("Event: " + eventName);
    }

    public virtual void PurchaseProduct(string productId, Action onPurchased)
    {
        Debug.Log("Purchase " + productId + ": not paid");
    }

    public bool HasRewardedVideo()
    {
        return true;
    }

    public void ShowRewardedVideo(Action onWatched)
    {
        Debug.Log("Rewarded video watched");
        onWatched();
    }
}

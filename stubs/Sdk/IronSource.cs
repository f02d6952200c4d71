// Stand-in for the ironSource Unity plugin (IronSource, IronSourceEvents, IronSourceError, IronSourcePlacement,
// IronSourceUtils): a rewarded video is always available, and showing one reports opened, rewarded and closed
// on the next frame so the game's reward path runs.
using System;

public class IronSource
{
    private static readonly IronSource s_agent = new IronSource();

    public static IronSource Agent
    {
        get { return s_agent; }
    }

    public bool Consent { get; private set; }

    public void init(string appKey)
    {
        UnityEngine.Debug.Log("[IronSource] init " + appKey);
    }

    public void setConsent(bool consent)
    {
        Consent = consent;
    }

    /// <summary>
    /// Answers true on every call, whereas the ironSource plugin reports whether a rewarded video
    /// is actually loaded.
    /// </summary>
    public bool isRewardedVideoAvailable()
    {
        return true;
    }

    public void showRewardedVideo(string placementName)
    {
        UnityEngine.Debug.Log("[IronSource] showRewardedVideo " + placementName);
        // All three events arrive together in one frame, whereas the plugin raises them separately
        // from the native ad.
        SdkCallbacks.NextFrame(() =>
        {
            if (IronSourceEvents.onRewardedVideoAdOpenedEvent != null)
                IronSourceEvents.onRewardedVideoAdOpenedEvent();
            if (IronSourceEvents.onRewardedVideoAdRewardedEvent != null)
                IronSourceEvents.onRewardedVideoAdRewardedEvent(new IronSourcePlacement("Reward", 1));
            if (IronSourceEvents.onRewardedVideoAdClosedEvent != null)
                IronSourceEvents.onRewardedVideoAdClosedEvent();
        });
    }

    /// <summary>
    /// Empty in this stub; the plugin passes the pause state on to the native SDK.
    /// </summary>
    public void onApplicationPause(bool isPaused)
    {
    }
}

public static class IronSourceEvents
{
    public static Action onRewardedVideoAdOpenedEvent;
    public static Action onRewardedVideoAdClosedEvent;
    public static Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
}

public class IronSourcePlacement
{
    private readonly string m_rewardName;
    private readonly int m_rewardAmount;

    public IronSourcePlacement(string rewardName, int rewardAmount)
    {
        m_rewardName = rewardName;
        m_rewardAmount = rewardAmount;
    }

    public string getRewardName()
    {
        return m_rewardName;
    }

    public int getRewardAmount()
    {
        return m_rewardAmount;
    }
}

public class IronSourceError
{
    private readonly int m_code;
    private readonly string m_description;

    public IronSourceError(int code, string description)
    {
        m_code = code;
        m_description = description;
    }

    public int getCode()
    {
        return m_code;
    }

    public string getDescription()
    {
        return m_description;
    }
}

public static class IronSourceUtils
{
    public static void adPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }
}

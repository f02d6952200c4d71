// Stand-in for the TalkingData Game Analytics Unity plugin (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency):
// events (with their parameters) and charges are logged, nothing is sent.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        UnityEngine.Debug.Log("[TalkingData] start " + appId + " channel " + channelId);
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        List<string> items = new List<string>();
        if (parameters != null)
            foreach (KeyValuePair<string, object> kv in parameters)
                items.Add(kv.Key + "=" + kv.Value);
        UnityEngine.Debug.Log("[TalkingData] event " + actionId + " {" + string.Join(", ", items) + "}");
    }
}

public class TDGAAccount
{
    public string AccountId { get; private set; }
    public string GameServer { get; private set; }

    private TDGAAccount(string accountId)
    {
        AccountId = accountId;
    }

    /// <summary>
    /// Each call returns a new object and reports nothing, unlike the plugin, which registers the
    /// account with the SDK.
    /// </summary>
    public static TDGAAccount SetAccount(string accountId)
    {
        return new TDGAAccount(accountId);
    }

    public void SetGameServer(string gameServer)
    {
        GameServer = gameServer;
    }
}

public static class TDGAVirtualCurrency
{
    /// <summary>
    /// virtualCurrencyAmount and paymentType are ignored here, while the plugin reports them with
    /// the charge request.
    /// </summary>
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        UnityEngine.Debug.Log("[TalkingData] charge request " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        UnityEngine.Debug.Log("[TalkingData] charge success " + orderId);
    }
}
